/*
 * Queues challenge effects with their parameters and applies them to a car on the next update.
 * SetValue records each effect type in curFunctionType and stores its value, converting most
 * percentages to fractions. FunctionUpdate, given a CarControl, acts on every queued entry and
 * then clears the queue, so each SetValue call takes effect once. SetValue stores the suck-coin
 * duration in seconds, and FunctionUpdate raises the suck-coin flag and counts that duration down
 * with Time.deltaTime. Several types only store a value in their public property and do nothing
 * here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarChallengeFunction {

	public CarChallengeFunction()
	{
        // Created here so that SetValue can add entries before the first update.
        curFunctionType = new List<FunctionType>();
	}

    /// <summary>
    /// Pending effects in arrival order; duplicates are kept and each one is applied.
    /// </summary>
    public List<FunctionType> curFunctionType
    {
        get;
        private set;
    }

    /// <summary>
    /// 对功能进行更新，并进行相关操作
    /// </summary>
    public void FunctionUpdate(CarControl carControl)
    {
        if (isOpenSuckCoin)
        {
            // Runs before the empty-queue return, so the countdown keeps going on frames with
            // nothing queued.
            suckCoinValue -= Time.deltaTime;
            if (suckCoinValue <= 0f)
                isOpenSuckCoin = false;
        }

        if (curFunctionType.Count <= 0)
            return;
        for (int i = 0; i < curFunctionType.Count; i++)
        {
            switch (curFunctionType[i])
            {
                case FunctionType.OpenSprint:
                    // The class is not a MonoBehaviour, so the coroutine runs on the car.
                    carControl.StartCoroutine(IOpenSprint(carControl));
                    break;
                case FunctionType.DieSprint:
                    break;
                case FunctionType.AddScore:
                    break;
                case FunctionType.AddProperty:
                    // Each stat grows by a fraction of its current value: with 10 passed to
                    // SetValue, a max HP of 200 becomes 220, and a second queued entry compounds
                    // it to 242.
                    carControl.carMaxHp += carControl.carMaxHp * addPropertyValue;
                    carControl.def += carControl.def * addPropertyValue;
                    carControl.acceleration += carControl.acceleration * addPropertyValue;
                    carControl.maxSpeed += carControl.maxSpeed * addPropertyValue;
                    carControl.wheelSpeed += carControl.wheelSpeed * addPropertyValue;
                    break;
                case FunctionType.SpeedLoss:
                    break;
                case FunctionType.OvertakeLower:
                    break;
                case FunctionType.AddCoin:
                    break;
                case FunctionType.AddDef:
                    carControl.def += carControl.def * addDefValue;
                    break;
                case FunctionType.AddHp:
                    carControl.carMaxHp += carControl.carMaxHp * addHpValue;
                    break;
                case FunctionType.AddAcc:
                    carControl.acceleration += carControl.acceleration * addAccValue;
                    break;
                case FunctionType.AddSpeed:
                    carControl.maxSpeed += carControl.maxSpeed * addSpeedValue;
                    break;
                case FunctionType.SuckCoin:
                    // The flag is raised after this frame's countdown step, so the countdown first
                    // decreases on the next update.
                    isOpenSuckCoin = true;
                    break;
                default:
                    break;
            }
        }
        // Clearing after the loop stops the same effects from being applied again on later frames.
        curFunctionType.Clear();
    }

    IEnumerator IOpenSprint(CarControl car)
    {
        // The sprint starts 3.2 seconds after the effect is processed.
        yield return new WaitForSeconds(3.2f);
        // openSprintValue is read when the wait ends, so a SetValue call during the wait changes
        // the value used.
        car.OpenSuperStatus(true, openSprintValue, 4);
    }

    public float openSprintValue
    {
        get;
        private set;
    }
    public float dieSprintValue
    {
        get;
        private set;
    }

    public bool isDelayDie
    {
        get;
        set;
    }

    public float addScoreValue
    {
        get;
        private set;
    }
    public float addPropertyValue
    {
        get;
        private set;
    }
    public float speedLossValue
    {
        get;
        private set;
    }
    public float overtakeLowerValue
    {
        get;
        private set;
    }
    public float addCoinValue
    {
        get;
        private set;
    }
    public float addDefValue
    {
        get;
        private set;
    }
    public float addHpValue
    {
        get;
        private set;
    }
    public float addAccValue
    {
        get;
        private set;
    }
    public float addSpeedValue
    {
        get;
        private set;
    }
    public float suckCoinValue
    {
        get;
        private set;
    }

    public bool isOpenSuckCoin
    {
        get;
        set;
    }

    /// <summary>
    /// The type is queued before the switch, so the queue also receives types that only store a
    /// value.
    /// </summary>
    public void SetValue(FunctionType type, float value)
    {
        curFunctionType.Add(type);
        switch (type)
        {
            case FunctionType.OpenSprint:
                // Sprint values are stored as passed, not divided by 100.
                openSprintValue = value;
                break;
            case FunctionType.DieSprint:
                dieSprintValue = value;
                break;
            case FunctionType.AddScore:
                // Percent becomes a fraction, so 15 is stored as 0.15.
                addScoreValue = value / 100f;
                break;
            case FunctionType.AddProperty:
                addPropertyValue = value / 100f;
                break;
            case FunctionType.SpeedLoss:
                speedLossValue = value / 100f;
                break;
            case FunctionType.OvertakeLower:
                overtakeLowerValue = value / 100f;
                break;
            case FunctionType.AddCoin:
                addCoinValue = value / 100f;
                break;
            case FunctionType.AddDef:
                addDefValue = value / 100f;
                break;
            case FunctionType.AddHp:
                addHpValue = value / 100f;
                break;
            case FunctionType.AddAcc:
                addAccValue = value / 100f;
                break;
            case FunctionType.AddSpeed:
                addSpeedValue = value / 100f;
                break;
            case FunctionType.SuckCoin:
                // Stored as raw seconds. A later call replaces the remaining time, but the flag is
                // only set on the next update.
                suckCoinValue = value;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only zeroes the value and leaves the queue untouched.
    /// </summary>
    public void CloseDieSprint()
    {
        dieSprintValue = 0f;
    }

    public enum FunctionType
    {
        OpenSprint,
        DieSprint,
        AddScore,
        AddProperty,
        SpeedLoss,
        OvertakeLower,
        AddCoin,
        AddDef,
        AddHp,
        AddAcc,
        AddSpeed,
        SuckCoin,
    }
}
