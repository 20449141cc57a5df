/*
 * Runs the daily login reward popup. Start hides the popup and requests reward info. When the
 * reply arrives, NetWorkGetInfo closes it straight away if nothing is claimable, unless the main
 * button opened it. Otherwise it builds one bar per login day and sets up the accumulated-day and
 * weekend buttons. Claim clicks pass through the PlayerInfoConfig.IsClickGetReward gate. Each
 * success updates the cached DailyData and closes the popup once IsOpon reports nothing left.
 * Every close path goes through CloseCallback.
 */
using System;
using UnityEngine;


public class UIDailyBonus : MonoBehaviour
{
    public GameObject MainView;
    public UIGrid Grid;
    public UISprite SprWeekendTitle;
    public UISprite SprLoginTitle;
    public UILabel LabAddUpTip;

    public UICommonBtn BtnWeekend;
    public UICommonBtn BtnAddUp;

    private GiftHandler _handler;
    void Start()
    {
        // Registration must come before the request so the reply reaches
        // NetWorkDialyBouns.Process.
        NetWorkDialyBouns.DefaultCenter().NetWorkRegister();

        // The popup stays hidden until the reply shows there is something to display.
        gameObject.SetActive(false);
        NetWorkDialyBouns.DefaultCenter().IsOpenDailyReward = false;
        
        NetWorkDialyBouns.DefaultCenter().NetWorkingNew(CMD.CMD_DAILYREWARDINFO, NetWorkGetInfo);

       
    }

    private void OnDestroy()
    {
        NetWorkDialyBouns.DefaultCenter().IsMainBtnToJump = false;
        NetWorkDialyBouns.DefaultCenter().NetWorkUnregister();
    }

    private void NetWorkGetInfo(object obj)
    {
        NetWorkDialyBouns.DefaultCenter().DailyData = obj as EverydayLoginRespone;
        // A non-zero result skips all layout and only shows an error window.
        if (0 == NetWorkDialyBouns.DefaultCenter().DailyData.result.result)
        {
            // An empty reward state closes the popup silently, unless IsMainBtnToJump is set,
            // which keeps it open anyway.
            if (NetWorkDialyBouns.DefaultCenter().IsOpon() == false && NetWorkDialyBouns.DefaultCenter().IsMainBtnToJump==false)
            {
                CloseCallback(null);
                return;
            }


            gameObject.SetActive(true);
            new CommonCover(gameObject).OpenNotAlpha();
            new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView)).SetCommonBgInfo(706, 420, 3, CloseCallback);


            // maxLogin comes from config, not from the length of awardInfo. Each bar's Init
            // indexes awardInfo with i, so awardInfo needs at least maxLogin entries.
            for (int i = 0; i < StaticInfo.DialyRewardConfig.EverydayLoginBase.maxLogin; i++)
            {
                UIDailyLoginRewardBar bar = UITool.CreatGameObjectAssetBundle<UIDailyLoginRewardBar>("DailyLoginRewardBar", Grid.gameObject);
                bar.Init(i);
            }
            Grid.Reposition();


            // An accumulateDay of 0 means the accumulated reward is ready: the countdown label
            // hides and the claim button shows. Any other value is the number of days still to go,
            // shown in the label.
            if (NetWorkDialyBouns.DefaultCenter().DailyData.accumulateDay == 0)
            {
                LabAddUpTip.gameObject.SetActive(false);
                BtnAddUp.SetActive(true);
                BtnAddUp.SetCallBack(ClickGetAddUpCallback);
            }
            else
            {
                LabAddUpTip.text = string.Format("神秘奖励\n            还差[fff885]{0}[-]天!",
                                                 NetWorkDialyBouns.DefaultCenter().DailyData.accumulateDay);
            }
            // Saturday and Sunday get a claim button keyed to isWeekendClaim. Weekdays get a
            // view-only button that lists the weekend gift.
            if (DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
            {
                SetWeekendBtn(NetWorkDialyBouns.DefaultCenter().DailyData.isWeekendClaim, "reward_saturday");
            }
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
            {
                SetWeekendBtn(NetWorkDialyBouns.DefaultCenter().DailyData.isWeekendClaim, "reward_sunday");
            }
            else
            {
                BtnWeekend.LabText.text = "点击查看";
                BtnWeekend.SetCallBack(ClickGiftShowCallback);
            }

            Debug.Log(StaticInfo.DialyRewardConfig.EverydayLoginBase.startDate.Day + "   000000  " + StaticInfo.DialyRewardConfig.EverydayLoginBase.endDate.Day + "   11111  " + StaticInfo.ServerTime.Day);

            // The special title shows only while server time is strictly between startDate and
            // endDate. Equal times on either edge fall to the common title.
            if (DateTime.Compare(StaticInfo.ServerTime,StaticInfo.DialyRewardConfig.EverydayLoginBase.startDate)>0 && DateTime.Compare(StaticInfo.ServerTime,StaticInfo.DialyRewardConfig.EverydayLoginBase.endDate)<0)
            {
                SprLoginTitle.spriteName = "reward_7day4";
            }
            else
            {
                SprLoginTitle.spriteName = "reward_7DayX";
            }
        }
        else
        {
            CommonConfirm.ShowWindow(NetWorkDialyBouns.DefaultCenter().DailyData.result.result, GameObject.Find("WindownAnchor"));
        }
    }

    /// <summary>
    /// When the gift is already claimed, the label changes but no click handler is attached here.
    /// </summary>
    private void SetWeekendBtn(bool isGet,string sprName)
    {
        if (isGet)
        {
            BtnWeekend.LabText.text = "已领取";
        }
        else
        {
            BtnWeekend.LabText.text = "点击领取";
            BtnWeekend.SetCallBack(ClickGetWeekendCallback);
        }
        SprWeekendTitle.spriteName = sprName;
    }

    private void ClickGiftShowCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // The handler is kept in a field because ClickRewardCallback reads it later when a reward
        // icon is tapped.
        _handler = new GiftHandler(StaticInfo.DialyRewardConfig.EverydayLoginBase.weekendAward);
        GameObject[] objs = new GameObject[_handler.GetGiftLength()];
        var rewardForSale = new UICommonReward[_handler.GetGiftLength()];
        for (int i = 0; i < _handler.GetGiftLength(); i++)
        {
            rewardForSale[i] = UITool.CreatGameObjectAssetBundle<UICommonReward>("CommonReward");
            // The loop index is stored as a string in ID. ClickRewardCallback parses it back to
            // find the gift.
            rewardForSale[i].ID = i.ToString();
            objs[i] = rewardForSale[i].gameObject;
            // Currency gifts are labelled with their count. Other gifts are labelled with their
            // name and also get a detail-tip click handler.
            rewardForSale[i].SetInfo(_handler.GetGift(i).BigType, _handler.GetGift(i).PropIConName, _handler.IsCurrency() ? _handler.GetCount(i) : _handler.GetGift(i).PropName);
            if (_handler.IsCurrency() == false)
            {
                rewardForSale[i].SetClickCallback(ClickRewardCallback);
            }
            objs[i].SetActive(false);
        }
        UIDialogBehaviour Behaviour = UIDialogFactory.CreateDialog(3, GameObject.Find("WindownAnchor"));
        Behaviour.CreateItem(objs);
        // Any day other than Sunday, including weekdays, gets the Saturday title.
        Behaviour.Init(DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? "周日大礼包" : "周六大礼包", "返回", null, Behaviour.Close);
    }

    private void ClickRewardCallback(GameObject obj)
    {

        UIRewardDetailTip rewardDetailTip = UITool.CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip", gameObject);
        rewardDetailTip.SetRewardObj(obj);
        // Depth 110 is set directly on the tip's panel.
        rewardDetailTip.GetComponent<UIPanel>().depth = 110;
        int index = int.Parse(obj.GetComponent<UICommonReward>().ID);
        rewardDetailTip.SetInfo(_handler.GetGift(index).PropName, _handler.GetType(), _handler.GetGift(index).PropDescribe);
    }

    /// <summary>
    /// The add-up and weekend claim clicks both use the same global gate, so only one claim request
    /// can be pending at a time.
    /// </summary>
    private void ClickGetAddUpCallback(GameObject obj)
    {
        if (PlayerInfoConfig.IsClickGetReward == true)
        {
            PlayerInfoConfig.IsClickGetReward = false;
            NetWorkDialyBouns.DefaultCenter().NetWorkingNew(CMD.CMD_GETDAILYREWARD_ADDUP, NetWorkGetAddUp);
        }

    }

    private void ClickGetWeekendCallback(GameObject obj)
    {
        if (PlayerInfoConfig.IsClickGetReward == true)
        {
            PlayerInfoConfig.IsClickGetReward = false;
            NetWorkDialyBouns.DefaultCenter().NetWorkingNew(CMD.CMD_GETDAILYREWARD_WEEK, NetWorkGetWeekend);
        }
    }

    private void NetWorkGetAddUp(object obj)
    {
        HResult h = obj as HResult;
        if (h.result == 0)
        {
            BtnAddUp.SetActive(false);

            StaticInfo.UIMusicSource.PlayEffect(55);

            LabAddUpTip.gameObject.SetActive(true);

            // The reply's text field is both shown in the label and parsed as the new
            // accumulateDay. A non-numeric text would make int.Parse throw before the gate is
            // reset.
            LabAddUpTip.text = string.Format("神秘奖励\n            还差[fff885]{0}[-]天!",
                                             h.text);

            NetWorkDialyBouns.DefaultCenter().DailyData.accumulateDay = int.Parse(h.text);
            // The gift shown is the first accumulateLoginAward entry whose loginDays equals
            // DailyData.random. If no entry matches, the claim succeeds with no balloon.
            for (int i = 0; i < StaticInfo.DialyRewardConfig.accumulateLoginAward.Count; i++)
            {
                if (NetWorkDialyBouns.DefaultCenter().DailyData.random == StaticInfo.DialyRewardConfig.accumulateLoginAward[i].loginDays)
                {
                    BalloonTipContainer balloonTipContainer = new BalloonTipContainer();
                    balloonTipContainer.OpenGift(StaticInfo.DialyRewardConfig.accumulateLoginAward[i].award, "获得{0} *{1}");
                    break;
                }
            }

            // After a claim, the cached state is checked again, so claiming the last reward closes
            // the popup.
            if (NetWorkDialyBouns.DefaultCenter().IsOpon() == false)
            {
                CloseCallback(null);
            }

        }
        else
        {
            CommonConfirm.ShowWindow(h.result, GameObject.Find("WindownAnchor"));
        }
        PlayerInfoConfig.IsClickGetReward = true;
        

    }

  private void NetWorkGetWeekend(object obj)
    {
        HResult h = obj as HResult;
        if (h.result == 0)
        {
             
            // The callback is cleared before the label changes, so a second tap on the weekend
            // button does nothing.
            BtnWeekend.SetCallBack(null);
   
            StaticInfo.UIMusicSource.PlayEffect(55);

            BtnWeekend.LabText.text = "已领取";
            // The cached flag is updated locally so IsOpon stops counting the weekend gift without
            // another info request.
            NetWorkDialyBouns.DefaultCenter().DailyData.isWeekendClaim = true;
            BalloonTipContainer balloonTipContainer = new BalloonTipContainer();
            balloonTipContainer.OpenGift(StaticInfo.DialyRewardConfig.EverydayLoginBase.weekendAward, "获得{0} *{1}");
            if (NetWorkDialyBouns.DefaultCenter().IsOpon() == false)
            {
                CloseCallback(null);
            }
            
        }
        else
        {
            CommonConfirm.ShowWindow( h.result, GameObject.Find("WindownAnchor"));
        }
        PlayerInfoConfig.IsClickGetReward = true;
    }

    /// <summary>
    /// obj is null when called from code and non-null for a user click, so the close sound plays
    /// only on clicks. The task check runs before the popup is destroyed in either case.
    /// </summary>
    private void CloseCallback(GameObject obj)
    {
        if (obj != null)
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
        }

        MainLineTaskStatic.CheckTaskWhether();

        DestroyObject(gameObject);
    }
}
