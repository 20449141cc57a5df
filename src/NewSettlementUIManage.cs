/*
 * Sets up the race settlement screen: win or lose titles and panels, lose hints and guidance
 * buttons, star labels and reward items loaded from a prefab. EndGame uploads score and gold
 * behind a wait indicator, and on success requests the race ranking and stores it in
 * StaticInfo.RaceRank. Network replies and failures both arrive in CallBack. Failures close the
 * wait indicator and offer a retry that resends the saved score and gold. While isAnimation is
 * true, FixedUpdate keeps the continue button shown and the break button hidden.
 */
using UnityEngine;
using static ANetworkData;

public class NewSettlementUIManage : MonoBehaviour
{
    public UILabel passPerformance;
    public UILabel passPerAdd;

    public GameObject perfectPerformanceParent;
    public UILabel perfectPerformance;

    public UITable awardFather;
    public UILabel goldAward;
    public GameObject goldAwardObj;
    public UILabel daimdAward;
    public GameObject daimdAwardObj;

    public UILabel staminaAward;
    public GameObject staminaAwardObj;
    public UILabel cardAward;
    public GameObject cardAwardObj;
    public UILabel advanceAward;
    public GameObject advanceAwardObj;
    public UILabel strengthenAward;
    public GameObject strengthenAwardObj;

    public UISprite starSp1;
    public UISprite starSp2;
    public UISprite starSp3;
    public UILabel starLabel1;
    public UILabel starLabel2;
    public UILabel starLabel3;

    public GameObject winTitle;
    public GameObject newLoseTitle;
    public GameObject passPerformanceObj;
    public GameObject loseObj;
    public UILabel passMission;

    public GameObject passLosePanel;
    public GameObject passWinPanel;
    public GameObject passSharePanel;

    public SettlementMissionShow missionShow;

    /// <summary>
    /// Step of the FixedUpdate switch: 0 moves to 1 on the first fixed step, and from then on 1
    /// reapplies the button state every fixed step.
    /// </summary>
    private int state;

    private int state2;
    private float state2Time;

    public GameObject GoonBtnObj;
    public GameObject BreakBtnObj;
    public GameObject[] praAnim;

    public GameObject tongGuanMission;

    public GameObject losePanel;
    public GameObject winPanel;

    public UILabel text1;
    public UILabel text2;
    public UILabel text3;

    public UITable loseTextTable;
    public UILabel titleText;


    public GameObject newLoseBtn;
    public GameObject loseBtn;
    public GameObject missPos;

    public GameObject buyWeaponBtnObj;
    public GameObject buyCarBtnObj;

    public GameObject winMoveObj;
    public GameObject winNoMovePos;

    public CareerMission.MissionType missionType;

    private int passPerformanceNum;
    public Object passAward;
    public bool isWin = false;
    /// <summary>
    /// Kept so a retry from the failure dialog can resend the same values.
    /// </summary>
    private int score;
    private int gold;

    /// <summary>
    /// 失败引导按钮显示,以及提示语
    /// </summary>
    /// <param name="type"></param>
    public void loseSettlemntBtnKind(int type)
    {
        // Types 6 to 10, 16, 17 and 23 point the player to weapon strengthening; any other type
        // points to car tuning.
        if (type == 6 || type == 7 || type == 8 || type == 9 || type == 10 || type == 16 || type == 17 || type == 23)
        {//要去强化
            buyWeaponBtnObj.SetActive(true);
            buyCarBtnObj.SetActive(false);
            titleText.text = "失败了不要紧，快去强化武器提高战力吧！";
        }
        else
        {//要去改装
            buyWeaponBtnObj.SetActive(false);
            buyCarBtnObj.SetActive(true);
            titleText.text = "失败了不要紧，快去改装赛车提高战力吧！";
        }
    }

	// Use this for initialization
	void Start ()
	{
        
    }
    /// <summary>
    /// Gates the FixedUpdate button logic; it starts true.
    /// </summary>
    bool isAnimation = true;
    void FixedUpdate()
    {
        if (isAnimation)
        {
            switch (state)
            {
                case 0: state = 1; break;
                case 1:
                    {
                        // Runs on every fixed step in state 1, so hiding GoonBtnObj elsewhere is
                        // undone on the next step.
                        GoonBtnObj.SetActive(true); BreakBtnObj.SetActive(false); break;
                    }
                case 2: break;
            }
        }

    }
	// Update is called once per frame
	void Update () {
	    
    }

    /// <summary>
    /// Sets the same button state that FixedUpdate applies in state 1.
    /// </summary>
    public void setStopAnim()
    {
        GoonBtnObj.SetActive(true);
        BreakBtnObj.SetActive(false);
	}

    /// <summary>
    /// 设置通关评级
    /// </summary>
    /// <param name="pass"></param>
    public void setPassPerformance(string pass)
    {
    }
    /// <summary>
    /// 设置通关额外加成
    /// </summary>
    /// <param name="passAdd"></param>
    public void setpassPerAdd(string passAdd)
    {
        passPerAdd.text = passAdd;
    }

    public void SetPerfectPerformanceParent(bool b)
    {
    }
    /// <summary>
    /// 完美通关评星
    /// </summary>
    /// <param name="time"></param>
    /// <param name="passAdd"></param>
    public void setPerfectPerformance(string time, string passAdd)
    {
        // Time and bonus are joined with no separator.
        perfectPerformance.text = time + passAdd;
    }
    /// <summary>
    /// RewardType and RewardCount are read as parallel arrays, and the loop index reaches the
    /// prefab callback as array[0]. Gold and diamond rewards show only the count, while others show
    /// the name, e.g. count 3 of a prop named X reads "X *3". The table is repositioned when the
    /// callback for the last index runs.
    /// </summary>
    public void setPassAward(ExcessiveRewardProp excessiveRewardProp)
    {
        ExcessiveRewardProp erp = excessiveRewardProp;
        
        for (int i = 0; i < erp.RewardType.Length; i++)
        {   
            
            NetWorkTool.LoadPrefab("passAward", awardFather.gameObject,
                (go, array) =>
                    {                        
                        ModelPropType mpt = StaticInfo.ModelPropType[erp.RewardType[(int) array[0]]];
                        int num = erp.RewardCount[(int) array[0]];
                        AwardItem ai = go.GetComponent<AwardItem>();
                        string number = string.Empty;
                        if(mpt.PropName.Equals("金币")||mpt.PropName.Equals("钻石"))
                        {                            
                        }
                        else
                        {
                            number = mpt.PropName + " *";
                        }
                        
                        
                            ai.SetInfo(mpt.BigType, mpt.PropIConName, number + num);
                        
                        //如果是最后一个，则更新节点
                        if ((int) array[0] == (erp.RewardType.Length - 1))
                        {
                            awardFather.repositionNow = true;
                        }
                    
                    }, 
                i);
        }
    }

    public void setStar(string label1, string label2, string label3, string sp1, string sp2, string sp3)
    {
        starLabel1.text = label1;
        starLabel2.text = label2;
        starLabel3.text = label3;
 
    }
    public void setPassMission(string str)
    {
        passMission.text = str;
    }

    /// <summary>
    /// Stores isWin, plays the win or lose sound and shows one object from each title, panel and
    /// performance pair.
    /// </summary>
    public void setWinOrLose(bool isWin,bool isNewMode = false)
    {
        this.isWin = isWin;
        if (isWin)
        {
            StaticInfo.GamingMusicSource.PlayMusic("Win_Sound");
            winTitle.SetActive(true);
            newLoseTitle.SetActive(false);
            passPerformanceObj.SetActive(true);
            loseObj.SetActive(false);
            passPerAdd.gameObject.SetActive(true);
            passWinPanel.SetActive(true);
            passLosePanel.SetActive(false);
            losePanel.SetActive(false);
            winPanel.SetActive(true);
        }
        else
        {
            StaticInfo.GamingMusicSource.PlayMusic("Lose_Sound");
            winTitle.SetActive(false);
            newLoseTitle.SetActive(true);
            passPerformanceObj.SetActive(false);
            loseObj.SetActive(true);
            passPerAdd.gameObject.SetActive(false);
            passWinPanel.SetActive(false);
            passLosePanel.SetActive(true);

            losePanel.SetActive(true);
            winPanel.SetActive(false);
        }


        // Applied after the win/lose branch whatever isWin is: it swaps in newLoseBtn, replaces
        // the hint with a larger-font text and moves missPos.
        if (isNewMode)
        {
            newLoseBtn.SetActive(true);
            loseBtn.SetActive(false);
            titleText.fontSize = 45;
            titleText.text = "你的终点不在这里!";
            missPos.transform.localPosition = new Vector3(-126f, -221f, 0);
        }
    }
    public void setHisHigh(bool isActive)
    {
      
    }
    public void setWeekHigh( bool isActive)
    {
    }
    /// <summary>
    /// 设置矿石失败原因但只在地下赛车出现
    /// </summary>
    /// <param name="str"></param>
    public void setLoseWhy(string str)
    {
        // The string is used as a sprite name on loseObj's UISprite, which must exist.
        loseObj.GetComponent<UISprite>().spriteName = str;
    }

    /// <summary>
    /// Score and gold are saved before sending so ButtomLeft can resend them; the reply goes to
    /// CallBack.
    /// </summary>
    public void EndGame(int score,int gold)
    {
        this.score = score;
        this.gold = gold; 

        // The wait indicator opens here. It is closed when the ranking reply arrives, or when
        // EndGame returns a non-zero result or fails.
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).EndGame(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, gold, score, StaticInfo.RaceSecret);

    }


    /// <summary>
    /// Any state other than ConnectionSuccess goes to ConnectedFailure with the command and that
    /// state.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            ConnectedSuccess(cmd, data);
        }
        else
        {
            ConnectedFailure(cmd, code);
        }
    }
    /// <summary>
    /// EndGame 反馈失败,重新上传数据
    /// </summary>
    private void ButtomLeft()
    {
        // Retries with the saved values, which opens a new wait indicator.
        EndGame(this.score, this.gold);
    }
    private void ConnectedFailure(short cmd, NetState code)
    {
        Debug.Log(string.Concat("CallBack  code = ", code));
        // Every command takes the default branch: close the wait indicator and ask whether to
        // upload again, passing ButtomLeft as the dialog action.
        switch (cmd)
        {
            default:
                NetworkMono.CloseWait();
                NetworkMono.Show("确定","取消", "上传数据失败, 是否重新上传 ?", ButtomLeft);
                break;
        }
    }
    private void ConnectedSuccess(short cmd, object data)
    {
        switch (cmd)
        {
            case CMD.CMD_ENDGAME:
                {
                    NET_ENDGAME endGame = (NET_ENDGAME)data;

                    if (endGame.result == 0)
                    {
                        // After a successful upload it requests the race ranking with arguments 0
                        // and 6. That reply comes back to this CallBack as command 100.
                        TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, 6);
                    }
                    else
                    {
                        // A non-zero result is treated like a connection failure, so the retry
                        // dialog appears; the wait indicator is closed again after that.
                        ConnectedFailure(cmd, NetState.ConnectFail);
                        NetworkMono.CloseWait();
                    }
                }
                break; 
            case CMD.CMD_RACERANK:
                // Stores the ranking reply in StaticInfo and ends the wait opened in EndGame.
                StaticInfo.RaceRank = (NET_RACERANK)data;
                NetworkMono.CloseWait();
                break;
        }
    }


    /// <summary>
    /// Each of the three lines is hidden when null or empty and shown with its text otherwise; the
    /// table is then marked to lay itself out again after these show and hide changes.
    /// </summary>
    public void setloseText(string str1, string str2, string str3)
    {
        if (str1 == null || str1 == string.Empty)
            text1.gameObject.SetActive(false);
        else
        {
            text1.gameObject.SetActive(true);
            text1.text = str1;
        }
        if (str2 == null || str2 == string.Empty)
            text2.gameObject.SetActive(false);
        else
        {
            text2.gameObject.SetActive(true);
            text2.text = str2;
        }
        if (str3 == null || str3 == string.Empty)
            text3.gameObject.SetActive(false);
        else
        {
            text3.gameObject.SetActive(true);
            text3.text = str3;
        }
        loseTextTable.repositionNow = true;

    }
}
