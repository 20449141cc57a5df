/*
 * Spins the car model about its vertical axis for a set time while cutting the car's speed.
 * SetRoundTime starts a spin: it picks a random direction, computes a starting spin rate, then
 * scales the speed down once. Each FixedUpdate that passes the base check adds an angle that
 * shrinks with the time left and keeps the asynchronous shadow off; on expiry the shadow returns,
 * buttons unlock and roundTime resets to -1.
 */
using UnityEngine;

public class CarCalfRoundLogic : BaseActionLogic {

	private float roundTime;
	private float temSpeed;
	private float defaultDecelerateRatio = 0.3f;
	/// <summary>
	/// -1 means no ratio is set, so OpenDecelerate falls back to 0.3.
	/// </summary>
	private float decelerateRatio = -1;
	private float roundSpeed = 300;
	private float roundDirection = 1;

	private float allRoundAngle = 720;

	#region MonoBehaviour
	void FixedUpdate () {
		if(!BaseReturnGame())
		{
			CalfRound();
		}
	}

	#endregion

	#region 公共接口
	/// <summary>
	/// Opens the decelerate.
	/// </summary>
	/// <param name="ratio">Ratio.</param>
	public void OpenDecelerate (float beforeSpeed, float ratio)
	{
		// A negative ratio or speed uses the default: speed 100 with ratio -1 becomes 30.
		if (ratio >= 0 && beforeSpeed >= 0) {
			carControl.speed = beforeSpeed * ratio;
		} else {
			carControl.speed = beforeSpeed * defaultDecelerateRatio;
		}
	}
	#endregion

	#region 私有
	/// <summary>
	/// Calfs the round.
	/// </summary>
	protected void CalfRound () {
		if (roundTime > 0) {
			if (carControl.carModel != null) {
				Vector3 temAngle = carControl.carModel.transform.localEulerAngles;
				// The step angle scales with the remaining roundTime, so the spin slows linearly
				// to zero.
				float addedAngle = roundSpeed * Time.deltaTime * roundTime * roundDirection;
                carControl.carModel.transform.localEulerAngles = new Vector3(temAngle.x, temAngle.y + addedAngle, temAngle.z);
			}
            carControl.SetIsAsynchronizationShadow(false);
			roundTime -= Time.deltaTime;
			if (roundTime <= 0) {
                carControl.SetIsAsynchronizationShadow(true);
                carControl.isLockBtn = false;
				SetRoundTime(-1);
			}
		}
	}

	/// <summary>
	/// Rounds the direction.
	/// </summary>
	/// <returns>The direction.</returns>
	float RoundDirection () {
		float x = UnityEngine.Random.Range(-100f,100f);
		// Mathf.Sign gives 1 for zero, so the direction is always +1 or -1.
		return Mathf.Sign(x);
	}
	#endregion
	#region 公共接口
	/// <summary>
	/// Sets the round time.
	/// </summary>
	/// <param name="time">Time.</param>
	public void SetRoundTime(float time) {
		roundTime = time;
		if (time >= 0) {
			roundDirection = RoundDirection();
			// Must run after the direction is chosen, because the rate compensates the current
			// heading according to the direction.
			CaculateRoundSpeed();
			temSpeed = carControl.speed;
			OpenDecelerate(temSpeed, decelerateRatio);
		}
	}

	public void SetRoundTime(float time, float ratio) {
        decelerateRatio = ratio;
        roundTime = time;
        if (time >= 0) {
			roundDirection = RoundDirection();
			CaculateRoundSpeed();
			temSpeed = carControl.speed;
			OpenDecelerate(temSpeed, decelerateRatio);
		}
	}
	#endregion
    #region 私有
	/// <summary>
	/// Caculates the round speed.
	/// </summary>
	protected void CaculateRoundSpeed () {
		float allCount = roundTime/Time.deltaTime;
		// Sum of the remaining time over all steps: roundTime 1 and deltaTime 0.02 give allCount
		// 50 and 51 - 25.5 = 25.5, so a 720 degree spin from heading 0 needs a roundSpeed of about
		// 1412.
		float everyCount = (allCount + 1) * roundTime - (allCount + 1)/2 * allCount * Time.deltaTime;
        if (carControl.carModel != null)
        {
            float roateAngle = carControl.carModel.transform.localEulerAngles.y;
            if(carControl.carModel.transform.localEulerAngles.y > 180)
            {
                roateAngle = carControl.carModel.transform.localEulerAngles.y - 360;
            }

            // Subtracting the signed current heading, mapped into -180..180, makes the spin end on
            // a whole-turn heading.
            roundSpeed = (allRoundAngle - roateAngle * roundDirection) / everyCount / Time.deltaTime;
        }
        else
        {
            roundSpeed = allRoundAngle / everyCount / Time.deltaTime;
        }
	}
	#endregion
	#region 公共接口
	/// <summary>
	/// Sets the round speed.
	/// </summary>
	/// <param name="speed">Speed.</param>
	public void SetRoundSpeed (float speed) {
		roundSpeed = speed;
	}

	public void SetDecelerateRatio (float ratio) {
		decelerateRatio = ratio;
	}

	public bool GetIsCalfRound () {
		if (roundTime > 0) {
			return true;
		} else {
			return false;
		}
	}
	#endregion
}
