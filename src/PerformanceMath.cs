/*
 * Computes a combat power score from the car, the equipped cards and the nitrous settings, storing
 * each part in static StaticInfo fields and summing them. PerformanceScore recomputes the car,
 * card and nitrous parts before adding them. PerformanceScore_Garage skips the car part, so
 * CarMath_Garage must be called first to set carScore for the car in question. grilScore and
 * titleScore are added as they stand, since no method here assigns them.
 */
using UnityEngine;
using System;

/// <summary>
/// 战斗力计算类
/// </summary>
public static class PerformanceMath
{

	#region----车辆战斗力----
/// <summary>
/// 进入场景之前对车辆属性的战斗力计算
/// </summary>
	public static void CarMath()
	{
		if(StaticInfo.Setting.CurrentCarMessage == null)
		{
			return;
		}
		// If several owned cars match, the last one wins; with no match carScore keeps its
		// previous value.
		for(int i=0;i<StaticInfo.Setting.pn.pcarList.Count;i++)
		{
			if(StaticInfo.Setting.CurrentCarMessage.CARID.Equals(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID))
			{
                // For example, HP 100, speed 50, acceleration 2 and controllability 0.5 give 1000
                // + 1000 + 100 + 500 = 2600; the cast truncates any fraction.
                StaticInfo.carScore = (int)(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentHP * 10f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSpeed * 20f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentAcc * 50f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).Controllability * 1000f);
			}
		}
	}
    #endregion

    #region----称号战斗力----
    public static void TitleMath()
    {
        if (StaticInfo.Setting.pn.currentChenghao == string.Empty)
        {
            return;
        }
        for (int i = 0; i < StaticInfo.titleData.Length; i++)
        {
        }
    }
    #endregion

    #region ----卡片战斗力----
    public static void CardMath()
    {
        if (StaticInfo.Setting.cardKuangList == null)
        {
            return;
        }
        // Reset first so repeated calls don't accumulate.
        StaticInfo.cardScore = 0;
        for (int i = 0; i < StaticInfo.Setting.cardKuangList.Count; i++)
        {
            if (((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).isEquip)
            {
                // Only equipped cards count: 1 to 4 stars add 50 per star, 5 stars add 200 like 4
                // stars, and any other level adds nothing.
                switch (((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).starLevel)
                {
                    case 1:
                        StaticInfo.cardScore += 50;
                        break;
                    case 2:
                        StaticInfo.cardScore += 100;
                        break;
                    case 3:
                        StaticInfo.cardScore += 150;
                        break;
                    case 4:
                        StaticInfo.cardScore += 200;
                        break;
                    case 5:
                        StaticInfo.cardScore += 200;
                        break;

                    default:
                        break;

                }
            }
        }
    }
    #endregion

    #region----N2O战斗力----
    public static void N2OMath()
    {
        if(StaticInfo.CurrentCarN2O == null)
        {
            return;
        }
        // For example, capacity 100, restore rate 2, consume 5 and speed 3 give 80 + 40 + 20 + 30
        // = 170; the 0.8 makes the sum a double before the cast truncates it.
        StaticInfo.N2OScore = (int)(StaticInfo.CurrentCarN2O.n2o_capacity*0.8 + StaticInfo.CurrentCarN2O.n2o_restoreRate * 20f + StaticInfo.CurrentCarN2O.n2o_consume * 4f + StaticInfo.CurrentCarN2O.n2o_speed * 10);
    }
    #endregion

    #region----total----
    public static int PerformanceScore()
	{
		CarMath();
        TitleMath();
        CardMath();
        N2OMath();
		return StaticInfo.carScore + StaticInfo.grilScore + StaticInfo.titleScore + StaticInfo.cardScore + StaticInfo.N2OScore;
	}
	#endregion

    #region ----车库战斗力----
    public static void CarMath_Garage(string ID,bool buy)
    {
        // When buy is true, the stats come from the player's owned car list by CARID; otherwise
        // the base stats in CarData are matched by FileName. In both branches the last match wins
        // and no match leaves carScore unchanged.
        if (buy)
        {
            for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
            {
                if (ID.Equals(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID))
                {
                    StaticInfo.carScore = (int)(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentHP * 10f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSpeed * 20f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentAcc * 50f + ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).Controllability * 1000f);
                }
            }
        }
        else
        {
            for (int k = 0; k < StaticInfo.CarData.Length; k++)
            {
                if (ID.Equals(StaticInfo.CarData[k].FileName))
                {
                    StaticInfo.carScore = (int)(StaticInfo.CarData[k].HP * 10f + StaticInfo.CarData[k].Speed * 20f + StaticInfo.CarData[k].Accelerated * 50f + StaticInfo.CarData[k].Controllability*1000f);
                }
            }
        }

        
    }

    public static int PerformanceScore_Garage()
    {
        // carScore is left as the last call to CarMath_Garage or CarMath set it.
        TitleMath();
        CardMath();
        N2OMath();
        return StaticInfo.carScore + StaticInfo.grilScore + StaticInfo.titleScore + StaticInfo.cardScore+StaticInfo.N2OScore;
    }

    #endregion

}
