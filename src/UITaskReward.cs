/*
 * A reward icon used in task rows. It can be shrunk to 50 by 50, and SetClick makes it open a
 * detail tip with the given name, type and description.
 */
using UnityEngine;
///<summary>
///刷新物品
///</summary>
public class UITaskReward : UICommonReward
{
    private string _name;
    private string _type;
    private string _introduce;
    public void SetSize()
    {
        SprIcon.width = SprIcon.height = 50;
    }

    public void SetClick(string name, string type, string introduce)
    {
        _name = name;
        _type = type;
        _introduce = introduce;
        SetClickCallback(ClickCallback);
    }

    /// <summary>
    /// A temporary CommonReward copies this icon's atlas and sprite and is handed to the tip, then
    /// destroyed in the same call. The tip is put on the "checkwindown" layer, the same value as
    /// PlayerInfoConfig.DAILTASK_LAYER_NAME.
    /// </summary>
    void ClickCallback(GameObject obj)
    {
        UIRewardDetailTip rewardDetailTip = UITool.CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip", gameObject);
        UICommonReward commonReward = UITool.CreatGameObjectAssetBundle<UICommonReward>("CommonReward");
        commonReward.SprIcon.atlas = SprIcon.atlas;
        commonReward.SprIcon.spriteName = SprIcon.spriteName;
        rewardDetailTip.SetRewardObj(commonReward.gameObject);
        rewardDetailTip.SetInfo(_name, _type, _introduce);
        rewardDetailTip.SetLayer("checkwindown");
        Destroy(commonReward.gameObject);
    }
}
