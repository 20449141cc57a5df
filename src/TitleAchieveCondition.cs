/*
 * Adds progress to one of eleven title-achievement counters in StaticInfo.titleSaveValue, chosen
 * by a numeric type.
 */
using UnityEngine;

public class TitleAchieveCondition {

    public TitleAchieveCondition(){
		
	}

    /// <summary>
    /// 称号成就值增加，称号劵随机婉君，每日促销礼物数据改变
    /// </summary>
    /// <param name="ChengHaoType">称号成就值类型</param>
    /// <param name="addValue">称号成就值数值</param>
    public static void Dispose(int ChengHaoType, float addValue)
    {
        //引导中逻辑返回
        if (StaticInfo.Setting == null)
        {
            return;
        }
        // The save object is created here on first use when it is still null.
        if (StaticInfo.titleSaveValue == null)
        {
            StaticInfo.titleSaveValue = new TitleSaveValue();
        }
        // Types 0 to 10 map in order to level, nitrogen use, weapon use, car strengthening, girl,
        // pile-up, boss hurt, card, overtake, gem and first-pass counters. Any other type is
        // ignored.
        switch (ChengHaoType)
        {
            // The (int) cast truncates toward zero, so 2.9 adds 2 and -0.5 adds 0. Only case 6
            // keeps the fraction.
            case 0:
                StaticInfo.titleSaveValue.levelValue += (int)addValue;
                break;
            case 1:
                StaticInfo.titleSaveValue.useNitrogenValue += (int)addValue;
                break;
            case 2:
                StaticInfo.titleSaveValue.useWeaponValue += (int)addValue;
                break;
            case 3:
                StaticInfo.titleSaveValue.strengthenCarValue += (int)addValue;
                break;
            case 4:
                StaticInfo.titleSaveValue.girllValue += (int)addValue;
                break;
            case 5:
                StaticInfo.titleSaveValue.pileUpValue += (int)addValue;
                break;
            case 6:
                StaticInfo.titleSaveValue.bossHurtValue += addValue;
                break;
            case 7:
                StaticInfo.titleSaveValue.cardValue += (int)addValue;
                break;
            case 8:
                StaticInfo.titleSaveValue.overtakeValue += (int)addValue;
                break;
            case 9:
                StaticInfo.titleSaveValue.gemValue += (int)addValue;
                break;
            case 10:
                StaticInfo.titleSaveValue.firstPassValue += (int)addValue;
                break;
            default:
                break;
        }
    }
	
}
