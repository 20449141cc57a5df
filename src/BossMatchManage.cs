/*
 * Drives the boss match screen: it shows each boss slot's state, the player's own rank row and
 * other players' rank rows. Start registers this object for socket messages, builds the top
 * message bar and asks the server for its time. When the time reply reaches Process, it is stored
 * in StaticInfo.ServerTime and only then is the boss list requested for the player's uid, because
 * the not-started countdown is measured against that stored time. The boss list reply fills the
 * bossInfoItem slots in order and then runs the guide check. OnDestroy removes the socket
 * registration.
 */
using System;
using UnityEngine;

public class BossMatchManage : MonoBehaviour,INetworkProcessor
{

    private GameObject TopMessageObj;
    public GameObject awardPanel;
    public GameObject rulePanel;
    public GameObject rankTopPanel;
    public UISprite diSpr;

    public UILabel myRank;
    public UILabel myName;
    public UILabel myHurt;

    public UIGrid otherPlayerFather;
    public UnityEngine.Object otherPlayerItem;

    public GameObject []bossInfoItem;
    public string beginTime;

    public GameObject tipsFather;

    public GameObject[] hideObj;

    public static int bossIndex;//进入当前boss战的下标 

    /// <summary>
    /// Always reports true and ignores assignments.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }

    //处理服务器发来的数据
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_GETGOTOBOSSINFO:
                 {
                    GotoBossInfoRequest getMsg = msg.ToObject<GotoBossInfoRequest>();  
                    getBossInfo_Net(getMsg);//收到消息
                    StaticInfo.playerguideManage.CheckGuide();
                 }
                break;
                case CMD.CMD_SERVERTIME:
                     {
                         NET_SERVERTIME getMsg = msg.ToObject<NET_SERVERTIME>();
                         StaticInfo.ServerTime = getMsg.localTime;
                         // Each time reply sends a fresh boss info request, so every ServerTime
                         // call also refreshes the boss list.
                         GoToBossInfo( StaticInfo.Setting.pn.uid);
                     }
                 return true;
        }
        return false;
    }

    //注销当前界面的socket监听
     void OnDestroy()
    {       
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

	// Use this for initialization
	void Start ()
    {

        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        
        // The top bar is cloned from the shared template and attached under the anchor named
        // TopAnchor4. Its controller component is added here.
        TopMessageObj = GameObject.Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.SetActive(true);
        TopMessageObj.name = "TopMessage";

        TopMessageObj.transform.parent = GameObject.Find("TopAnchor4").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();

        // TopMessageControl.camera is static, so whichever screen starts last decides which camera
        // the bar uses.
        TopMessageControl.camera =  GameObject.Find("BossMatchPrefabs(Clone)/Camera");
        // Starts the request chain that Process continues.
        ServerTime();
	}

    void Update()
    {

    }

    /// <summary>
    /// Updates the stored server time like Process does, but does not send the boss info request.
    /// </summary>
    public void updataServerTime(object data)
    {
        NET_SERVERTIME getMsg = (NET_SERVERTIME)data;
        StaticInfo.ServerTime = getMsg.localTime;
    }

    //收到boss挑战界面消息
    public void getBossInfo_Net(object data)
    {
        GotoBossInfoRequest getMsg =(GotoBossInfoRequest)data;
        if (getMsg.bossInfos.Count > bossInfoItem.Length)
        {
            return;
        }
        Debug.LogError(getMsg.bossInfos.Count);
        for (int i = 0; i < getMsg.bossInfos.Count; i++)
        {

            Debug.LogError("BOSS个数:"+getMsg.bossInfos.Count);
            // isOver is checked before isStart, so a boss flagged as both is shown as over (state
            // 2).
            if (getMsg.bossInfos[i].isOver)
            {
                bossInfoItem[i].GetComponent<BossInfoItem>().setBossInfo(2, "[ff1212]已结束[-]",getMsg.time,getMsg.bossInfos[i].joinCount);
                bossInfoItem[i].GetComponent<BossInfoItem>().topBtnObj.SetActive(true);
            }
            else if (getMsg.bossInfos[i].isStart)
            {
                // bossHP is scaled by 100 and truncated by the int cast below, so 0.257 becomes
                // 25.7 and is shown as "25%". Values of 30 or less show the boss icon.
                float a = getMsg.bossInfos[i].bossHP / 1f * 100;//血量保留百分之3位数 血量/各词血量*100

                bossInfoItem[i].GetComponent<BossInfoItem>().setBossInfo(1, "[4ed3ff]剩余血量:[-]" + "[ff1212]" + (int)a + "%[-]", getMsg.time, getMsg.bossInfos[i].joinCount);//0 未开始 1开启中 2结束

                if (a <= 30)
                {
                    bossInfoItem[i].GetComponent<BossInfoItem>().bossIcon.gameObject.SetActive(true);//打开boss头像


                    bossInfoItem[i].GetComponent<BossInfoItem>().curHp.transform.localPosition = new Vector3(21, 8.9f, 0);

                }
                else
                {
                    bossInfoItem[i].GetComponent<BossInfoItem>().bossIcon.gameObject.SetActive(false);//关闭boss头像
                    bossInfoItem[i].GetComponent<BossInfoItem>().curHp.transform.localPosition = new Vector3(21, 8.9f, 0);
                }
                bossInfoItem[i].GetComponent<BossInfoItem>().setBossHpAndDef(getMsg.bossInfos[i].currentHp, getMsg.bossInfos[i].limitHP, getMsg.bossInfos[i].defense, getMsg.bossInfos[i].bossLevel);
                bossInfoItem[i].GetComponent<BossInfoItem>().topBtnObj.SetActive(true);
            }
            else
            {
                // The countdown passed on is the boss start time, converted from UTC, minus the
                // stored server time. A start 90 s after server time gives 90 seconds.
                DateTime date1 = NetUtil.UtcToDateTime(getMsg.bossInfos[i].time);//当前传过来的时间
                bossInfoItem[i].GetComponent<BossInfoItem>().statrTime(0, (date1.Subtract(StaticInfo.ServerTime)).TotalSeconds, getMsg.time, getMsg.bossInfos[i].joinCount);
                // The top button is hidden only for bosses that have not started.
                bossInfoItem[i].GetComponent<BossInfoItem>().topBtnObj.SetActive(false);
            }
        }

        for (int j = 0; j < hideObj.Length; j++)
        {
            hideObj[j].SetActive(true);
        }
       
    }
    //下方玩家名次item
    public void createOtherPlayerHurtItem( string name, int rank, double hurt)
    {
        Debug.LogError( name);
        NetWorkTool.LoadPrefab("playerHrutItem", otherPlayerFather.gameObject, (JT, def) =>
        {
            
            JT.GetComponent<OtherPlayerItem>().myName.text = name;
            JT.GetComponent<OtherPlayerItem>().myHurt.text = hurt.ToString();
            JT.GetComponent<OtherPlayerItem>().myRank.text  = rank.ToString();
            JT.name = rank.ToString();
            otherPlayerFather.repositionNow=true;
        });
    }

    //设置自己名词
    public void setMyHurt(string name,int rank,double hurt)
    {
        if (rank == -1)
        {
            myRank.gameObject.SetActive(false);
            myName.gameObject.SetActive(false);
            myHurt.gameObject.SetActive(false);
            diSpr.gameObject.SetActive(false);
        }
        else
        {
            myRank.gameObject.SetActive(true);
            myName.gameObject.SetActive(true);
            myHurt.gameObject.SetActive(true);
            diSpr.gameObject.SetActive(true);
            myRank.text = rank.ToString();
            myName.text = name;
            myHurt.text = hurt.ToString();      
        }
    }

    //进入game boss
    public bool GoToBossInfo(string uid)
    {
        GotoBossInfoRequest info = new GotoBossInfoRequest();
        info.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETGOTOBOSSINFO, info);
        return true;
    }

    //请求服务器的时间
    public bool ServerTime()
    {
        NET_SERVERTIME tc = new NET_SERVERTIME();
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, tc);
        return true;
    }
}
