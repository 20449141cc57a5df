/*
 * Shows a countdown to the next boss event and handles entering the boss stage. Start queues a
 * boss-info request, and getBossInfo_Net receives the reply. When an entry has started and is not
 * over, it turns that entry's time into seconds left (CDTime) and starts ShowTime once a second.
 * ShowTime redraws the label and counts CDTime down. OnApplicationPause sends the time spent
 * paused through openCallback to EditCurrentTIme, so the countdown also covers time the app was in
 * the background. boosBtn and gotoBossGame switch scenes and set the StaticInfo flags that the
 * boss mode reads.
 */
using UnityEngine;
using System;

public class ActivityBtnManage : MonoBehaviour {

    public UILabel bossTime;
	/// <summary>
	/// These static fields are shared by every instance and are overwritten by each ComputationTime
	/// call.
	/// </summary>
	static int min = 0;
	static int second = 0;
	static int hour = 0;

    public GameObject bossObj;
    public GameObject tipsFather;

    /// <summary>
    /// Seconds left on the countdown. It is set from the server reply, lowered by 1 on each
    /// ShowTime tick and adjusted after a pause.
    /// </summary>
    double CDTime = 0.0;

    /// <summary>
    /// Time.realtimeSinceStartup when the app was last paused, read again on resume.
    /// </summary>
    public float pauseTime;

    public Action<float> openCallback;
		void Start () {
			// Subscribing here lets the resume branch of OnApplicationPause reach EditCurrentTIme.
			openCallback += EditCurrentTIme; 
            bossObj.SetActive(true);
            // getBossInfo_Net is the reply handler, and the lambda sends GoToBossInfo with
            // StaticInfo.Setting.pn.uid.
            NetQueue.GetNetQueue(getBossInfo_Net, (tn) => { tn.GoToBossInfo(StaticInfo.Setting.pn.uid); });
    }
		
		// Update is called once per frame
		void Update () {



	}

    public void getBossInfo_Net(object data)
    {
        var response = (GotoBossInfoRequest)data;
        // Entries are read in order. An entry that is over hides bossObj, and the first entry that
        // has started and is not over shows it and stops the loop. Entries that are neither leave
        // bossObj as it was.
        for (int i = 0; i < response.bossInfos.Count; i++)
        {
            if (response.bossInfos[i].isOver)
            {
                bossObj.SetActive(false);
            }
            else
            {
                if (response.bossInfos[i].isStart)
                {
                    bossObj.SetActive(true);
                    System.DateTime dateTime = NetUtil.UtcToDateTime(response.bossInfos[i].time);
                    // Seconds from the server's current time to the entry's UTC time. If the
                    // server reports 17:00:00 and the entry is 17:10:30, CDTime is 630.
                    CDTime = dateTime.Subtract(StaticInfo.ServerTime).TotalSeconds;
                    // Runs ShowTime at once and then every second.
                    InvokeRepeating("ShowTime", 0.0f, 1f);
                    return;
                }
            }
        }
    }

    public void ShowTime ()
	{
        // The label is drawn before the decrement, so the first tick shows the full value.
        bossTime.text = ComputationTime(CDTime);
        if (CDTime > 0)
        {
            CDTime--;
        }
        else
        {
            // Clamps the countdown at zero once it runs out.
            CDTime = 0;
            bossObj.SetActive(false);
        }
    }

    public string ComputationTime(double recaTime)
    {
        // Splits the value into whole hours, minutes and seconds. For 3725: hour = 1, min = (3725
        // - 3600) / 60 = 2, second = 3725 - 120 - 3600 = 5.
        hour = ((int)recaTime) / 3600;
        min = ((int)recaTime - (hour * 3600)) / 60;
        second = (int)recaTime - (min * 60) - (hour * 3600);

        // The format depends on the CDTime field. At 3600 or more only hours and minutes are
        // shown, from 60 up to 3600 minutes and seconds, and below 60 seconds alone.
        if (CDTime >= 3600)
        {
            return hour + "小时" + min + "分";
        }
        else if (CDTime >= 60 && CDTime < 3600)
        {
            return min + "分" + second + "秒";
        }
        else if (CDTime < 60)
        { return second + "秒"; }
        else
        {
            return string.Empty;
        }
    }

    void CloseShowTip()
    {
        NetTip.DelegateHide();
    }

    public void boosBtn()
    {
        // With fewer than 5 entries in StaticInfo.StageIDs, a balloon tip is shown and the scene
        // does not change.
        if (StaticInfo.StageIDs.Count < 5)
        {
            var tips = new BalloonTipContainer(this.tipsFather);
            tips.AddBalloon("通关第5关后开启");
            tips.Open();
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(50);
        UISkipScript.ChangeScene(UISkipScript.Type.Boss);
    }
    public void gotoBossGame(object data)
    {
        BossRespone response = (BossRespone)data;

        // Result 0 is a normal entry. The intro animation plays only when the text is "1", and the
        // resurgence flag is cleared.
        if (response.result.result == 0)
        {
            if (response.result.text.Equals("1"))
            {
                StaticInfo.worldBossBeginAnim = true;
            }
            else
            {
                StaticInfo.worldBossBeginAnim = false;
            }
            StaticInfo.worldBossResurgence = false;
            StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
            UISkipScript.ChangeScene(UISkipScript.Type.Loading);
        }
        // Result 10 enters with the resurgence flag set and no intro animation. Any other result
        // does nothing.
        if (response.result.result == 10)
        {
            StaticInfo.worldBossResurgence = true;
            StaticInfo.worldBossBeginAnim = false;
            StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
            UISkipScript.ChangeScene(UISkipScript.Type.Loading);
        }
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        //暂停后
        if (pauseStatus)
        {
            // Records when the pause began.
            pauseTime = Time.realtimeSinceStartup;
        }//唤醒后
        else if (openCallback != null)
        {
            // Passes pauseTime minus the current time, which is minus the time spent paused. If
            // the app paused at 100 s and resumed at 130 s, -30 is passed and CDTime drops by 30.
            openCallback(pauseTime - Time.realtimeSinceStartup);
        }

    }

    public void EditCurrentTIme(float time)
    {
        // A negative argument shortens the countdown.
        CDTime += time;
    }
}
