/*
 * Runs the boss-over panel. A one-second repeating tick counts a seven-second timer down to zero
 * and writes it to timeLab, and Update asks UISkipScript to return to the game once the timer
 * reaches zero. setBossDeadInfo fills the labels for either the activity-ended case or the
 * boss-killed case, and backBtn leaves at once.
 */
using UnityEngine;
using System;

public class BossDeadPanelManage : MonoBehaviour {
    public UILabel nameLab;
    public UILabel timeLab;
    public UILabel hurtLab;
    public UILabel rankLab;
    public UILabel bossOverLab;
    public GameObject hurtTopLab;
    /// <summary>
    /// Seconds left before returning. The first tick fires immediately because the delay is 0, so
    /// the label first reads 6, and the timer never drops below 0.
    /// </summary>
    int time=7;

	void Start () {
        InvokeRepeating("updateTime",0,1);
	}
	
	void Update () {
        if (time <= 0)
        {
            UISkipScript.SkipSceneChange(UISkipScript.Type.Boss,UISkipScript.SkipSceneType.GoOnGame);
        }
	}
    void updateTime()
    {
        if (time > 0)
        {
            time--;
        }
        timeLab.text = "将在[14C649]" + time.ToString() + "秒[-]后返回大厅";
    }

    public void setBossDeadInfo(bool isOver,string name, string hurt, string rank)
    {
        // The ended case clears only the killer name and leaves the hurt and rank labels as they
        // were.
        if (isOver)
        {
            bossOverLab.text = "BOSS活动已结束！";
            nameLab.text = string.Empty;
        }
        else
        {
            bossOverLab.text = "世界BOSS已被击败";
            nameLab.text = "[fff153]" + name + "[-]对BOSS造成了最后一击";
            hurtLab.text = "伤害：[fff153]" + hurt + "[-]";
            rankLab.text = "排名：[fff153]" + rank + "[-]";
        }
    }
    public void backBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        UISkipScript.SkipSceneChange(UISkipScript.Type.Boss, UISkipScript.SkipSceneType.GoOnGame);
    }

}
