/*
 * Holds one title bonus for a car, picked by TitleType. The constructor stores value1 only in the
 * field of the given type, so every other getter works with 0. Most getters treat the stored value
 * as a percentage and scale their argument by it. GetSDZJZValue and GetDJZJZValue return the raw
 * value, and GetXYZSValue rolls a chance to return a fixed integer.
 */
using UnityEngine;

public class CarTitleProperty
{
    public enum TitleType
    {
        //无
        Noting = 0,
        SDZJZ,
        JSLY,
        JHKT,
        JXXQ,
        XCMN,
        MLSS,
        WPSW,
        KPDS,
        SSSS,
        XYZS,
        DJZJZ,
    }
    

    private float SDZJZValue;
    private float JSLYValue;
    private float JHKTValue;
    private float JXXQValue;
    private float XCMNValue;
    private float MLSSValue;
    private float WPSWValue;
    private float KPDSValue;
    private float SSSSValue;

    private float DJZJZValue;

    public float GetSDZJZValue()
    {
        return SDZJZValue;
    }

    /// <summary>
    /// The input is multiplied by JSLYValue / 100: a value of 120 turns a speed of 50 into 60. The
    /// other scaling getters follow the same pattern with their own field.
    /// </summary>
    public float GetJSLYValue(float speed)
    {
        float power = JSLYValue / 100f;
        speed = speed *= power;
        return speed;
    }

    public float GetJHKTValue(float atk)
    {
        float power = JHKTValue / 100f;
        atk = atk * power;
        return atk;
    }

    public float GetJXXQValue(float acceleration)
    {
        float power = JXXQValue / 100f;
        acceleration = acceleration * power;
        return acceleration;
    }

    public float GetXCMNValue(float property)
    {
        float power = XCMNValue / 100f;
        property = property * power;
        return property;
    }

    public float GetMLSSValue(float hurt)
    {
        float power = MLSSValue / 100f;
        hurt = hurt * power;
        return hurt;
    }

    public float GetWPSWValue(float atk)
    {
        float power = WPSWValue / 100f;
        atk = atk * power;
        return atk;
    }

    public float GetKPDSValue(float property)
    {
        float power = KPDSValue / 100f;
        property = property * power;
        return property;
    }

    public float GetSSSSValue(float speed)
    {
        float power = SSSSValue / 100f;
        speed = speed * power;
        return speed;
    }

    /// <summary>
    /// Range(1, 101) yields 1 to 100, so XYZSValue1 acts as a percent chance. With 30, a roll of 30
    /// or less returns XYZSValue2 and any other roll returns 0.
    /// </summary>
    public int GetXYZSValue()
    {
        int randomValue = UnityEngine.Random.Range(1, 101);
        if (randomValue <= XYZSValue1)
        {
            return XYZSValue2;
        }
        return 0;
    }

    private float XYZSValue1;
    private int XYZSValue2;

    public float GetDJZJZValue()
    {
        return DJZJZValue;
    }


    public TitleType curType = TitleType.Noting;
    /// <summary>
    /// Noting sets no field, so every getter then yields 0. Only XYZS uses value2, which is
    /// truncated to an int.
    /// </summary>
    public CarTitleProperty(TitleType type, float value1, float value2)
    {
        curType = type;
        switch (curType)
        {
            case TitleType.SDZJZ:
                SDZJZValue = value1;
                break;
            case TitleType.JSLY:
                JSLYValue = value1;
                break;
            case TitleType.JHKT:
                JHKTValue = value1;
                break;
            case TitleType.JXXQ:
                JXXQValue = value1;
                break;
            case TitleType.XCMN:
                XCMNValue = value1;
                break;
            case TitleType.MLSS:
                MLSSValue = value1;
                break;
            case TitleType.WPSW:
                WPSWValue = value1;
                break;
            case TitleType.KPDS:
                KPDSValue = value1;
                break;
            case TitleType.SSSS:
                SSSSValue = value1;
                break;
            case TitleType.XYZS:
                XYZSValue1 = value1;
                XYZSValue2 = (int)value2;
                break;
            case TitleType.DJZJZ:
                DJZJZValue = value1;
                break;
        }
    }
}
