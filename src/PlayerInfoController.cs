/*
 * Creates the player info panels (daily task, achievements) from asset bundles and can preload
 * their prefab set. Constructors fall back to the "PlayerInfo" path and a zero position.
 * GetViewObj builds the view once and reuses it. OpenTask and OpenAchievement tell the view's
 * UIPlayerInfoRoot which tab to show.
 */
using System;
using UnityEngine;
/// <summary>
/// 玩家属性管理类
/// </summary>
public class PlayerInfoController :BaseViewController
{

    /// <summary>
    /// The order matters: Task is 0 and Achievement is 1, the same indices UIPlayerInfoRoot uses
    /// for the tab buttons.
    /// </summary>
    private enum Type
    {
        Task,
        Achievement
    }
    private UnityEngine.Vector3 _position;//初始化界面控制类时，会传坐标，当子类没传坐标值时，会使用默认坐标

    /// <summary>
    /// UIPlayerInfoRoot.Init also walks this list to fetch an asset bundle cacher for each name.
    /// </summary>
    public static string[] prefabs = { "DailyTask", "DailyReward","TaskItem", "QGirlTip", "AchievementPanel", "AchievementItem", "PlayerInfo", "CoverCollider", "PlayerInfoBg","SwitchBtnContainer","SwitchInfoBtn" };
    public Action Callback;
    public PlayerInfoController(GameObject parent)
        : this(parent, UnityEngine.Vector3.zero, "PlayerInfo")
    {
    }

    public PlayerInfoController(GameObject parent, string path)
        : this(parent, UnityEngine.Vector3.zero, path)
    {

    }
    public PlayerInfoController(GameObject parent, UnityEngine.Vector3 position, string path)
        : base(parent)
    {
        this.Path = path;
        _position = position;
    }


    public override GameObject GetViewObj()
    {
        if (_viewObj == null)
            _viewObj = UITool.CreatGameObjectAssetBundle(Path, Parent, _position);
        return _viewObj;
    }

    public void OpenAchievement()
    {
        // Uses _viewObj directly, so GetViewObj must already have built the view.
        _viewObj.GetComponent<UIPlayerInfoRoot>().Init((int)Type.Achievement);
    }

    public void OpenTask()
    {
        _viewObj.GetComponent<UIPlayerInfoRoot>().Init((int)Type.Task);
    }

    public void LoadDailyTaskPrefab()
    {
        // Callback is invoked without a null check once every prefab in the list has loaded, so it
        // must be set before this call.
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs,(sender, e) =>
                                                          {
                                                              Callback();
                                                          });
    }
}	
