/*
 * Root of the player info window, with tabs for daily tasks and achievements. Init, called through
 * PlayerInfoController, caches the asset bundles of every shared prefab. On its first call it also
 * builds the cover, background and tab buttons, each tab backed by its own PlayerInfoController.
 * After that it only switches tabs. Closing waits for the main window's scale tween if that window
 * exists, then cleans up shared task state.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPlayerInfoRoot : MonoBehaviour
{
    /// <summary>
    /// Static so that UITaskList.CloseCover can close this same cover. DestroyObj sets it back to
    /// null.
    /// </summary>
    public static CommonCover Cover;
    public GameObject MainParent;
    private CommonBgController _bgCtrl;
    private UISwitchBtnInfo _btnInfo;
    private UISwitchBtnContainer _btnCtrl;
    private List<AssetbundleCacher> storage;
    void Start()
    {
        NetWorkDailyTask.DefaultCenter().NetWorkRegister();
    }

    private void OnDestroy()
    {
       NetWorkDailyTask.DefaultCenter().NetWorkUnregister();
        storage.Clear();
    }

    /// <summary>
    /// A new cache list is built on every call, replacing the previous one.
    /// </summary>
    public void Init(int viewIndex)
    {
        storage = new List<AssetbundleCacher>();
        foreach(var str in PlayerInfoController.prefabs)
        {
            storage.Add(UIPrefabManager.share.GetAssetbundleCacher(str));
        }
        // _bgCtrl stays null only until the first Init, so the UI is built once and repeat calls
        // fall through to OpenView.
        if (_bgCtrl == null)
        {
            Cover = new CommonCover(gameObject);
           
           
            Cover.SetLayer(PlayerInfoConfig.DAILTASK_LAYER_NAME);
            Cover.SetCoverSize(2000, 2000);
            // The near-zero alpha keeps the cover invisible while it still blocks input.
            Cover.SetAlpha(0.01f);
            new CommonCover(gameObject).Open(PlayerInfoConfig.DAILTASK_LAYER_NAME, CloseCallBack);//防止点击在UI上滑动

            _bgCtrl = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainParent));
            _bgCtrl.SetCommonBgInfo(706, 420, 3, CloseCallBack);

            _btnInfo = new UISwitchBtnInfo(_bgCtrl);
            _btnInfo.SetInfoForPlayerInfo();
            _btnCtrl = new UISwitchBtnContainer(_btnInfo);
            // Tab index 1 shows achievements and index 0 shows daily tasks, matching
            // PlayerInfoController's Type values.
            _btnCtrl.AddIViewCrearte(new PlayerInfoController(MainParent, new Vector3(0, 104, 0), "AchievementPanel"), 1);  
            _btnCtrl.AddIViewCrearte(new PlayerInfoController(MainParent, "DailyTask"), 0);
            _btnCtrl.CreateBtns();


           _bgCtrl.SetLayer(PlayerInfoConfig.DAILTASK_LAYER_NAME);

        }

        _btnCtrl.OpenView(viewIndex);

    }

    private void DestroyObj()
    {
        DialyTaskMediator.DefaultCenter().Clean();
        PlayerInfoConfig.IsClickGetReward = true;
        Cover = null;
        DestroyObject(gameObject);
    }

    private void CloseCallBack(GameObject obj)
    {
        var mainwindown = GameObject.Find("MainwindownControl");
        if (mainwindown == null)//如果主界面已经被释放，直接释放本界面
        {
            DestroyObj();
        }
        else//如果主界面还在，等动画执行完再释放
        {
            // DestroyObj is attached to the MainParent tween's finish event before the close is
            // started, so cleanup runs when the close tween finishes.
            EventDelegate.Add(MainParent.GetComponent<TweenScale>().onFinished, DestroyObj);
            mainwindown.GetComponent<MainwindownBehaviour>().closeWindown(PlayerInfoConfig.DAILTASK_LAYER_NAME);
        }
    }
}
