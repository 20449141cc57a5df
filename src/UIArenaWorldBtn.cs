/*
 * One arena rank tile. Init takes an index into the arena rank config, fills the icon and name,
 * and registers a click that opens the rank introduction dialog. It then adds up to three reward
 * rows from the oneRank entry that the rank's 1-based startIndex selects. CreateReward skips zero
 * amounts and stacks each row 28 units below the last, starting at y 10. For example, with gold
 * and honor nonzero and weaponUpgrade 0, the rows land at y 10 and -18.
 */
using UnityEngine;

public class UIArenaWorldBtn : MonoBehaviour
{
    public UISprite SprIcon;
    public UILabel LabName;
    private int _index;
    private int _rewardCount;
	public void Init(int index)
    {
        _index = index;
        SprIcon.spriteName = StaticInfo.ArenaConfig.arenaRank[index].iconName;
        LabName.text = StaticInfo.ArenaConfig.arenaRank[index].name;
        // The row counter is reset so a repeated Init starts stacking at the top again.
        _rewardCount = 0;
        BtnCallBack.SetCallBack(gameObject, ClickCallback);
        // startIndex is 1-based, so 1 selects oneRank[0].
        int tempStartIndex = StaticInfo.ArenaConfig.arenaRank[index].startIndex-1;
        CreateReward(StaticInfo.ArenaConfig.oneRank[tempStartIndex].gold, "1");
        CreateReward(StaticInfo.ArenaConfig.oneRank[tempStartIndex].weaponUpgrade, "15");
        CreateReward(StaticInfo.ArenaConfig.oneRank[tempStartIndex].honor, "19");
	}
    void ClickCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        UIArenaOnlyIntroduceView tempDialog = UITool.CreatGameObjectAssetBundle<UIArenaOnlyIntroduceView>(
            "ArenaRankIntroduceView", GameObject.Find("WindownAnchor"));
        tempDialog.Init(_index);
    }
    void CreateReward(int count,string sprName)
    {
        if (count != 0)
        {
            UICommonReward tempReward = UITool.CreatGameObjectAssetBundle<UICommonReward>(
                "ArenaRankReward", gameObject, new Vector3(-26, 10 - _rewardCount * 28, 0));
            tempReward.SprIcon.spriteName = sprName;
            tempReward.LabText.text = count.ToString();
            _rewardCount++;
        }
    }
}
