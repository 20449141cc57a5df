/*
 * One row for a single rank that lists its non-zero rewards left to right.
 */
using UnityEngine;

public class UIArenaRankIntroduceBar : MonoBehaviour 
{
    private const int           OFFSET = 60;
    public UILabel              LabName;

    private int                 _rewardCount;
    private int                 _offset;

    public void Init(int rank)
    {
        LabName.text = rank.ToString();
        _rewardCount = 0;
        // Ranks start at 1 but the oneRank table starts at 0.
        int index    = rank - 1;
        CreateReward(StaticInfo.ArenaConfig.oneRank[index].gold,"1");
        CreateReward(StaticInfo.ArenaConfig.oneRank[index].weaponUpgrade,"15");
        CreateReward(StaticInfo.ArenaConfig.oneRank[index].honor,"19");
    }

    void CreateReward(int count, string sprName)
    {
        if(count != 0)
        {
            // x is -212 plus the spacing of the previous reward times the number of rewards placed
            // so far.
            UICommonReward reward = UITool.CreatGameObjectAssetBundle<UICommonReward>("ArenaRankReward",gameObject,new Vector3(-212 + _offset *_rewardCount,0f));
            reward.SprIcon.spriteName = sprName;
            reward.LabText.text       = count.ToString();
            // + binds tighter than >>, so this is half of the two widths added together, plus 60.
            // For example, widths 40 and 30 give 35 + 60 = 95.
            _offset                   = (reward.SprIcon.width + reward.LabText.width >> 1) + OFFSET;
            _rewardCount++;
        }
    }
}
