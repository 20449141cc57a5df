/*
 * Drives the boss screen UI. Start creates a top message bar under TopAnchor3, resets
 * StaticInfo.GotoSceneLog to the boss entry, requests boss info and server time through TheNet,
 * and moves the loading and network objects under effectMountPoint. The setters write ranking,
 * attack, HP and time labels. Update swaps the repair button for goActive once CDTime is no longer
 * positive, and each ShowTime call formats CDTime and then counts it down by one second.
 */
using System;
using System.Collections;

using UnityEngine;

public class GuardLibertyCityUIManage : MonoBehaviour {  
    public GameObject[] ranking10;
    public GameObject[] ranking10Name;
    public GameObject[] ranking10Att;
    public UILabel myRanking;
    public UILabel myAtt;
    public UILabel bossCurHp ;
    public UILabel overTime ;
    public UILabel fixTime ;
    public GameObject effectMountPoint;
    public GameObject xiuFuBtn;//在屋子中则第三人称不显示；
    public GameObject goActive;   
    
    private string[] att;
    static int min = 0;
    static int second;
   
    private double  CDTime;
	public int enterState=0;
    public bool isCanBegin=false;
    private bool isOcne = false;
    public int muchDim=0;
	
    
    GameObject TopMessageObj; 
    
    // Use this for initialization
	void Start () 
    {        
        TopMessageObj = (GameObject)GameObject.Instantiate(UISkipScript.TopMessage);
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("TopAnchor3").transform;
        TopMessageObj.transform.localScale = Vector3.one;

		Debug.Log(TopMessageObj.GetComponent<TopMessageControl>());
        TopMessageControl.camera = GameObject.Find("Camera");
        StaticInfo.GotoSceneLog = new System.Collections.ArrayList();
        StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Boss);
        TheNet.CreateTheNet(CallBack).BossInfo(StaticInfo.Setting.Uid);
        TheNet.CreateTheNet(CallBack).ServerTime();       
	 
		NetworkMono.ParentPoint(effectMountPoint,NetworkMono.UILoading);
        NetworkMono.ParentPoint(effectMountPoint, NetworkMono.networkMonoObj);

    }

    public void ShowTime()
    {        
        // Shows the value before counting down, so 61 shows as 1分01秒后 and leaves 60.
        fixTime.text = ComputationTime(CDTime);
        CDTime--;
    }
    /// <summary>
    /// 时分秒的计算
    /// </summary>
    public String ComputationTime(double recaTime)
    {
        // Splits seconds into minutes and remainder; under a minute only the seconds are shown,
        // padded to two digits, e.g. 9 gives 09秒后.
        min = (int)(recaTime / 60);
        second = (int)(CDTime - 60 * min);
        if (CDTime >= 60)
        {
            return min + "分" + (second < 10 ? "0" + second : "" +second) + "秒后";
        }
        else
        {
            return (second < 10 ? "0" + second : "" +second) + "秒后";
        }
    }
    
    // Update is called once per frame
	void Update () 
    {
        // Once the countdown is zero or below, the same activation is applied again on every
        // frame.
        if (CDTime > 0)
        {
            
        }
        else
        {
            isCanBegin = true;
            xiuFuBtn.SetActive(false);
            goActive.SetActive(true);
            fixTime.gameObject.SetActive(false);
        }
	}

    private void CallBack(short cmd, NetState state, object obj)
    {
    }

    /// <summary>
    /// 扣钱OK事件
    /// </summary>
    private void ButtonOKLogic()
    {
    }

    public string getTime(int t)
    {
        // Takes milliseconds, e.g. 3725000 gives 1:2:5, with no zero padding.
        int hour = t / (60 * 60 * 1000);
        int fen = (t - hour * 60 * 60 * 1000) / (60 * 1000);
        int miao = (t - hour * 60 * 60 * 1000 - fen * 60 * 1000) / 1000;
        return hour.ToString() +
                    ":" + fen.ToString() +":"+ miao.ToString();
    }

    private string GetTime(int time)
    {
        // Same split from seconds: 3725 gives 1:2:5.
        int hour = time / 3600;
        int fen = (time - hour * 3600) / 60;
        int miao = (time - hour * 3600) % 60;
        return hour + ":" + fen + ":" + miao;
    }

    private string Turn10to60(int num)
    {
        if (num <= 9)
        {
            return "0" + num.ToString();
        }
        else
        {
            return num.ToString();
        }
    }

    public void setRanking10(int size, string[] name, string[] att)
    {
        // All rows are hidden first so rows beyond size stay hidden; size must not exceed
        // ranking10 or the lengths of name and att.
        for (int i = 0; i < ranking10.Length; i++)
        {
            ranking10[i].SetActive(false);
        }

        for (int i = 0; i < size; i++)
        {
            ranking10[i].SetActive(true);
            ranking10Name[i].GetComponent<UILabel>().text=name[i];
            ranking10Att[i].GetComponent<UILabel>().text=att[i];
        }
    }

    public void setMyRanking(string ranking)
    {
        myRanking.text = ranking;
    }

    public void setMyAtt(string att)
    {
        myAtt.text = att;
    }

    public void setBossCurHp(string hp)
    {
        bossCurHp.text = hp;
    }

    public void setOverTime(string time)
    {
        overTime.text = time;
    }

    public void serFixTime(string time)
    {
        fixTime.text = time;
    }

    public void goBossNet()
    {
       TheNet.CreateTheNet(CallBack).BeginBOSS(StaticInfo.Setting.Uid);
    }

    public void refresh()
    {
        
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static GuardLibertyCityUIManage Instance
    {
        get
        {
            // Searches the scene on every access and returns null when no instance exists.
            return FindObjectOfType(typeof(GuardLibertyCityUIManage)) as GuardLibertyCityUIManage;
        }
    }
}
