/*
 * One reward row for a rank bracket. Init reads the config entry at index, writes the bracket
 * title, then lays out one icon per gift in the entry's bag from left to right.
 */
using UnityEngine;

public class UIEndlessRuleReward : MonoBehaviour {
    public UILabel LabTitle;

    public void Init(int index)
    {
        // Equal start and end means a single rank. An endIndex of -1 marks an open bracket from
        // startIndex on. Any other pair is a range, so 4 and 10 show as a span from 4 to 10.
        if (StaticInfo.MyChallengeConfig.challengeConfig[index].startIndex == StaticInfo.MyChallengeConfig.challengeConfig[index].endIndex)
        {
            LabTitle.text = string.Format("第{0}名", StaticInfo.MyChallengeConfig.challengeConfig[index].startIndex);
        }
        else if (StaticInfo.MyChallengeConfig.challengeConfig[index].endIndex != -1)
        {
            LabTitle.text = string.Format("第{0}名",(StaticInfo.MyChallengeConfig.challengeConfig[index].startIndex + "-" + StaticInfo.MyChallengeConfig.challengeConfig[index].endIndex));
        }
        else 
        {
            LabTitle.text = string.Format("第{0}名之后", StaticInfo.MyChallengeConfig.challengeConfig[index].startIndex);
        }
        GiftHandler gift = new GiftHandler(StaticInfo.MyChallengeConfig.challengeConfig[index].bagId);
        // pos grows by each count label's width plus 70. Example: widths 30 and 40 place the icons
        // at x 154, 254 and 364.
        for (int i = 0,pos = 0; i < gift.GetGiftLength(); i++)
        {
            UITaskReward reward = UITool.CreatGameObjectAssetBundle<UITaskReward>("DailyReward", gameObject, new Vector3(154+pos,0,0));
            UITool.setGameObjectChildLayer(reward.gameObject,"Default");
            reward.SetInfo(gift.GetGift(i).BigType,gift.GetGift(i).PropIConName,gift.GetCount(i));
            reward.SprIcon.spriteName = gift.GetGift(i).PropIConName;
            reward.LabText.text = gift.GetCount(i);
            pos += reward.LabText.width + 70;
            // Turning off the collider keeps the rows from reacting to clicks.
            reward.Collider.enabled = false; ;
        }
    }
}
