/*
 * Runs the girl selection and upgrade screen. Start builds the top bar and fills each list button
 * from StaticInfo.GirlData. GetGirls then copies owned-girl data onto the matching buttons and
 * selects the equipped one, or the button with index 0 when nothing is owned. CallBack handles
 * network replies: it refreshes buttons, stores next-level stats and starts the revive countdown
 * that ShowTime ticks each second. The selected button's BtnListEvent, reached as Instance.ble,
 * holds current and next stats, which setFiveAttribute draws and setIncrement compares. The
 * singleton sc and the static hour, min and second fields are shared state.
 */
using UnityEngine;
using SmoothMoves;
using System;

public class ScriptControl : MonoBehaviour {
	public GameObject[] meinvArray;
	public GameObject[] btnListArray;
	public MeinvShuomingInf meinvShuomingConfig;
	/// <summary>
	/// BtnListEvent of the currently selected girl. Nearly every method below reads its current
	/// stats, next-level stats, level and purchase flags through Instance.ble, so it must be set
	/// before those methods run.
	/// </summary>
	public BtnListEvent ble;
	public UIButton threeDayBuyBtn; //三天购买按钮
	public UIButton foreverBtn; //永久购买按钮
	public UIButton equipBtn; //装备按钮
	public UISprite equipBtnBg;
	public UISprite jiage10Spr;
	public UISprite jiage50Spr;
	public int curIndex;//当前一个选择的美女
	public GameObject girlFather; //美女挂在的父物体
	public UILabel equipLabel;
	public GameObject updataBtn; //强化按钮
	public UILabel allByuLabel; //spr上的永久
	public UILabel Diom;//showMoney
	public UILabel gold;//showGold
    public AudioSource[] asMeiNv;//美女语音的播放器组件
    private GameObject TopMessageObj;//显示金钱和钻石e

    public UILabel surplusTime;//剩余时间
    public UILabel curMeiNvLevel;
    public UILabel curMeiNvUpdateGold;
    public UISprite curMeiNvGoldSpr;
    public UILabel curMeiNvName;
    public UILabel curMeiNvHighLevel;
    public GameObject fiveAttribute;
    public GameObject curMeinvNameAndHighLevel;
    public GameObject curMeinvDepicts;
    public UISlider[] fiveAttributeLevel;
    public UILabel[] fiveAttributeValue;
    public GameObject buyTipObj;
    public UILabel buyTipsText;
    public UILabel buyTipsBtnPrice;
    public UISprite buyTipsBtnSpr;
    /// <summary>
    /// Awake stores the first instance here and never replaces it. Instance returns this value.
    /// </summary>
    public static ScriptControl sc { get; set; }
    public static ScriptControl Instance{
		get{
			return sc;
		}
	}
    public static bool isOnce = false;
    void Awake(){

        // The callback builds buyOkAnimator under father1 with scale 236 and the given offset,
        // puts it on layer 1 and hides it. buyOkAnimator stays null until the callback has run.
        UIPrefabManager.share.LoadEffect("E_UI2_11", delegate(object sender, EventArgs e)
        {
            buyOkAnimator = UITool.CreatGameObjectAssetBundle("E_UI2_11", father1, new Vector3(236, 236, 1), new Vector3(-33.40f, -9.14f, 0));
            NGUITools.SetLayer(buyOkAnimator, 1);
            buyOkAnimator.SetActive(false);
        });
		if(sc == null){
			sc = this;
		}
	}
    void OnDestroy()
    {
        // Releases the E_UI2_11 effect that Awake loaded, so each screen instance pairs one load
        // with one release.
        UIPrefabManager.share.DestoryPrefab("E_UI2_11", null);
    }
	// Use this for initialization
	void Start () {
        // Clones the shared top bar, parents it under TopAnchor2 with unit scale, and attaches a
        // TopMessageControl to its Script/TopMessageControl child. GameObject.Find and FindChild
        // return null when nothing matches, so a missing TopAnchor2 or child makes these lines
        // throw.
        TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
		TopMessageObj.SetActive(true);
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("TopAnchor2").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
		// Sets a static camera reference on TopMessageControl. Every TopMessageControl therefore
		// shares it, not just the one created above.
		TopMessageControl.camera = GameObject.Find("GrilPrefabs(Clone)/Camera");
		//初始化加载按钮上的人物头像
		for(int i=0; i<btnListArray.Length; i++)
		{
			// Matches each button to its GirlData row by comparing the button's girlID with the
			// row's ID, then copies the name and hot icon.
			for(int j=0; j<StaticInfo.GirlData.Length; j++)
			{
				if(btnListArray[i].GetComponent<BtnListEvent>().girlID==StaticInfo.GirlData[j].ID)
				{
					btnListArray[i].GetComponent<BtnListEvent>().name.text = StaticInfo.GirlData[j].GirlName;
					btnListArray[i].GetComponent<BtnListEvent>().setHotIcon(StaticInfo.GirlData[j].kind);
					// The price comes from whichever currency is non-zero. With Gold 0 and Money
					// 30, price becomes 30. With Money 0 and Gold 500, price becomes 500. If both
					// are zero the second check also runs and price is 0. If neither is zero,
					// price keeps its inspector value.
					if(StaticInfo.GirlData[j].Gold == 0 ){
					   btnListArray[i].GetComponent<BtnListEvent>().price = StaticInfo.GirlData[j].Money;
					}
					
					if(StaticInfo.GirlData[j].Money == 0 ){
					   btnListArray[i].GetComponent<BtnListEvent>().price = StaticInfo.GirlData[j].Gold;
					}
					
				}
				
			}
			
		}
		
		// Runs after the names and prices are set, so the selection made by GetGirls shows a fully
		// filled button. The guide check comes last.
		GetGirls();
        if (StaticInfo.playerguideManage != null)
        {
            StaticInfo.playerguideManage.CheckGuide();
        }
	}
	public void GetGirls()
	{
		//拿到服务器数据的时候
		if(StaticInfo.newGirlData.Count>0)
		{		
			for(int a=0;a<btnListArray.Length;a++)
			{
                for (int b = 0; b < StaticInfo.newGirlData.Count; b++)
                {
                    // newGirlData rows match buttons on ID. The row's GIRLID is stored in the
                    // button's ID, and that value is later sent in the enhance-info request.
                    if (btnListArray[a].GetComponent<BtnListEvent>().girlID.Equals(StaticInfo.newGirlData[b].ID))
                    {
                        btnListArray[a].GetComponent<BtnListEvent>().ID = StaticInfo.newGirlData[b].GIRLID;
                        btnListArray[a].GetComponent<BtnListEvent>().isEquip = StaticInfo.newGirlData[b].isEquip;
                        btnListArray[a].GetComponent<BtnListEvent>().isForeverBuy = true;
                        btnListArray[a].GetComponent<BtnListEvent>().level.text = StaticInfo.newGirlData[b].level.ToString();
                        btnListArray[a].GetComponent<BtnListEvent>().curLevel = StaticInfo.newGirlData[b].level;
                        // Upgrade cost for the current level comes from GirlStrengthData[level -
                        // 1]. The first two characters of cost[0] are dropped and the rest is
                        // parsed as an integer. Level must be at least 1, or the index is -1 and
                        // this throws.
                        btnListArray[a].GetComponent<BtnListEvent>().curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[StaticInfo.newGirlData[b].level - 1].cost[0].Substring(2));
                        btnListArray[a].GetComponent<BtnListEvent>().bloodAdd = StaticInfo.newGirlData[b].bloodAdd;
                        btnListArray[a].GetComponent<BtnListEvent>().n2Add = StaticInfo.newGirlData[b].n2Add;
                        btnListArray[a].GetComponent<BtnListEvent>().invincibleTime = StaticInfo.newGirlData[b].invincibleTime;
                        btnListArray[a].GetComponent<BtnListEvent>().ghostTime = StaticInfo.newGirlData[b].ghostTime;
                        btnListArray[a].GetComponent<BtnListEvent>().roadBarTime = StaticInfo.newGirlData[b].roadBarTime;




                        // Only the equipped girl is selected, scrolled into view and used to fill
                        // the upgrade panel and StaticInfo.girlUpdateProperty. If several rows are
                        // flagged as equipped, the last one processed wins.
                        if (btnListArray[a].GetComponent<BtnListEvent>().isEquip)
                        {
                            btnListArray[a].GetComponent<BtnListEvent>().isSelect = true;
                            btnListArray[a].GetComponent<BtnListEvent>().clickBtnList();
                            girlListMoveLogic(btnListArray[a].GetComponent<BtnListEvent>().index);

                            // Fills the next-level stats from the local strength table and
                            // recolours the labels. It does not wait for a server reply.
                            setGirlStrengthNextVlaue(btnListArray[a].GetComponent<BtnListEvent>().curLevel);
                            Instance.curMeiNvUpdateGold.text = btnListArray[a].GetComponent<BtnListEvent>().curUpdataGold.ToString();
                            StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(StaticInfo.newGirlData[b].bloodAdd, StaticInfo.newGirlData[b].n2Add, StaticInfo.newGirlData[b].invincibleTime, StaticInfo.newGirlData[b].ghostTime, StaticInfo.newGirlData[b].roadBarTime);
                        }
                    }


                }
				// Hides the use icon on every button, including buttons that have no matching row.
				// The line after the loop then shows only the icon of the button at ble's index.
				Instance.btnListArray [a].GetComponent<BtnListEvent> ().useIcon.gameObject.SetActive (false);
			}
			Instance.btnListArray [Instance.ble.index].GetComponent<BtnListEvent> ().useIcon.gameObject.SetActive (true);
		}
		else//默认选第一个女孩
		{
			// When nothing is owned, the button whose index is 0 is clicked, whatever its position
			// in btnListArray.
			for(int a=0;a<btnListArray.Length;a++)
			{
				if(btnListArray[a].GetComponent<BtnListEvent>().index==0)
				{
					btnListArray[a].GetComponent<BtnListEvent>().clickBtnList();
				}
			}
		}
        // Draws the stats of whichever button ended up selected. This runs on both branches.
        setFiveAttribute();
        setDepictsLabel(0);
    }
    /// <summary>
    /// Scrolls the list so the chosen entry is visible. Indexes 0 to 4 use y 148. Each index past 4
    /// adds 79, so index 6 gives 148 + 2 × 79 = 306.
    /// </summary>
    public void girlListMoveLogic(int index)
    {
        if (index>=5)
        {
            GridList.GetComponent<TweenPosition>().to = new Vector3(8.000053f, 148f+(index-4)*79f ,0);
            GridList.GetComponent<TweenPosition>().PlayForward();
        }
        else
        {
            GridList.GetComponent<TweenPosition>().to = new Vector3(8.000053f, 148, 0);
            GridList.GetComponent<TweenPosition>().PlayForward();
        }
    }
    /// <summary>
    /// Called once a second by InvokeRepeating. It shows the remaining time and then decrements it,
    /// so the label reads 0 on the last tick and the repeat is cancelled once CDTime drops below
    /// zero.
    /// </summary>
    public void ShowTime()
    {
        surplusTime.text = ComputationTime(CDTime);
        CDTime--;
        if (CDTime < 0)
        {
            CancelInvoke("ShowTime");
        }
    }
    /// <summary>
    /// Splits seconds into hours, minutes and seconds, and pads seconds to two digits. With CDTime
    /// 3725 this gives hour 1, min 2, second 5 and returns "1时2分05秒". With 125 it returns "2分05秒",
    /// and with 7 it returns "07秒". The branch and the seconds read the CDTime field.
    /// </summary>
    public string ComputationTime(double recaTime)
    {
        hour = (int)(recaTime) / (3600);
        min = (int)((recaTime - hour * 3600) / 60);
        second = (int)(CDTime - 60 * min - (hour * 3600));
        if (CDTime >= 3600)
        {
            return hour + "时" + min + "分" + (second < 10 ? ("0" + second + "秒") : "" + second + "秒");
        }
        else if (CDTime >= 60 && CDTime < 3600)
        {
            return +min + "分" + (second < 10 ? ("0" + second + "秒") : "" + second + "秒"); 
        }
        else 
        {
            return (second < 10 ? ("0" + second + "秒") : "" + second + "秒");
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Static scratch values written by ComputationTime. Every instance shares them.
    /// </summary>
    static int min = 0;
    static int second = 0;
    static int hour = 0;
    /// <summary>
    /// Seconds left in the revive countdown. CallBack sets it and ShowTime counts it down.
    /// </summary>
    private double CDTime;
    /// <summary>
    /// Network callback for this screen. Only NetState.ConnectionSuccess replies are handled; other states
    /// are ignored.
    /// </summary>
    void CallBack(short cmd, NetState state, object obj)
    {
        // Every reply type is decoded by a direct cast, so obj must match the command or the cast
        // throws.
        if (state == NetState.ConnectionSuccess)//网络请求成功
        {
            switch (cmd)
            {
                case CMD.CMD_SERVERTIME:
                    NET_SERVERTIME servertime = (NET_SERVERTIME)obj;
                    // Stores server time for the revive-time comparison below.
                    StaticInfo.ServerTime = servertime.localTime;
                    break;
                case CMD.CMD_GETGIRLS:
                    UserGirlResponse girlInfo = (UserGirlResponse)obj;
                    // A null girl list is treated like "nothing owned" and selects the button with
                    // index 0. The result code is only checked when the list is present.
                    if (girlInfo.girList != null)
                    {
                        if (girlInfo.result.result == 0)
                        {
                            for (int i = 0; i < btnListArray.Length; i++)
                            {
                                for (int j = 0; j < girlInfo.girList.Count; j++)
                                {
                                    if (btnListArray[i].GetComponent<BtnListEvent>().girlID.Equals(girlInfo.girList[j].ID))
                                    {
                                        Debug.LogError(girlInfo.girList[j].ID);
                                        
                                        btnListArray[i].GetComponent<BtnListEvent>().ID = girlInfo.girList[j].GIRLID;
                                        btnListArray[i].GetComponent<BtnListEvent>().isEquip = girlInfo.girList[j].isEquip;
                                        btnListArray[i].GetComponent<BtnListEvent>().isForeverBuy = true;
                                        // Unlike GetGirls, the level label here shows current and
                                        // maximum, for example "12/50".
                                        btnListArray[i].GetComponent<BtnListEvent>().level.text = girlInfo.girList[j].level.ToString() + "/" + btnListArray[i].GetComponent<BtnListEvent>().highLevel.ToString();
                                        btnListArray[i].GetComponent<BtnListEvent>().curLevel=girlInfo.girList[j].level;
                                        btnListArray[i].GetComponent<BtnListEvent>().curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[girlInfo.girList[j].level-1].cost[0].Substring(2));
                                        btnListArray[i].GetComponent<BtnListEvent>().bloodAdd = girlInfo.girList[j].bloodAdd;
                                        btnListArray[i].GetComponent<BtnListEvent>().n2Add = girlInfo.girList[j].n2Add;
                                        btnListArray[i].GetComponent<BtnListEvent>().invincibleTime = girlInfo.girList[j].invincibleTime;
                                        btnListArray[i].GetComponent<BtnListEvent>().ghostTime = girlInfo.girList[j].ghostTime;
                                        btnListArray[i].GetComponent<BtnListEvent>().roadBarTime = girlInfo.girList[j].roadBarTime;
                                        Debug.Log("--------------------------------------" + i);
                                        if (btnListArray[i].GetComponent<BtnListEvent>().isEquip)
                                        {
                                            btnListArray[i].GetComponent<BtnListEvent>().clickBtnList();
                                            // Asks the server for the equipped girl's next-level
                                            // stats, sending its GIRLID with a count of 1. The
                                            // reply comes back to this CallBack as
                                            // CMD_GETGIRLENHANCEINFO.
                                            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).GetGirlEnhanceInfo(StaticInfo.Setting.Uid, new string[] { btnListArray[i].GetComponent<BtnListEvent>().ID }, new int[] { 1 });
                                            Debug.Log("--------------------------------------" + i);
                                            Instance.curMeiNvLevel.text = btnListArray[i].GetComponent<BtnListEvent>().level.text;
                                            Instance.curMeiNvUpdateGold.text = btnListArray[i].GetComponent<BtnListEvent>().curUpdataGold.ToString();
                                            StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(girlInfo.girList[j].bloodAdd, girlInfo.girList[j].n2Add, girlInfo.girList[j].invincibleTime, girlInfo.girList[j].ghostTime, girlInfo.girList[j].roadBarTime);
                                            
                                        }
                                        
                                    }
                                }
                            }
                            setFiveAttribute();
                        }
                        else
                        {
                            // A non-zero result code is passed to CommonConfirm, which shows it
                            // under tipsFather. The buttons are left unchanged.
                            CommonConfirm.ShowWindow(girlInfo.result.result,tipsFather);
                        }
                    }
                    else//默认选第一个女孩
                    {
                        for (int i = 0; i < btnListArray.Length; i++)
                        {
                            if (btnListArray[i].GetComponent<BtnListEvent>().index == 0)
                            {
                                btnListArray[i].GetComponent<BtnListEvent>().clickBtnList();
                            }
                        }
                    }
                    setDepictsLabel(0);
                    break;
                case CMD.CMD_GETGIRLENHANCEINFO:
                    StrengthGirlInfo strengthGirl = obj as StrengthGirlInfo;
                    strengthGirl = (StrengthGirlInfo)obj;
                    if (strengthGirl.result.result == 0)
                    {
                        // Server-supplied next-level stats replace any values taken earlier from
                        // the local table. setIncrement then recolours the labels against the
                        // current stats.
                        Instance.ble.nextbloodAdd = strengthGirl.bloodAdd;
                        Instance.ble.nextn2Add = strengthGirl.n2Add;
                        Instance.ble.nextinvincibleTime = strengthGirl.invincibleTime;
                        Instance.ble.nextghostTime = strengthGirl.ghostTime;
                        Instance.ble.nextroadBarTime = strengthGirl.roadBarTime;
                        setIncrement();
                    }
                    else
                    {
                        CommonConfirm.ShowWindow(strengthGirl.result.result, tipsFather);
                    }
                    break;
                case CMD.CMD_GETGIRLREVIVETIME:
                    HResult resCDT = (HResult)obj;
                    if (resCDT.result == 0)
                    {
                        // The reply text holds an integer UTC time, converted to the moment the
                        // cooldown ends.
                        DateTime endTime = NetUtil.UtcToDateTime(long.Parse(resCDT.text));
                        int isOK = DateTime.Compare(StaticInfo.ServerTime, endTime);

                        // When server time has reached or passed the end time, there is nothing to
                        // count down and the label is hidden.
                        if (isOK >= 0)
                        {
                            surplusTime.gameObject.SetActive(false);
                        }
                        else
                        {                                
                            surplusTime.gameObject.SetActive(true);
                            CDTime = (endTime.Subtract(StaticInfo.ServerTime)).TotalSeconds;
                            // Cancelling before InvokeRepeating keeps a single timer running.
                            // Without it, a second reply would make the countdown drop two seconds
                            // per second.
                            CancelInvoke("ShowTime");
                            InvokeRepeating("ShowTime", 0, 1);
                        }
                    }
                    switch (Instance.ble.index)
                    {
                        case 0:
                            Instance.getDepictsFormNet(3);
                            break;
                        case 1:
                            Instance.getDepictsFormNet(1);
                            break;
                        case 2:
                            Instance.getDepictsFormNet(2);
                            break;
                    }
                    break;
                case CMD.CMD_GETGIRLMSG:
                    GirlResponse value = (GirlResponse)obj;
                    setDepictsLabel(value.value);
                    break;
            }
        }
    }


    /// <summary>
    /// Reads next-level stats from the local table. GirlStrengthData[level] is the row after the
    /// current level's, because cost uses level - 1. Levels of 100 and above are clamped to index
    /// 99, so level 100 reads row 99.
    /// </summary>
    public void setGirlStrengthNextVlaue(int level)
    {
        if(level>=100){
            level = 99;
        }
        Instance.ble.nextbloodAdd = StaticInfo.GirlStrengthData[level].bloodAdd;
        Instance.ble.nextn2Add = StaticInfo.GirlStrengthData[level].n2Add;
        Instance.ble.nextinvincibleTime = StaticInfo.GirlStrengthData[level].invincibleTime;
        Instance.ble.nextghostTime = StaticInfo.GirlStrengthData[level].ghostTime;
        Instance.ble.nextroadBarTime = StaticInfo.GirlStrengthData[level].roadBarTime;
        setIncrement();
    }
	//获取当前美女的CD时间
    public void getPerCD()
    {
        // Requests the revive time of the first girl whose index equals the selected button's
        // index. The reply is handled under CMD_GETGIRLREVIVETIME. No request is sent if nothing
        // matches.
        for (int i = 0; i < StaticInfo.Setting.girlList.Count; i++)
        {
            if (((GirlInfo)StaticInfo.Setting.girlList[i]).index == Instance.ble.index)
            {
                TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).GetGirlReviveTime(StaticInfo.Setting.Uid, ((GirlInfo)StaticInfo.Setting.girlList[i]).ID);
                return;
            }
        }
    }
    public void setDepictsLabel(int str)
    {
    }
    public UILabel depictsLabel;
    //美女强化等级和金币
    public void setUpdataGoldInfo(string level,int gold)
    {
        // Writes onto the selected button's level label and the screen's upgrade-gold label.
        Instance.ble.level.text = level;
        Instance.curMeiNvUpdateGold.text = gold.ToString();
    }
    //美女名字与强化最高级  
    public void setCurMeiNvNameAndHighLevel(string name, int level)
    {
        curMeiNvName.text = name;
        curMeiNvHighLevel.text=string.Empty;
        // Produces text like "最高30级" for a maximum level of 30.
        curMeiNvHighLevel.text= "最高" + level.ToString() + "级";
    }
    //五种技能
	public void setFiveAttribute()
	{
        // Does nothing until a button has been selected.
        if (Instance.ble== null)
        {
            return;
        }
        // Fill level is 0.018 plus the stat over its scale. bloodAdd 0.25 gives 0.018 + 0.5 =
        // 0.518. invincibleTime 2 gives 0.018 + 2 / 4.95 ≈ 0.422. UISlider clamps values above 1.
        fiveAttributeLevel[0].GetComponent<UISlider>().value = 0.018f+Instance.ble.bloodAdd / 0.50f+0;//生命
        fiveAttributeLevel[1].GetComponent<UISlider>().value = 0.018f + Instance.ble.n2Add / 0.50f + 0;//N2
        fiveAttributeLevel[2].GetComponent<UISlider>().value = 0.018f+Instance.ble.invincibleTime / 4.95f;//无敌
        fiveAttributeLevel[3].GetComponent<UISlider>().value = 0.018f+Instance.ble.ghostTime / 4.95f;//遗留幽魂时间
        fiveAttributeLevel[4].GetComponent<UISlider>().value = 0.018f+Instance.ble.roadBarTime / 5.1f;//路障时间
        Debug.Log("--------------------+" + Instance.ble.bloodAdd.ToString() + "%" + Instance.ble.n2Add.ToString() + "%" + Instance.ble.invincibleTime.ToString() + "%" + Instance.ble.ghostTime.ToString() + "%" + Instance.ble.roadBarTime.ToString() + "%");
        // The two fractional stats display as percentages, so 0.25 becomes "25%". The three time
        // stats display as seconds, for example "2s".
        fiveAttributeValue[0].GetComponent<UILabel>().text = (Instance.ble.bloodAdd * 100).ToString()+"%";
        fiveAttributeValue[1].GetComponent<UILabel>().text = (Instance.ble.n2Add * 100).ToString() + "%";
        fiveAttributeValue[2].GetComponent<UILabel>().text = Instance.ble.invincibleTime.ToString() + "s";
        fiveAttributeValue[3].GetComponent<UILabel>().text = Instance.ble.ghostTime.ToString() + "s";
        fiveAttributeValue[4].GetComponent<UILabel>().text = Instance.ble.roadBarTime.ToString() + "s";

        // At or above the maximum level, the upgrade button is swapped for the max sprite.
        if (Instance.ble.curLevel >= Instance.ble.highLevel) {
            updataBtn.SetActive(false);
            maxSpr.gameObject.SetActive(true);
        }
        else{
            maxSpr.gameObject.SetActive(false);
            updataBtn.SetActive(true);
        }
	}
    public UISprite maxSpr;
    //强化后的提升
    public UILabel[] increment;
    public void setIncrement()
    {
        // Two values count as equal when their absolute difference rounds to "0.00". A difference
        // of 0.004 stays white, while 0.006 rounds to "0.01" and turns the label pale yellow. The
        // same test is repeated for all five stats.
        if (Math.Abs(Instance.ble.nextbloodAdd - Instance.ble.bloodAdd).ToString("#0.00").Equals("0.00"))
        {
            fiveAttributeValue[0].GetComponent<UILabel>().color = new Color(1f,1f,1f);
        }
        else
        {
            fiveAttributeValue[0].GetComponent<UILabel>().color = new Color(0.99f, 1f, 0.71f);
        }
        if(Math.Abs(Instance.ble.nextn2Add - Instance.ble.n2Add).ToString("#0.00").Equals("0.00"))
        {
            fiveAttributeValue[1].GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            fiveAttributeValue[1].GetComponent<UILabel>().color = new Color(0.99f, 1f, 0.71f);
        }
        if (Math.Abs(Instance.ble.nextinvincibleTime - Instance.ble.invincibleTime).ToString("#0.00").Equals("0.00"))
        {
            fiveAttributeValue[2].GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            fiveAttributeValue[2].GetComponent<UILabel>().color = new Color(0.99f, 1f, 0.71f);
        }
        if (Math.Abs(Instance.ble.nextghostTime - Instance.ble.ghostTime).ToString("#0.00").Equals("0.00"))
        {
            fiveAttributeValue[3].GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            fiveAttributeValue[3].GetComponent<UILabel>().color = new Color(0.99f, 1f, 0.71f);
        }
        if (Math.Abs(Instance.ble.nextroadBarTime - Instance.ble.roadBarTime).ToString("#0.00").Equals("0.00"))
        {
            fiveAttributeValue[4].GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            fiveAttributeValue[4].GetComponent<UILabel>().color = new Color(0.99f, 1f, 0.71f);
        }
        // At maximum level every increment label is hidden. Otherwise each label is shown only
        // when its stat changes.
        if (Instance.ble.curLevel >= Instance.ble.highLevel)
        {
            for (int i = 0; i < increment.Length; i++)
            {
                increment[i].gameObject.SetActive(false);
            }
        }
        else
        {

            for (int i = 0; i < increment.Length; i++)
            {
                increment[i].gameObject.SetActive(true);
            }
            if (Math.Abs(Instance.ble.nextbloodAdd - Instance.ble.bloodAdd).ToString("#0.00").Equals("0.00"))
            {
                increment[0].gameObject.SetActive(false);
            }
            else
            {
                increment[0].gameObject.SetActive(true);
                // NGUI colour tags draw a white arrow and then the gain in green. A change from
                // 0.25 to 0.30 shows "5.0%". The time stats below use two decimals and "s", for
                // example "0.50s".
                increment[0].text = "[ffffff]→[-] [01FE06]" + Math.Abs((Instance.ble.nextbloodAdd - Instance.ble.bloodAdd) * 100f).ToString("#0.0") + "%" + "[-]";
            }
            if (Math.Abs(Instance.ble.nextn2Add - Instance.ble.n2Add).ToString("#0.00").Equals("0.00"))
            {
                increment[1].gameObject.SetActive(false);
            }
            else
            {
                increment[1].gameObject.SetActive(true);
                increment[1].text = "[ffffff]→[-] [01FE06]" + Math.Abs((Instance.ble.nextn2Add - Instance.ble.n2Add) * 100f).ToString("#0.0") + "%" + "[-]";
            }
            if (Math.Abs(Instance.ble.nextinvincibleTime - Instance.ble.invincibleTime).ToString("#0.00").Equals("0.00"))
            {
                increment[2].gameObject.SetActive(false);
            }
            else
            {
                increment[2].gameObject.SetActive(true);
                increment[2].text = "[ffffff]→[-] [01FE06]" + Math.Abs(Instance.ble.nextinvincibleTime - Instance.ble.invincibleTime).ToString("#0.00") + "s" + "[-]";
            }
            if (Math.Abs(Instance.ble.nextghostTime - Instance.ble.ghostTime).ToString("#0.00").Equals("0.00"))
            {
                increment[3].gameObject.SetActive(false);
            }
            else
            {
                increment[3].gameObject.SetActive(true);
                increment[3].text = "[ffffff]→[-] [01FE06]" + Math.Abs(Instance.ble.nextghostTime - Instance.ble.ghostTime).ToString("#0.00") + "s" + "[-]";
            }
            if (Math.Abs(Instance.ble.nextroadBarTime - Instance.ble.roadBarTime).ToString("#0.00").Equals("0.00"))
            {
                increment[4].gameObject.SetActive(false);
            }
            else
            {
                increment[4].gameObject.SetActive(true);
                increment[4].text = "[ffffff]→[-] [01FE06]" + Math.Abs(Instance.ble.nextroadBarTime - Instance.ble.roadBarTime).ToString("#0.00") + "s" + "[-]";
            }
        }
    }
    public UISprite xian;
    public GameObject tipsFather;
    public GameObject listPanel;
    public void getDepictsFormNet(int type)
    {
    }
	
    
    
    public void changeBtnState(){//根据是否购买了美女来改变按钮的状体
		// The equip button shows only for a bought girl. The two price checks together show
		// jiage50Spr whenever isForeverBuy is false; this method never hides it.
		if(Instance.ble!=null)
		{
			if(!Instance.ble.isBuy)//未美女购买了
			{
				equipBtn.gameObject.SetActive(false);
			}
			else
			{
				equipBtn.gameObject.SetActive(true);
			}
			
			if(Instance.ble.isBuy&&!Instance.ble.isForeverBuy){
				jiage50Spr.gameObject.SetActive(true);
			}
			
			if(!Instance.ble.isBuy&&!Instance.ble.isForeverBuy){
				
				jiage50Spr.gameObject.SetActive(true);
			}
		}
	}

    public UISprite lockIcon;
    

	//美女购买点击
    public void foreverBuy()
    {
        // Instance.ble must be set before this runs. An owned girl gets the equip button, the
        // upgrade or max sprite, the five stat bars and the description moved to (11, 136). An
        // unowned girl gets the buy button, the name and maximum-level panel, and the description
        // at (-4, 70.15).
        if (Instance.ble.isForeverBuy)
        {
            equipBtn.gameObject.SetActive(true);
            foreverBtn.gameObject.SetActive(false);
            if (Instance.ble.curLevel >= Instance.ble.highLevel)
            {
                updataBtn.SetActive(false);
                maxSpr.gameObject.SetActive(true);
            }
            else
            {
                maxSpr.gameObject.SetActive(false);
                updataBtn.SetActive(true);
            }
            fiveAttribute.SetActive(true);
            curMeinvDepicts.transform.localPosition = new Vector3(11, 136, 0);
            curMeinvNameAndHighLevel.SetActive(false);
            fiveAttribute.SetActive(true);
        }
        else
        {
            maxSpr.gameObject.SetActive(false);
            updataBtn.SetActive(false);
            foreverBtn.gameObject.SetActive(true);
            equipBtn.gameObject.SetActive(false);
            fiveAttribute.SetActive(false);
            curMeinvDepicts.transform.localPosition = new Vector3(-4, 70.15f, 0);
            curMeinvNameAndHighLevel.SetActive(true);
            fiveAttribute.SetActive(false);
        }


        // Hides the price sprite for a girl owned forever. It shows only when the girl is neither
        // owned forever nor bought.
        if (Instance.ble.isForeverBuy)
        {
            jiage50Spr.gameObject.SetActive(false);
        }


        if (!Instance.ble.isForeverBuy && !Instance.ble.isBuy)
        {
            jiage50Spr.gameObject.SetActive(true);
            
        }
        
    }
    //装备美女，类似穿衣服
    public void equipMeinv()
    {
    }
    public GameObject father1;
    public GameObject buyOkAnimator;
    public GameObject GridList;
}
