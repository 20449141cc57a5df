/*
 * Controls a challenge settlement screen. Setters called by other code store the score and
 * rewards. setStopAnim copies the stored values into the labels, and separate toggles show or hide
 * the markers, the friend row and the bonus. EndGame uploads the result through TheNet behind a
 * wait overlay. A successful upload is followed by a rank request, while a failed one offers a
 * retry that resends the saved score and gold.
 */
using UnityEngine;
using System;
using LitJson;

public class challengeSettlementManage : MonoBehaviour {

    public UILabel curScore;//这次分数
    public UILabel historyHighScore;//历史最高分数
    public UILabel curRanking;//这次排名
    public UILabel goCKPT;//断点关卡
    public UILabel settlementNum;//充值数量
    //主公奖励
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

    public GameObject jianTou;
    public GameObject hisHighObj;
    public GameObject weekHighObj;

    #region
    //助战好友
    public GameObject addObj;
    public UILabel friendAdd;
    public UILabel friendName;
    public UISprite friendIcon;
    public GameObject  addFriBtnObj;
    #endregion

    public PicNum picNum;
    public GameObject picNumMove;

    /// <summary>
    /// The Max fields hold the final values that setStopAnim displays.
    /// </summary>
    private int curScoreNum;
    private int curScoreMaxNum;
    private int historyHighScoreNum;
    private int historyHighScoreMaxNum;
    private int curRankingNum;
    private int goCKPTNum;
    private int settlementNumNum;

    private int goldNum;
    private int goldMaxNum;
    private int dimadNum;
    private int dimadMaxNum;
    private int debrisNum;
    private int debrisMaxNum;
    private int cardNum;
    private int cardMaxNum;
    private int advanceNum;
    private int advanceMaxNum;
    private int strengthenNum;
    private int strengthenMaxNum;

    public GameObject GoonBtnObj;
    public GameObject BreakBtnObj;

    /// <summary>
    /// Kept so that a retry can resend the same upload.
    /// </summary>
    private int score;
    private int gold;

    void Start()
    {
        // Runs with whatever values were set before Start. Any fields not yet set show 0.
        setStopAnim();
    }

    void Update()
    {
    }

    void FixedUpdate()
    { 
    
    }

    public void setCurScore(string str)
    {
        // Convert.ToInt32 returns 0 for null and throws on non-numeric text.
        int num = System.Convert.ToInt32(str);
        curScoreMaxNum = num;
        
        // Shifts the digit group left as the number of digits grows. For example, 7 sits at x 83,
        // 42 at 50.3, 12345 at -40.2, and anything over 999999 at -100. Zero or a negative number
        // keeps the previous position.
        if (num > 0 && num <= 9)
        {
            picNumMove.transform.localPosition = new Vector3(83, 10.24717f, 0);
        }
        if (num > 9 && num <= 99)
        {
            picNumMove.transform.localPosition = new Vector3(50.3f, 10.24717f, 0);
        }
        if (num > 99 && num <= 999)
        {
            picNumMove.transform.localPosition = new Vector3(20.1f, 10.24717f, 0);
        }
        if (num > 999 && num <= 9999)
        {
            picNumMove.transform.localPosition = new Vector3(-7.5f, 10.24717f, 0);
        }
        if (num > 9999 && num <= 99999)
        {
            picNumMove.transform.localPosition = new Vector3(-40.2f, 10.24717f, 0);
        }
        if (num > 99999 && num <= 999999)
        {
            picNumMove.transform.localPosition = new Vector3(-69.1f, 10.24717f, 0);
        }
        if (num > 999999)
        {
            picNumMove.transform.localPosition = new Vector3(-100, 10.24717f, 0);
        }

        picNum.picNumLogic(num, "w_0", "Jiesuan_");
    }

    public void setHistoryHighScore(string str)
    {
        historyHighScoreMaxNum = System.Convert.ToInt32(str);
    }

    public void setCurRanking(string str)
    {
    }

    public void setGoCKPT(string str)
    { 
    
    }

    public void setSettlementNum(string str)
    { 
    
    }

    public void setPassAward(int gold)
    {
        if (gold <= 0)
        {
            goldAwardObj.SetActive(false);
        }
        else
        {
            goldAwardObj.SetActive(true);
        }

        // Tells the NGUI table to lay out its rows again on its next update, so hiding the gold
        // row closes its gap.
        awardFather.GetComponent<UITable>().repositionNow = true;

        goldMaxNum = gold;
    }

    public void setStopAnim()
    {
        curScore.text = curScoreMaxNum.ToString();
        historyHighScore.text = historyHighScoreMaxNum.ToString();

        // The stamina label shows debrisMaxNum.
        goldAward.text = goldMaxNum.ToString();
        daimdAward.text = dimadMaxNum.ToString();
        staminaAward.text = debrisMaxNum.ToString();
        cardAward.text = cardMaxNum.ToString();

        GoonBtnObj.SetActive(true);
        BreakBtnObj.SetActive(false);
    }

    public void setBestGradeActive(bool active)
    {
    }

    public void setJianTouActive(bool active)
    {
        jianTou.SetActive(active);
    }

    public void EndGame(int score, int gold)
    {
        this.score = score;
        this.gold = gold;
        NetworkMono.StartWait();
        // The reply arrives in CallBack. The wait overlay opened just before stays up until
        // ConnectedSuccess closes it.
        TheNet.CreateTheNet(CallBack).EndGame(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, gold, score, StaticInfo.RaceSecret);
    }

    void CallBack(short cmd, NetState code, object data)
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

    void ButtomLeft()
    {
        EndGame(score, gold);
    }

    void ConnectedFailure(short cmd, NetState code)
    {
        Debug.Log("CallBack  code = " + code);
        // The left button calls ButtomLeft, which repeats EndGame with the saved values. The right
        // button has no handler.
        NetworkMono.Show("确定", "取消", "上传数据失败, 是否重新上传 ?", ButtomLeft, null);
    }

    void ConnectedSuccess(short cmd, object data)
    {
        // Only reply 80 (the end-game upload) is handled; other replies, including the rank
        // request, just close the wait overlay.
        if (cmd == CMD.CMD_ENDGAME)
        {
            NET_ENDGAME endGame = (NET_ENDGAME)data;
            // A result of 0 means the upload was accepted. The wait overlay stays open through the
            // rank request, and that reply reaches the else branch below, which closes the
            // overlay.
            if (endGame.result == 0)
            {
                TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, 6);
            }
            else
            {
                // A rejected upload reuses the same retry dialog as a connection failure.
                ConnectedFailure(cmd, NetState.ConnectFail);
                NetworkMono.CloseWait();
            }
        }
        else
        {
            NetworkMono.CloseWait();
        }
    }

    public void setHisHigh(bool isActive)
    {
        hisHighObj.SetActive(isActive);
    }

    public void setWeekHigh(bool isActive)
    {
        weekHighObj.SetActive(isActive);
    }

    public void setFriendAdd(bool b,string name)
    {
        addFriBtnObj.SetActive(b);
        friendName.gameObject.SetActive(b);
        // The name is put in front of the fixed text even when b is false; in that case the label
        // is simply hidden.
        friendName.text = name + "助战给力，添加他为好友吧";
        friendIcon.GetComponent<UISprite>().gameObject.SetActive(b);

        if (StaticInfo.ChallengeHelpInfo != null)
        {
            if (StaticInfo.ChallengeHelpInfo.user != null)
            {
                // An avatar of 3 gives the sprite name tx3. Without help info, the previous sprite
                // stays.
                friendIcon.spriteName = "tx" + StaticInfo.ChallengeHelpInfo.user.avatar;
            }
        }
    }

    public void scoreAdd(bool b,int add)
    {
        addObj.SetActive(b);
        friendAdd.gameObject.SetActive(b);
        // An add of 15 reads "15%".
        friendAdd.text = add.ToString() + "%";
    }
}
