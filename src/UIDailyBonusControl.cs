/*
 * Loads the daily bonus prefabs when constructed and instantiates the "DailyBonus" view under
 * Parent once they are ready. GetViewObj creates the view only the first time.
 */
using UnityEngine;

/// <summary>
/// 每日登陆界面控制
/// </summary>
public class UIDailyBonusControl:BaseViewController
{
    public UIDailyBonusControl(GameObject parent) : base(parent)
    {
        Path = "DailyBonus";
        // The view is not created here: it appears later, when the load callback calls GetViewObj.
        LoadDailyBonusPrefab();
    }


    public override GameObject GetViewObj()
    {
        if (_viewObj == null)
        {
            _viewObj = UITool.CreatGameObjectAssetBundle(Path, Parent);
        }
        return _viewObj;
    }

    public void LoadDailyBonusPrefab()
    {
        var prefabs = new[] { "DailyBonus", "DailyLoginRewardBar", "DailyLoginReward" };
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs, (sender, e) =>
                                                          {
                                                              GetViewObj();
                                                          });
    }
}
