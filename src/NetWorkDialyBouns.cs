/*
 * Holds the state and the socket traffic for the daily login reward through one shared instance
 * returned by DefaultCenter. The constructor maps each reward command to the method that sends its
 * request. Process decodes the replies: the info reply becomes EverydayLoginRespone and the three
 * claim replies become HResult. Each is handed to the base class's _event and the wait indicator
 * is closed. DailyData caches the last info reply, which IsOpon and the UI scripts read and
 * update. Clean tears everything down so the next DefaultCenter call builds a fresh instance.
 */
using System;
using UnityEngine;
//****************每日奖励NET
public class NetWorkDialyBouns : NetWorkView ,INetworkProcessor
{
    public int Day;
    public EverydayLoginRespone DailyData;
    public bool IsOpenDailyReward; 
    public bool IsMainBtnToJump;
    private static NetWorkDialyBouns _defaultCenter;

    /// <summary>
    /// Each command key is added once to _dic. Building a second instance adds them again to that
    /// instance's own dictionary.
    /// </summary>
    public NetWorkDialyBouns()
    {
        _dic.Add(CMD.CMD_DAILYREWARDINFO, GetDailyRewardInfo);
        _dic.Add(CMD.CMD_GETDAILYREWARD_CONTINUE, GetDailyRewardContinue);
        _dic.Add(CMD.CMD_GETDAILYREWARD_ADDUP, GetDailyRewardAddUp);
        _dic.Add(CMD.CMD_GETDAILYREWARD_WEEK, GetDailyRewardWeek);
        IsOpenDailyReward = true;
        IsMainBtnToJump = false;
    }

    /// <summary>
    /// The instance is created on first use and kept until Clean sets it back to null.
    /// </summary>
    public static NetWorkDialyBouns DefaultCenter()
    {
        if (_defaultCenter == null)
        {
            _defaultCenter = new NetWorkDialyBouns();
        }
        return _defaultCenter;
    }
    /// <summary>
    /// Resets the flags to their constructor values and unregisters from the socket. It drops the
    /// command map and cached data, then clears the shared instance.
    /// </summary>
    public void Clean()
    {
        IsOpenDailyReward = true;
        IsMainBtnToJump = false;
        NetWorkUnregister();
        if (_dic!=null)
        {
            _dic.Clear();
            _dic = null;
        }

        if(DailyData!=null)
        {
            DailyData = null;
        }

        if(_defaultCenter!=null)
        {
            _defaultCenter = null;
        }
    }
    /// <summary>
    /// Reports whether anything is still claimable, and returns false while no info reply is
    /// cached. On Saturday or Sunday an unclaimed weekend gift counts. So does an accumulateDay of
    /// 0, and any awardInfo entry whose isClaim is 0 (STATE_CANGET). Example: on a Tuesday with
    /// accumulateDay 3 and claims [1, 1, -1], the answer is false.
    /// </summary>
    public bool IsOpon()
    {
        if (DailyData == null)
        {
            return false;
        }
        if (DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
        {
            if (DailyData.isWeekendClaim == false)
            {
                return true;
            }
        }

        if (DailyData.accumulateDay == 0)
        {
            return true;
        }

        for (int i = 0; i < DefaultCenter().DailyData.awardInfo.Count; i++)
        {

            if (DefaultCenter().DailyData.awardInfo[i].isClaim == 0)
            {
                return true;
            }
        }
        return false;

    }
    public void GetDailyRewardInfo()
    {
        AwardRequest request = new AwardRequest();
        request.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_DAILYREWARDINFO, request);
    }
    public void GetDailyRewardContinue()
    {
        AwardRequest request = new AwardRequest();
        request.uid = StaticInfo.Setting.pn.uid;
        // Day must be set before this call. UIDailyLoginRewardBar writes the bar's loginDays into
        // it just before requesting the claim.
        request.index = Day;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETDAILYREWARD_CONTINUE, request);
    }
    public void GetDailyRewardAddUp()
    {
        AwardRequest request = new AwardRequest();
        request.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETDAILYREWARD_ADDUP, request);
    }
    public void GetDailyRewardWeek()
    {
        //周末奖励
        AwardRequest request = new AwardRequest();
        request.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETDAILYREWARD_WEEK, request);
    }
    public bool Enabled
    {
        get
        {
            return true;
        }
        set { }
    }

    /// <summary>
    /// Returns false for commands it does not own, leaving them unhandled by this object.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_DAILYREWARDINFO:
                _event(msg.ToObject<EverydayLoginRespone>());
                NetworkMono.CloseWait();
                return true;
            case CMD.CMD_GETDAILYREWARD_CONTINUE:
            case CMD.CMD_GETDAILYREWARD_ADDUP:
            case CMD.CMD_GETDAILYREWARD_WEEK:

                _event(msg.ToObject<HResult>());
                NetworkMono.CloseWait();

                return true;
            default:
                return false;
        }
    }
    public void NetWorkRegister()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    public void NetWorkUnregister()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
}
