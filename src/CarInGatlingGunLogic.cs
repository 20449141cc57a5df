using UnityEngine;

/// <summary>
/// Fixed damage of secondHurt every hurtTime seconds while in the gatling zone.
/// </summary>
public class CarInGatlingGunLogic : BaseActionLogic {

	protected bool isEnterGatlingGun = false;
	protected float curHurtTime;
	protected float secondHurt = 100;
	protected float hurtTime = 1f;

	#region MonoBehaviour
	void FixedUpdate () {
		if(!BaseReturnGame())
		{
			EnterGatlingGunLogic();
		}
	}
	#endregion

	#region 私有
	/// <summary>
	/// Enters the gatling gun.
	/// </summary>
	protected virtual void EnterGatlingGunLogic () {
		if (carControl.IsCarSuper || carControl.IsCarGhost || carControl.IsCarRoadKing) {
			return;
		}

		if (isEnterGatlingGun) {
			curHurtTime += Time.deltaTime;
			if (curHurtTime >= hurtTime) {
				curHurtTime = 0;
				SubCarHP();
			}
		}
	}

	/// <summary>
	/// 扣除掉车子血量.
	/// </summary>
	void SubCarHP () {
		carControl.carDataStatistics.AddHurtByBossCount ();
		// 固定伤害类型.
        carControl.SubCarHp(CarControl.SubCarType.Attack, secondHurt, CarControl.SubCarLogType.Attack);
		if (carControl.carHp <= 0) {
			carControl.carHp = 0;
			SetIsEnterGatlingGun(false);
			carControl.ChangeDieState(CarControl.DieStateDir.Tail);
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
	/// Sets the hurt time.
	/// </summary>
	/// <param name="time">Time.</param>
	public void SetHurtTime (float time) {
		// Positive only, so the timer can never fire every frame.
		if (time > 0) {
			hurtTime = time;
		}
	}

	/// <summary>
	/// Sets the is enter gatling gun.
	/// </summary>
	/// <param name="isEnter">If set to <c>true</c> is enter.</param>
	public void SetIsEnterGatlingGun (bool isEnter) {
		isEnterGatlingGun = isEnter;
	}

	void ShowHurtEffect () {
	}

	public bool GetIsEnterGatlingGun() {
		return isEnterGatlingGun;
	}
	#endregion
}
