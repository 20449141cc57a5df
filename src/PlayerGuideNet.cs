/*
 * Keeps the player's completed tutorial steps in sync with the server over the shared socket.
 * getStep stores a config index and mode, then requests the saved record. When the reply arrives,
 * Process (pushed messages) or ConnectedSuccess (replies routed through CallBack) parses the JSON
 * into StaticInfo.gs, appends a step chosen by Type from
 * StaticInfo.PlayerGuideConfig.GuideConfig[Step], and uploads the record again. UPLoadStep instead
 * rebuilds the record from the comma-separated StaticInfo.GuideStep, may append a finish step and
 * send a tutorial log, then uploads. Step and Type carry the context from getStep to the reply, so
 * a second getStep before that reply replaces it.
 */
using UnityEngine;
using LitJson;
using System;
public class PlayerGuideNet : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Command ids used both for sending and for dispatch in Process: 57 is sent with only a uid
    /// and answered with the saved record, 58 sends the record, and 2941 sends tutorial logs.
    /// </summary>
    private const short CMD_GETNEWHANDGUIDE = 57;
    private const short CMD_SETNEWHANDGUIDE = 58;
    private const short CMD_TUTORIALLOG = 2941;

    //需要修改名字锁，订阅
    public bool isEditName = false;
    /// <summary>
    /// Array index into StaticInfo.PlayerGuideConfig.GuideConfig, not a StepID; set by getStep and
    /// read when the record reply arrives.
    /// </summary>
    public int Step;
    /// <summary>
    /// Chooses what the reply handler appends: 1 takes the entry's OnFinish.SingleStep, 2 takes
    /// OnFinish.MoreStep, and 3 and 4 take DoWhat.EnterStep only when it is not already recorded.
    /// Any other value, including the default 0, appends and uploads nothing.
    /// </summary>
    public int Type = 0;
    /// <summary>
    /// Comma-joined working copy of the step list, rebuilt on each reply. For example, ["1","5"]
    /// with SingleStep 7 becomes "1,5,7" and splits back into three entries. An empty list gives
    /// ",7", which splits into an empty entry followed by "7".
    /// </summary>
    public string singleTempStep = string.Empty;
    #region 订阅消息
    public bool Enabled
    {
        get
        {
            // Always reports enabled, and assignments are ignored, so the socket layer always
            // offers messages to Process.
            return true;
        }
        set
        {
        }
    }
    //订阅消息
    public bool Process(CSocketMsg msg)
    {
        // Returns true for the three commands handled here and false for any other. Types 3 and 4
        // also return false, before uploading, when the step is already recorded.
        switch (msg.Header.Cmd)
        {
            case CMD_SETNEWHANDGUIDE:
                HResult rr = msg.ToObject<HResult>();
                // A zero result means the upload was accepted. Only then, and only when a name
                // edit set isEditName, is CheckGuide rerun; clearing the flag makes that happen
                // once per edit.
                if (rr.result == 0)
                {
                    if (isEditName == true)
                    {
                        StaticInfo.playerguideManage.CheckGuide();
                        isEditName = false;
                    }
                }
                else
                {
                    Debug.Log(rr.result);
                }
                return true;
            case CMD_GETNEWHANDGUIDE:
                NET_NEWHANDREQ netHand = msg.ToObject<NET_NEWHANDREQ>();
                // Replaces the shared StaticInfo.gs with the server's record; every branch below
                // edits this object and sends it back whole.
                StaticInfo.gs = JsonMapper.ToObject<GuideSerializable>(netHand.info);
                singleTempStep = string.Join(",", StaticInfo.gs.GuideSteps);
                if (Type == 1)
                {
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].OnFinish.SingleStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 2)
                {
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].OnFinish.MoreStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 3)
                {
                    // Compares EnterStep as a string with each recorded entry. A match exits at
                    // once, so a step already saved is never appended or uploaded twice.
                    for (int i = 0; i < StaticInfo.gs.GuideSteps.Length; i++)
                    {
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep.ToString() == StaticInfo.gs.GuideSteps[i])
                        {
                            return false;
                        }
                    }
                    Debug.Log("上传3的步骤====》" + StaticInfo.PlayerGuideConfig.GuideConfig[Step].StepID);
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    // Only type 3 also extends the local StaticInfo.GuideStep string, which
                    // UPLoadStep later splits to rebuild the record.
                    StaticInfo.GuideStep = StaticInfo.GuideStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 4)
                {
                    for (int i = 0; i < StaticInfo.gs.GuideSteps.Length; i++)
                    {
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep.ToString() == StaticInfo.gs.GuideSteps[i])
                        {
                            return false;
                        }
                    }
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                return true;
            case CMD_TUTORIALLOG:
                HResult hss = msg.ToObject<HResult>();
                return true;
            default:
                return false;
        }
    }
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
    void Start()
    {
        // Registration is what routes pushed messages to Process; OnDestroy removes it so a
        // destroyed component stops receiving them.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }
    #endregion

    #region 接收服务器数据回调
    //发送消息的回调处理
    void CallBack(short cmd, NetState code, object data)
    {
        // Handles replies to requests sent through UPLoadStepTemp: a successful connection passes
        // the reply object to ConnectedSuccess, and any other state goes to ConnectedFailure.
        if (code == NetState.ConnectionSuccess)
        {
            ConnectedSuccess(cmd, data);
        }
        else
        {
            ConnectedFailure(cmd, code);
        }
    }
    private void ConnectedSuccess(short cmd, object data)
    {
        // Applies the same result check and Type-based append rules as Process, but receives
        // already converted data and returns early instead of returning false.
        switch (cmd)
        {
            case CMD_SETNEWHANDGUIDE:
                HResult rr = (HResult)data;
                if (rr.result == 0)
                {
                    if (isEditName == true)
                    {
                        StaticInfo.playerguideManage.CheckGuide();
                        isEditName = false;
                    }
                }
                else
                {
                    Debug.Log(rr.result);
                }
                break;
            case CMD_GETNEWHANDGUIDE:
                NET_NEWHANDREQ netHand = (NET_NEWHANDREQ)data;
                StaticInfo.gs = JsonMapper.ToObject<GuideSerializable>(netHand.info);
                singleTempStep = string.Join(",", StaticInfo.gs.GuideSteps);
                if (Type == 1)
                {
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].OnFinish.SingleStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 2)
                {
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].OnFinish.MoreStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 3)
                {
                    for (int i = 0; i < StaticInfo.gs.GuideSteps.Length; i++)
                    {
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep.ToString() == StaticInfo.gs.GuideSteps[i])
                        {
                            return;
                        }
                    }
                    Debug.Log("上传3的步骤====》" + StaticInfo.PlayerGuideConfig.GuideConfig[Step].StepID);
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    StaticInfo.GuideStep = StaticInfo.GuideStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                if (Type == 4)
                {
                    for (int i = 0; i < StaticInfo.gs.GuideSteps.Length; i++)
                    {
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep.ToString() == StaticInfo.gs.GuideSteps[i])
                        {
                            return;
                        }
                    }
                    Debug.Log("上传3的步骤====》" + StaticInfo.PlayerGuideConfig.GuideConfig[Step].StepID);
                    singleTempStep = singleTempStep + "," + StaticInfo.PlayerGuideConfig.GuideConfig[Step].DoWhat.EnterStep;
                    StaticInfo.gs.GuideSteps = singleTempStep.Split(',');
                    UPLoadStepTemp(JsonMapper.ToJson(StaticInfo.gs));
                }
                break;
        }
    }
    //网络请求失败消息的处理
    private void ConnectedFailure(short cmd, NetState code)
    {
        // Only failed step uploads are logged; failures of other commands are ignored.
        switch (cmd)
        {
            case CMD_SETNEWHANDGUIDE:
                Debug.Log("上传失败！");
                break;
        }
    }
    #endregion
    public void UPLoadStep()
    {
        // Rebuilds the record from StaticInfo.GuideStep, so entries present only in gs.GuideSteps
        // are discarded before upload.
        StaticInfo.gs.GuideSteps = StaticInfo.GuideStep.Split(',');
        for (int i = 0; i < StaticInfo.PlayerGuideConfig.GuideConfig.Length; i++)
        {
            // Matches the config entry whose StepID equals the last recorded step; for example,
            // "1,4,9" selects StepID 9. int.Parse throws if that last entry is empty or not
            // numeric.
            if (StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID == int.Parse(StaticInfo.gs.GuideSteps[StaticInfo.gs.GuideSteps.Length - 1]))
            {
                Debug.Log("StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID" + StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat != null)
                {
                    // A nonzero FnishStep marks entries whose DefultOnFnishStep must also be
                    // recorded once they are reached.
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.FnishStep != 0)
                    {
                        string[] allGS = StaticInfo.GuideStep.Split(',');
                        bool isAdd = true;
                        string getstr = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DefultOnFnishStep.ToString();
                        // Looks for DefultOnFnishStep among the recorded steps. A match clears
                        // isAdd, so the step is appended and logged at most once.
                        for (int j = 0; j < allGS.Length; j++)
                        {
                            string temp = allGS[j];
                            if (isAdd)
                            {
                                if (temp.Equals(getstr))
                                {
                                    isAdd = false;
                                    break;
                                }
                            }
                        }
                        if (isAdd)
                        {
                            Debug.Log(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                            StaticInfo.GuideStep = StaticInfo.GuideStep + "," + getstr;
                            string tuid = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.LogID.ToString();
                            // Seconds elapsed since the guide start time kept in settings, sent as
                            // the duration of a type 1 log.
                            int GuidesendTime = (int)(DateTime.Now - StaticInfo.Setting.GuideStartTime).TotalSeconds;
                            GetLog(tuid, 1, GuidesendTime, PlayerGuideManage_mainTask.ClickStepNum, PlayerGuideManage_mainTask.ALLClickStep);
                            Debug.Log("新的新手日志记载完成---" + StaticInfo.GuideStep);
                            StaticInfo.gs.GuideSteps = StaticInfo.GuideStep.Split(',');
                        }
                    }
                }
            }
        }
        // The record is uploaded whether or not a finish step was added.
        string newGS = JsonMapper.ToJson(StaticInfo.gs);
        UploadNewHandGuide(StaticInfo.Setting.pn.uid, newGS);
    }
    public void UPLoadStepTemp(string steps)
    {
        // Sends through a TheNet instance with CallBack as its result handler, rather than waiting
        // for a pushed message.
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).UploadNewHandGuide(StaticInfo.Setting.pn.uid, steps);
    }
    public void getStep(int newxStep, int type)
    {
        // Stores the context the reply handler needs, then requests the record keyed by
        // Setting.Uid, while the upload paths send pn.uid.
        Step = newxStep;
        Type = type;
        GetNewHandGuide(StaticInfo.Setting.Uid);
    }
    public bool UploadNewHandGuide(string uid, string info)
    {
        NET_NEWHANDREQ newHand = new NET_NEWHANDREQ();
        newHand.uid = uid;
        newHand.info = info;
        // Returns true as soon as Send returns; the server's result arrives later as a separate
        // message.
        CSocketNetwork.sharedNetwork.Send(CMD_SETNEWHANDGUIDE, newHand);
        return true;
    }
    public bool GetNewHandGuide(string uid)
    {
        Debug.Log("CMD_GETNEWHANDGUIDE_playGuideNet");
        NET_NEWHANDREQ newHand = new NET_NEWHANDREQ();
        newHand.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD_GETNEWHANDGUIDE, newHand);
        return true;
    }
    //上传日志
    public bool GetLog(string tutorial_id, int step_type = 0, int GuidestartTime = 0, int finish_screens = 0, int total_screens = 0)
    {
        Debug.Log("发送新手日志请求！");
        NET_TutorialLog tl = new NET_TutorialLog();
        tl.role_id = StaticInfo.Setting.pn.uid;
        tl.role_name = StaticInfo.Setting.pn.nickName;
        tl.server = StaticInfo.Setting.pn.serverSID;
        tl.tutorial_id = tutorial_id;
        // Converts the 1970-01-01 epoch to local time, so subtracting it from DateTime.Now gives a
        // seconds count close to Unix time.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        var timeStamp = DateTime.Now;
        tl.begin_time = (long)(timeStamp - dtStart).TotalSeconds;
        tl.begin_role_level = StaticInfo.Setting.pn.level;
        // Type 1 logs also carry duration and screen counts, and they reset ClickStepNum so
        // counting restarts for the next step.
        if (step_type == 1)
        {
            tl.use_time = GuidestartTime;
            tl.details = new TutorialLogDetails();
            tl.details.finish_screens = finish_screens;
            tl.details.total_screens = total_screens;
            PlayerGuideManage_mainTask.ClickStepNum = 0;
        }
        tl.vip_level = StaticInfo.Setting.pn.vipLevel;
        tl.step_type = step_type;
        CSocketNetwork.sharedNetwork.Send(CMD_TUTORIALLOG, tl);
        return true;
    }

}
