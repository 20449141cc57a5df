using UnityEngine;

/// <summary>
/// Fixed damage of secondHurt once per second while in the eruption; death is shown tail-first.
/// </summary>
public class CarInEruptionLogic : BaseActionLogic {

	protected bool isEnterSeaFire = false;
	protected float curHurtTime;
	protected float secondHurt = 100;

	#region MonoBehaviour
	void FixedUpdate () {
		if(!BaseReturnGame())
		{
			EnterSeaFireLogic();
		}
	}
	#endregion

	#region 私有
	/// <summary>
	/// Enters the sea fire.
	/// </summary>
	protected virtual void EnterSeaFireLogic () {
		if (carControl.IsCarSuper || carControl.IsCarGhost || carControl.IsCarRoadKing) {
			return;
		}
		if (isEnterSeaFire) {
			curHurtTime += Time.deltaTime;
			// The timer only grows while inside, so the first hit comes after a full second; it is
			// not reset on leaving.
			if (curHurtTime >= 1f) {
				carControl.carDataStatistics.AddHurtByBossCount ();
				// 固定伤害类型.
                carControl.SubCarHp(CarControl.SubCarType.Attack, secondHurt, CarControl.SubCarLogType.AmpactBarrier);
				curHurtTime = 0;
				// HP is clamped and the flag cleared before the death state, so no further ticks
				// hit a dead car.
				if (carControl.carHp <= 0) {
					carControl.carHp = 0;
					SetIsEnterSeaFire(false);
					carControl.ChangeDieState(CarControl.DieStateDir.Tail);
				}
			}
		}
	}
	#endregion

	#region 公共接口
	/// <summary>
	/// Sets the second hurt.
	/// </summary>
	/// <param name="hurt">Hurt.</param>
	public void SetSecondHurt (float hurt) {
		if (hurt > 0) {
			secondHurt = hurt;
		}
	}

	/// <summary>
	/// Sets the is enter sea fire.
	/// </summary>
	/// <param name="isEnter">If set to <c>true</c> is enter.</param>
	public void SetIsEnterSeaFire (bool isEnter) {
		isEnterSeaFire = isEnter;
	}

	public bool GetIsEnterSeaFire () {
		return isEnterSeaFire;
	}
	#endregion
}
