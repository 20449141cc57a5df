/*
 * Takes a share of the car's max HP once per second while the car is flagged as inside sea fire.
 * Nothing happens while the car is super, ghost, arms or road-king. When HP reaches zero the car
 * dies.
 */
using UnityEngine;

public class CarInSeaFireLogic : BaseActionLogic {

	protected bool isEnterSeaFire = false;
	protected float curHurtTime;
	protected float secondHurtRate = 0.2f;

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
		if (carControl.IsCarSuper || carControl.IsCarGhost || carControl.IsCarArms || carControl.IsCarRoadKing) {
			return;
		}

		if (isEnterSeaFire) {
			curHurtTime += Time.deltaTime;
			// Time builds up across steps and resets after each hit; rate 0.2 with carMaxHp 1000
			// deals 200 per hit.
			if (curHurtTime >= 1f) {
				// 百分比伤害类型.
                carControl.SubCarHp(CarControl.SubCarType.FixedDamage, secondHurtRate * carControl.carMaxHp, CarControl.SubCarLogType.AmpactBarrier);
				curHurtTime = 0;
				if (carControl.carHp <= 0) {
					carControl.carHp = 0;
					SetIsEnterSeaFire(false);
					carControl.ChangeDieState(CarControl.DieStateDir.Front);
				}
			}
		}
	}
	#endregion

	#region 公共接口
	/// <summary>
	/// 设置伤害百分比.
	/// </summary>
	public void SetSecondHurtRatet (float rate) {
		// Non-positive rates are ignored.
		if (rate > 0) {
			secondHurtRate = rate;
		}
	}

	/// <summary>
	/// Sets the is enter sea fire.
	/// </summary>
	/// <param name="isEnter">If set to <c>true</c> is enter.</param>
	public void SetIsEnterSeaFire (bool isEnter) {
		isEnterSeaFire = isEnter;
		if (isEnterSeaFire) {
		} else {
			// Leaving while still alive sets brain.createObj.isCreateSceneObj, if createObj
			// exists.
			if (carControl.carHp > 0 && carControl.brain.createObj != null) {
				carControl.brain.createObj.isCreateSceneObj = true;
			}
		}
	}

	public bool GetIsEnterSeaFire () {
		return isEnterSeaFire;
	}

	#endregion
}
