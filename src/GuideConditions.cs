/*
 * One condition attached to a guide step or UI opening: Type selects a ConditionType and Value is
 * its string argument. Check compares Value against shared StaticInfo state and returns whether
 * the condition holds. That state is the comma-separated GuideStep record, the StageIDs and
 * Difficultys lists, the VIP level, the current scene, the main-line task, and the equipped car
 * against user card data. A Type with no matching case returns false.
 */
using System;

public class GuideConditions
{
    /// <summary>
    /// Numbering starts at 1: PreviousGuide=1, VipLevel=2, and so on to NotEquideCard=14; Type must
    /// hold these numbers.
    /// </summary>
    public enum ConditionType
    {
        PreviousGuide = 1,      //前置指引
        VipLevel,               //VIP等级
        FinishLevel,            //完成加个关卡
        FinishTask,             //完成任务
        StepForward,            //步骤前进
        StepBack,               //步骤回退
		StageIDs,			    //累计关卡数
		Sence,					//场景选择
		NonFinishLevel,         //未完成关卡
        MainLineTask,            //主线任务是确定量
        notMainLineOpenID,         //非主线任务类型
        equideCar,             //没有装备车
        EquideCard,             //装备车
        NotEquideCard,             //没有装备车
    }

    public int Type { get; set; }

    public string Value { get; set; }

    private string[] stepArray;

    public bool Check()
    {
        switch ((ConditionType)Type)
        {
            case ConditionType.PreviousGuide:
                // Exact string match per comma-separated entry: GuideStep "1,3,7" with Value "3"
                // gives true, but "1, 3" would not match "3" since nothing is trimmed.
                stepArray = StaticInfo.GuideStep.Split(new char[] { ',' });
                for (int i = 0; i < stepArray.Length; i++)
                {
                    if (stepArray[i].Equals(Value))
                        return true;
                }

                return false;
     
            case ConditionType.StepForward:
                stepArray = StaticInfo.GuideStep.Split(new char[] { ',' });
                for (int i = 0; i < stepArray.Length; i++)
                {
                    if (stepArray[i].Equals(Value))
                        return true;
                }
                return false;

            // Inverse of StepForward: true only when Value is absent from the recorded steps.
            case ConditionType.StepBack:
                stepArray = StaticInfo.GuideStep.Split(new char[] { ',' });
                for (int i = 0; i < stepArray.Length; i++)
                {
                    if (stepArray[i].Equals(Value))
                        return false;
                }
                return true;
                                  
            case ConditionType.StageIDs: // 累计关卡数量 

                // Exact count, not at-least: with 5 stage ids, Value "5" passes and "4" fails;
                // int.Parse throws on non-numeric Value.
                return StaticInfo.StageIDs.Count == (int.Parse(Value));
				
			case ConditionType.VipLevel:
				  return StaticInfo.Setting.pn.vipLevel >= int.Parse(Value);			
			case ConditionType.FinishLevel:
				{
					// StageIDs and Difficultys are read at the same index: a stage counts as
					// finished when its Difficultys entry is above 0, and an unknown stage counts
					// as unfinished.
					int index = StaticInfo.StageIDs.IndexOf(Value);
					if(index==-1)
					{
						return false;
					}
					else
					{

					    return StaticInfo.Difficultys[index]>0;

					}
				}
			case ConditionType.NonFinishLevel:
				{
					// Mirror of FinishLevel: a stage missing from StageIDs counts as not finished,
					// as does a Difficultys entry of 0.
					int index = StaticInfo.StageIDs.IndexOf(Value);
					if(index==-1)
					{
						return true;
					}
					else
					{
						return StaticInfo.Difficultys[index]==0;
					}
				}

			case ConditionType.Sence:
				// "Gaming" holds only while StaticInfo.brain exists and the mode is Common or
				// AloneBoss; any other Value matches the card-intensify flag or the current scene
				// type name.
				if (Value.ToString().Equals("Gaming"))
				{
					if (StaticInfo.brain != null)
					{
						if ((StaticInfo.GameModel == StaticInfo.ModelType.Common) || (StaticInfo.GameModel == StaticInfo.ModelType.AloneBoss))
						{
							return true;
						}
					}
				}
				else
				{
                    if (Value.ToString().Equals("CardsIntensify")&&UISkipScript.getCardsUI().isCardsIntensify)
                    {
                        return true;
                    } 
                    if (UISkipScript.curSceneType.ToString().Equals(Value.ToString()))
					{
						return true;
					}
				}
				
				return false;

            // 主线任务是确定量
            case ConditionType.MainLineTask:
                // Both ids are parsed as integers, so "07" and "7" compare equal.
                int mainlineOpenID = int.Parse(MainLineTaskStatic.GetCurrenTask.id);
                int mValue = int.Parse(Value.ToString());
                if (mValue == mainlineOpenID) return true;
                return false;
            //非主线任务类型
            case ConditionType.notMainLineOpenID:
                int mainlineOpenID1 = int.Parse(MainLineTaskStatic.GetCurrenTask.id);
                int mValue1 = int.Parse(Value.ToString());
                if (mainlineOpenID1 != mValue1) return true;
                return false;

            case ConditionType.equideCar://没有装备车
                UnityEngine.Debug.Log("StaticInfo.newCardData.Count" + StaticInfo.newCardData.Count);
                // Looks for a userCardData entry whose pcarid equals the profile's currentCar:
                // equideCar and NotEquideCard return false on a hit, EquideCard returns true, and
                // an empty list gives the opposite.
                for (int i = 0; i < StaticInfo.userCardData.Count; i++)
                { 
                    if (StaticInfo.Setting.pn.currentCar.Equals(StaticInfo.userCardData[i].pcarid))
                        return false;
                }
                return true;


            case ConditionType.EquideCard:
                for (int i = 0; i < StaticInfo.userCardData.Count; i++)
                {
                    if (StaticInfo.Setting.pn.currentCar.Equals(StaticInfo.userCardData[i].pcarid))
                         return true;
                }
                return false;
            case ConditionType.NotEquideCard:
                for (int i = 0; i < StaticInfo.userCardData.Count; i++)
                {
                    if (StaticInfo.Setting.pn.currentCar.Equals(StaticInfo.userCardData[i].pcarid))
                        return false;
                }
                return true;
            default:
                return false;
        }


    }
}
