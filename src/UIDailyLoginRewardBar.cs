/*
 * Draws one row of the daily login popup for a single day. Init reads the day's claim state from
 * the shared DailyData and shows the claim button or the done mark. It then lays out one small
 * reward icon for each gift in the day's bags. A claim click stores the day on NetWorkDialyBouns,
 * sends the request and, on success, marks the day claimed.
 */
using System;
using UnityEngine;

public class UIDailyLoginRewardBar : MonoBehaviour
{

    public UISprite SprDayValue;
    public UISprite SprComplete;
    public GameObject BtnGetReward;

    private int _day;
    private string[] _bagIDs;
    public void Init(int index)
    {
        // A claim code outside -1, 0 and 1 matches no case, so both the button and the done mark
        // keep their prefab state.
        switch (NetWorkDialyBouns.DefaultCenter().DailyData.awardInfo[index].isClaim)
        {
            case PlayerInfoConfig.STATE_NOTDAY:
                SetBtnActiave(false, false);
                break;
            case PlayerInfoConfig.STATE_CANGET:
                SetBtnActiave(true, false);
                BtnCallBack.SetCallBack(BtnGetReward, ClickGetRewardCallback);
                break;
            case PlayerInfoConfig.STATE_ISGET:
                SetBtnActiave(false, true);
                break;
        }

        SprDayValue.spriteName = NetWorkDialyBouns.DefaultCenter().DailyData.awardInfo[index].loginDays.ToString();
        _day = NetWorkDialyBouns.DefaultCenter().DailyData.awardInfo[index].loginDays;
        // Outside the window from startDate to endDate the normal award list is used, otherwise
        // specialAward. Local time is used here, and a moment exactly on either edge counts as
        // inside.
        if (DateTime.Compare(DateTime.Now, StaticInfo.DialyRewardConfig.EverydayLoginBase.startDate)< 0 || DateTime.Compare(DateTime.Now, StaticInfo.DialyRewardConfig.EverydayLoginBase.endDate)>0)
        {
            // continuousLoginAward is indexed by _day - 1, so a row with loginDays 3 reads entry
            // 2.
            _bagIDs = StaticInfo.DialyRewardConfig.continuousLoginAward[_day - 1].award;
        }
        else
        {
            _bagIDs = StaticInfo.DialyRewardConfig.continuousLoginAward[_day - 1].specialAward;
        }

        int iCount = 0;
        for (int i = 0; i < _bagIDs.Length; i++)
        {
            GiftHandler _handler = new GiftHandler(_bagIDs[i]);
            for (int j = 0; j < _handler.GetGiftLength(); j++)
            {
                // Icons are spaced 55 units apart starting at x = -100 across all bags. Counts 0,
                // 1, 2 sit at -100, -45 and 10.
                UICommonReward reward = UITool.CreatGameObjectAssetBundle<UICommonReward>("DailyLoginReward", gameObject, new Vector3(-100 + iCount * 55, 8));
                reward.SetInfo(_handler.GetGift(j).BigType, _handler.GetGift(j).PropIConName, _handler.GetCount(j));
                // BigType 1 gifts get a black background and a fixed 40 by 40 icon.
                if (_handler.GetGift(j).BigType == 1)
                {
                    reward.BlackBg.gameObject.SetActive(true);
                    reward.SprIcon.width = 40;
                    reward.SprIcon.height = 40;
                }
                iCount++;
            }
        }

    }

    private void ClickGetRewardCallback(GameObject obj)
    {
        if (PlayerInfoConfig.IsClickGetReward == true)
        {
            StaticInfo.UIMusicSource.PlayEffect(55);
            PlayerInfoConfig.IsClickGetReward = false;
            // Day is written to the shared instance before the request because
            // GetDailyRewardContinue reads it as the request index.
            NetWorkDialyBouns.DefaultCenter().Day = _day;
            NetWorkDialyBouns.DefaultCenter().NetWorkingNew(CMD.CMD_GETDAILYREWARD_CONTINUE, GetReward);
        }
    }

    private void GetReward(object obj)
    {
        HResult h = obj as HResult;
        if (h.result == 0)
        {
            SetBtnActiave(false, true);
            BalloonTipContainer balloonTipContainer = new BalloonTipContainer();
            balloonTipContainer.OpenGift(_bagIDs, "获得{0} *{1}");
            // The claim flag is written to awardInfo[_day - 1], which matches this row only if
            // awardInfo is ordered so that day n sits at index n - 1.
            NetWorkDialyBouns.DefaultCenter().DailyData.awardInfo[_day - 1].isClaim = 1;

            if (NetWorkDialyBouns.DefaultCenter().IsOpon() == false)
            {
                MainLineTaskStatic.CheckTaskWhether();
                // The popup is found by its clone name and destroyed once nothing claimable
                // remains.
                Destroy(GameObject.Find("DailyBonus(Clone)"));
            }

        }
        else
        {
            CommonConfirm.ShowWindow(h.result, GameObject.Find("WindownAnchor"));
        }
        // The gate reopens after both success and failure.
        PlayerInfoConfig.IsClickGetReward = true;
    }

    private void SetBtnActiave(bool isActiveBtn, bool isActiveSpr)
    {
        BtnGetReward.SetActive(isActiveBtn);
        SprComplete.gameObject.SetActive(isActiveSpr);
    }

}
