using UnityEngine;

public class CarConcreteLogic : BaseActionLogic {

	private bool isEnterConcrete;
	private float decelerateTime;
	private float concreteDecelerateRatio = 0.3f;

	#region MonoBehaviour
	void FixedUpdate () {
		if(!BaseReturnGame())
		{
			EnterConcreteBarrierLogic();
		}
	}
	#endregion

	#region 私有

	/// <summary>
	/// Enters the concrete barrier logic.
	/// </summary>
	protected void EnterConcreteBarrierLogic () {
		// Super, ghost and road-king states ignore the barrier slowdown.
		if (carControl.IsCarSuper || carControl.IsCarGhost || carControl.IsCarRoadKing) {
			return;
		}
		if (isEnterConcrete) {
			decelerateTime -= Time.deltaTime;
			// Reapplied each step until speed falls under 30% of maxSpeed or the time runs out;
			// isEnterConcrete is never cleared here.
			if (decelerateTime > 0 && carControl.speed >= carControl.maxSpeed * 0.3f) {
				carControl.carCalfRound.OpenDecelerate(carControl.speed, concreteDecelerateRatio);
			}
		}
	}
	#endregion
	#region 公共接口
	/// <summary>
	/// Sets the is enter concrete.
	/// </summary>
	/// <param name="isEnter">If set to <c>true</c> is enter.</param>
	public void SetIsEnterConcrete (bool isEnter) {
		isEnterConcrete = isEnter;
	}

	/// <summary>
	/// Sets the decelerate time.
	/// </summary>
	/// <param name="time">Time.</param>
	public void SetDecelerateTime (float time) {
		// Non-positive times are ignored, so the previous time stays.
		if (time > 0) {
			decelerateTime = time;
		}
	}

	public bool GetIsEnterConcrete() {
		return isEnterConcrete;
	}
	#endregion
}
