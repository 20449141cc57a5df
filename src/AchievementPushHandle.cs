/*
 * Applies an achievement push to StaticInfo.AchievementData. It replaces the first entry whose
 * achievementId matches ignoring case, or appends the item if none matches, then calls
 * PushListen.NextPush.
 */
using UnityEngine;

public class AchievementPushHandle : IPushHandle
{
    public void PushCallBack(object obj)
    {
        AchieveMementItem item = (AchieveMementItem)obj;
        bool isFind = false;
        for (int i = 0; i < StaticInfo.AchievementData.Count; i++)
        {
            if (string.Compare(StaticInfo.AchievementData[i].achievementId, item.achievementId, true) == 0)
            {
                StaticInfo.AchievementData[i] = item;
                isFind = true;
                break;
            }
        }
        if (!isFind)
            StaticInfo.AchievementData.Add(item);
        PushListen.NextPush();
    }
}
