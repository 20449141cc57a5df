/*
 * Drives the win or lose settlement screen: it toggles the win and lose views, sets the name, car
 * experience, place text and stars, and uploads the race result. EndGame keeps score and gold,
 * shows a wait indicator and sends the result. A zero reply leads to a request for ranks 0 to 6.
 * The rank reply fills one row per entry and closes the indicator. Failures offer a retry that
 * calls EndGame again with the saved values.
 */
using UnityEngine;
using System;

public class SettlementUIManage : MonoBehaviour
{
    //主界面
    public bool isWin;
    public GameObject winView;
    public GameObject loseView;
    public GameObject xingxingTitle;
    public GameObject xingxing1;
    public GameObject xingxing2;
    public GameObject xingxing3;
    public GameObject loseTitle;
    public SettlementMissionShow missionShow;
    public UILabel name;
    public GameObject carExp;
    public UILabel[] scoreLabel;
    public GameObject[] rankingParent;
    public UILabel[] rankingLabel;
    public UILabel[] scoregLabel;
    public UILabel yourRanking;
    void Start()
    {
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(bool isWin)
    {
        // Nothing changes unless winView is set. Past that check, the title and both views are all
        // expected to be assigned.
        if (winView != null)
        {
            if (isWin)
            {
                xingxingTitle.SetActive(true);
                loseTitle.SetActive(false);
                winView.SetActive(true);
                loseView.SetActive(false);
            }
            else
            {
                xingxingTitle.SetActive(false);
                loseTitle.SetActive(true);
                winView.SetActive(false);
                loseView.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The last values sent; ButtomLeft resends them.
    /// </summary>
    int score;
    int gold;
    public void EndGame(int score, int gold)
    {
        this.score = score;
        this.gold = gold;
        // The wait indicator stays up until a rank reply, an end-game rejection or a failure closes it.
        NetworkMono.StartWait();
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).EndGame(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, gold, score, StaticInfo.RaceSecret);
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
    void ConnectedFailure(short cmd, NetState code)
    {
        Debug.Log("CallBack  code = " + code);
        NetworkMono.CloseWait();
        // Two buttons: the left one retries through ButtomLeft, and the right one has no action.
        NetworkMono.Show("确定", "取消", "上传数据失败, 是否重新上传 ?", ButtomLeft, null);
    }
    void ButtomLeft()
    {
        EndGame(score, gold);
    }
    void ConnectedSuccess(short cmd, object data)
    {
        switch (cmd)
        {
            case CMD.CMD_ENDGAME:
                NET_ENDGAME endGame = (NET_ENDGAME)data;
                // result 0 means the upload went through, so the top ranks are requested next,
                // with arguments 0 and 6.
                if (endGame.result == 0)
                {
                    TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, 6);
                }
                else
                {
                    // A non-zero result uses the same retry dialog as a dropped connection.
                    ConnectedFailure(cmd, NetState.ConnectFail);
                    NetworkMono.CloseWait();
                }
                break;
            case CMD.CMD_RACERANK:

                StaticInfo.RaceRank = (NET_RACERANK)data;
                // A null content leaves the rows untouched. Otherwise rankingParent, rankingLabel
                // and scoregLabel each need at least content.Length entries.
                if (StaticInfo.RaceRank.content != null)
                {
                    for (int i = 0; i < StaticInfo.RaceRank.content.Length; i++)
                    {
                        // e.g. i = 0 writes "第1名:   ", followed by that entry's name and score in
                        // the other two labels.
                        rankingParent[i].GetComponent<UILabel>().text = "第" + (i + 1) + "名:   ";
                        rankingLabel[i].GetComponent<UILabel>().text = StaticInfo.RaceRank.content[i].name;
                        scoregLabel[i].GetComponent<UILabel>().text = Convert.ToString(StaticInfo.RaceRank.content[i].score);
                    }
                }
                NetworkMono.CloseWait();
                break;

        }
    }
    void Update()
    {
    }
    public void setName(string str) { if (name != null) { name.text = str; } }
    /// <summary>
    /// Passes num straight to the slider's value.
    /// </summary>
    public void setCarExp(float num) { if (carExp != null) { carExp.GetComponent<UISlider>().value = num; } }
    public void setYourRanking(string str) { if (yourRanking != null) { yourRanking.text = str; } }
    /// <summary>
    /// Each star is shown or hidden by its own flag, e.g. (true, true, false) shows two stars.
    /// </summary>
    public void setXingXing(bool b1, bool b2, bool b3)
    {
        xingxing1.SetActive(b1);
        xingxing2.SetActive(b2);
        xingxing3.SetActive(b3);
    }
}
