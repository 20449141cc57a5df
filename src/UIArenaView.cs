/*
 * Arena screen. Awake registers network handlers and Start wires the buy button, then requests
 * ranks 1 to 50 with message 2920 and hides the view. SetOpen shows the view and its bottom bar,
 * adds a top message bar and starts a one-second Timing loop. Timing asks MyRankView whether a
 * refresh is due, then requests rank 1 only and pauses until NetWorkRefreshInfo restarts it. The
 * buy button checks the daily purchase limit, which comes from arena config for non-VIP players
 * and from the VIP table otherwise. It then shows a diamond cost indexed by the current buy count
 * and sends message 2924 on confirm.
 */
using UnityEngine;
using System;

public class UIArenaView : MonoBehaviour
{
    public UILabel LabArenaCount;       
    public GameObject BtnBuy;
    public UIArenaMyRankView MyRankView;
    public UIArenaChallengeView ChallengeView;
    public UIBottomBar BottomBar;
    private ArenaRespone _data;
    /// <summary>
    /// A click guard: set false on entry to the click handler and set back to true on every path
    /// through it.
    /// </summary>
    private bool _isClick = true;

    void Awake()
    {
        NetWorkArena.DefaultCenter().NetWorkRegister();
    }

    void Start()
    {
        BtnCallBack.SetCallBack(BtnBuy,ClickBuyArenaCount);
        // Start and End on the shared network object set the requested rank range for the next
        // 2920 request.
        NetWorkArena.DefaultCenter().Start = 1;
        NetWorkArena.DefaultCenter().End = 50;
        NetWorkArena.DefaultCenter().NetWorkingNew( 2920,NetWorkGetInfo);
        BottomBar.Init(UISkipScript.Type.Arena);
        BottomBar.gameObject.SetActive(false);
        // The view stays hidden until SetOpen is called.
        gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        NetWorkArena.DefaultCenter().NetWorkUnregister();
        // Timing repeats through InvokeRepeating, so it is cancelled here.
        CancelInvoke("Timing");
    }

    public void SetOpen()
    {
        gameObject.SetActive(true);
        BottomBar.gameObject.SetActive(true);
        // Each SetOpen call instantiates a new TopMessage under TopBarAnchor.
        GameObject tempObj = Instantiate(UISkipScript.TopMessage) as GameObject;
        tempObj.SetActive(true);
        tempObj.name = "TopMessage";
        tempObj.transform.parent = GameObject.Find("TopBarAnchor").transform;
        tempObj.transform.localScale = Vector3.one;
        tempObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("ArenaCamera");
        // The first tick comes after 1 second, then one per second.
        InvokeRepeating("Timing", 1, 1);
    }
    void ClickBuyArenaCount(GameObject obj)
    {
        if (_isClick)
        {
            _isClick = false;
            StaticInfo.UIMusicSource.PlayEffect(49);

            // Depends on _data having been set by NetWorkGetInfo.
            if (StaticInfo.Setting.pn.vipLevel == 0)
            {
                if (_data.buyCount >= StaticInfo.ArenaConfig.arenaConfig.buyCount)
                {
                    StaticInfo.UIMusicSource.PlayEffect(57);
                    UIWarnDialogNew tempUI = UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
                    tempUI.Init("你当天的购买数量已经达到最高上限，提升VIP等级可以购买更多挑战次数！", "返回", "充值", new UIEventListener.VoidDelegate[] { tempUI.Close, tempUI.OpenStoreDiamond });
                    _isClick = true;
                    return;
                }
                GiftHandler handler = new GiftHandler();
                // The cost entry is chosen by purchases already made today: with buyCount 0,
                // buyCost[0] is used.
                handler.Init(StaticInfo.ArenaConfig.arenaConfig.buyCost[_data.buyCount]);
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogBehaviour tempUiIntegral = UIDialogFactory.CreateDialog(0);
                // The format puts the amount, argument 1, before the currency word, argument 0.
                string tempStr = string.Format("是否花费{1}{0}购买一次挑战次数？", "钻石", handler.Count);
                // Confirming sends the purchase request and then closes the dialog.
                UIEventListener.VoidDelegate click = ClickBuyDialogComfirm;
                click += tempUiIntegral.Close;
                tempUiIntegral.Init(tempStr, "返回", "购买次数", new UIEventListener.VoidDelegate[] { tempUiIntegral.Close, click });
                _isClick = true;
            }
            else
            {
                // For VIP players, the limit is the number of cost entries for the current VIP
                // level.
                if (_data.buyCount >= NewVipManage.GetCurrentVip.buyJoinArenaCost.Count)
                {
                    // Below the top VIP level the player is offered a recharge dialog. At the top
                    // level only a tip is shown.
                    if (StaticInfo.Setting.pn.vipLevel != NewVipManage.GetListVipConfig.Count)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(57);
                        UIWarnDialogNew tempUI = UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
                        tempUI.Init("你当天的购买数量已经达到最高上限，提升VIP等级可以购买更多挑战次数！", "返回", "充值", new UIEventListener.VoidDelegate[] { tempUI.Close, tempUI.OpenStoreDiamond });      
                    }else{
                        BalloonTipContainer balloonTipContainer = new BalloonTipContainer();
                        balloonTipContainer.OpenOneTip("购买参赛次数已经用完。");           
                    }
                    _isClick = true;
                    return;
                }
                GiftHandler handler = new GiftHandler();
                handler.Init(NewVipManage.GetCurrentVip.buyJoinArenaCost[_data.buyCount]);
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogBehaviour tempUiIntegral = UIDialogFactory.CreateDialog(0);
                string tempStr = string.Format("是否花费{1}{0}购买一次挑战次数？", "钻石", handler.Count);
                UIEventListener.VoidDelegate click = ClickBuyDialogComfirm;
                click += tempUiIntegral.Close;
                tempUiIntegral.Init(tempStr, "返回", "购买次数", new UIEventListener.VoidDelegate[] { tempUiIntegral.Close, click });
                _isClick = true;
            }
        }
    }

    void ClickBuyDialogComfirm(GameObject obj)
    {
        NetWorkArena.DefaultCenter().NetWorkingNew(2924, NetWorkBuyCount);
    }

    void NetWorkGetInfo(object obj)
    {
        ArenaRespone tempResponse = obj as ArenaRespone;
        // A result of 0 means success, and any other code is shown through CommonConfirm.
        if (tempResponse.result.result == 0)
        {
            ChallengeView.SetView(this);
            ChallengeView.Init(tempResponse.records, tempResponse.ranks);
            LabArenaCount.text = tempResponse.joinCount.ToString();
            MyRankView.Init(tempResponse.rank.number, tempResponse.rank.hurtValue);
            // The buy button shows only when no challenges remain.
            BtnBuy.SetActive(tempResponse.joinCount == 0);
            _data = tempResponse;
        }
        else
        {
            CommonConfirm.ShowWindow(tempResponse.result.result, GameObject.Find("WindownAnchor"));
        }
    }
    void NetWorkRefreshInfo(object obj)
    {
        ArenaRespone tempResponse = obj as ArenaRespone;
        if (tempResponse.result.result == 0)
        {
            LabArenaCount.text = tempResponse.joinCount.ToString();
            BtnBuy.SetActive(tempResponse.joinCount == 0);
            // Only joinCount is updated, so the rank data from the first load is kept.
            _data.joinCount = tempResponse.joinCount;
            // Restarts the timer that Timing cancelled before sending the refresh.
            InvokeRepeating("Timing", 1, 1);
        }
        else
        {
            CommonConfirm.ShowWindow(tempResponse.result.result, GameObject.Find("WindownAnchor"));
        }
        NetworkMono.CloseWait();
    }
    void NetWorkBuyCount(object obj)
    {
        ArenaRespone tempResponse = obj as ArenaRespone;
        if (tempResponse.result.result == 0)
        {
            // The count is incremented from the label text, so the label must hold an integer.
            LabArenaCount.text = (int.Parse(LabArenaCount.text) + 1).ToString();
            BtnBuy.SetActive(false);
            _isClick = true;
        }
        else
        {
            CommonConfirm.ShowWindow(tempResponse.result.result, GameObject.Find("WindownAnchor"));
        }
    }
    void Timing()
    {
        if (MyRankView.IsRefresh())
        {
            NetWorkArena.DefaultCenter().Start = 1;
            NetWorkArena.DefaultCenter().End = 1;
            NetWorkArena.DefaultCenter().NetWorkingNew(2920, NetWorkRefreshInfo);
            // Stops ticking until NetWorkRefreshInfo restarts it, so only one refresh request is
            // sent.
            CancelInvoke("Timing");
        }
        MyRankView.UpdateTime();
    }
}
