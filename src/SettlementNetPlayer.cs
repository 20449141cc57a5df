/*
 * Drives a net-play settlement panel: the local place and score, four free labels, the first-place
 * player's details, rows for places 2 to 6, and a text that can replace part of the panel. EndGame
 * sends the race result and keeps score and gold so it can resend them. CallBack answers a zero
 * end-game result with a rank request. The rank reply is stored in StaticInfo.RaceRank. Failures
 * show a tip frame whose button runs ButtomLeft, which calls EndGame again with the saved values.
 */
using UnityEngine;

public class SettlementNetPlayer : MonoBehaviour {

    public string useUid { get; set; }

    public UILabel myGrade;
    public UILabel myScore;
    public UILabel settlementLabel1;
    public UILabel settlementLabel2;
    public UILabel settlementLabel3;
    public UILabel settlementLabel4;
    public UILabel sex;
    public UILabel name;
    public UISprite VipLevel;
    public UILabel score;
    public UISprite carIcon;
    public UILabel carLevelAndName;
    public UISprite oftenCard1;
    public UISprite oftenCard2;
    public UISprite oftenCard3;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5;
    public GameObject obj6;
    public UILabel name2;
    public UILabel name3;
    public UILabel name4;
    public UILabel name5;
    public UILabel name6;
    public UILabel score2;
    public UILabel score3;
    public UILabel score4;
    public UILabel score5;
    public UILabel score6;
    public UILabel sex2;
    public UILabel sex3;
    public UILabel sex4;
    public UILabel sex5;
    public UILabel sex6;
    public GameObject[] sex2_6;
    public GameObject[] name2_6;
    public GameObject[] score2_6;
    public GameObject[] obj2_6;
    public GameObject addBtn;
    public GameObject[] hideObj;
    public UILabel hotGoing;

    void Start()
    {
    }
    void Update()
    {
    }
    /// <summary>
    /// Maps places 1 to 7 to Chinese numerals and wraps them as "第…名". e.g. 3 shows "第三名".
    /// </summary>
    public void setMyGrade(int num)
    {
        string str = string.Empty;
        switch (num)
        {
            case 1:
                str = "一";
                break;
            case 2:
                str = "二";
                break;
            case 3:
                str = "三";
                break;
            case 4:
                str = "四";
                break;
            case 5:
                str = "五";
                break;
            case 6:
                str = "六";
                break;
            case 7:
                str = "七";
                break;
            // Any value outside 1 to 7, including 0 or negatives, falls here and shows the
            // eighth-place numeral.
            default:
                str = "八";
                break;
        }
        myGrade.text = "第" + str + "名";
    }
    public void setMyScore(string str)
    {
        // Appends "分" to the given text, e.g. "1200" shows "1200分".
        myScore.text = str + "分";
    }

    /// <summary>
    /// The active flag and the text are set independently, so a hidden label still receives the
    /// text. The other three setters work the same way.
    /// </summary>
    public void setSettlementLabel1(bool active, string str)
    {
        settlementLabel1.gameObject.SetActive(active);
        settlementLabel1.text = str;
    }
    public void setSettlementLabel2(bool active, string str)
    {
        settlementLabel2.gameObject.SetActive(active);
        settlementLabel2.text = str;
    }
    public void setSettlementLabel3(bool active, string str)
    {
        settlementLabel3.gameObject.SetActive(active);
        settlementLabel3.text = str;
    }
    public void setSettlementLabel4(bool active, string str)
    {
        settlementLabel4.gameObject.SetActive(active);
        settlementLabel4.text = str;
    }
    public void setFirstSex(string str)
    {
        // "0" gives the male symbol. Any other value gives the female symbol.
        if (str == "0")
            sex.text = "♂";
        else
            sex.text = "♀";

    }

    public void setFirstName(string str)
    {
        name.text = str;
    }
    public void setFirstVipLevel(string str)
    {
        VipLevel.spriteName = str;
    }
    public void setFirstScore(string str)
    {
        score.text = str;
    }
    public void setFirstCarIcon(string str)
    {
        carIcon.spriteName = str;
    }
    /// <summary>
    /// e.g. level "5" gives "5级   " followed by the car name.
    /// </summary>
    public void setFirstCarLevelAndName(string carLevel, string carName)
    {
        carLevelAndName.text = carLevel + "级   " + carName;
    }

    public void setFirstOftenCard1(string str)
    {
        oftenCard1.spriteName = str;
    }
    public void setFirstOftenCard2(string str)
    {
        oftenCard2.spriteName = str;
    }
    public void setFirstOftenCard3(string str)
    {
        oftenCard3.spriteName = str;
    }

    /// <summary>
    /// Fills rows for places 2 to 6. Each place has three strings: G is the sex code ("0" for
    /// male), N the name and S the score. The name arguments must not be null, since Equals is
    /// called on them.
    /// </summary>
    public void set2To6(string str2G, string str2N, string str2S, string str3G, string str3N, string str3S,
                        string str4G, string str4N, string str4S, string str5G, string str5N, string str5S,
                        string str6G, string str6N, string str6S)
    {
        // An empty name hides that row, but its labels are still written below, and nothing here
        // shows a hidden row again.
        if (str2N.Equals(string.Empty))
        {
            obj2.SetActive(false);
        }
        if (str3N.Equals(string.Empty))
        {
            obj3.SetActive(false);
        }
        if (str4N.Equals(string.Empty))
        {
            obj4.SetActive(false);
        }
        if (str5N.Equals(string.Empty))
        {
            obj5.SetActive(false);
        }
        if (str6N.Equals(string.Empty))
        {
            obj6.SetActive(false);
        }
        if (str2G == "0")
            sex2.text = "♂";
        else
            sex2.text = "♀";
        name2.text = str2N;
        score2.text = str2S;

        if (str3G == "0")
            sex3.text = "♂";
        else
            sex3.text = "♀";
        name3.text = str3N;
        score3.text = str3S;

        if (str4G == "0")
            sex4.text = "♂";
        else
            sex4.text = "♀";
        name4.text = str4N;
        score4.text = str4S;

        if (str5G == "0")
            sex5.text = "♂";
        else
            sex5.text = "♀";
        name5.text = str5N;
        score5.text = str5S;

        if (str6G == "0")
            sex6.text = "♂";
        else
            sex6.text = "♀";
        name6.text = str6N;
        score6.text = str6S;
    } 
    /// <summary>
    /// Fills the first sex.Length rows. name, score, sex2_6, name2_6 and score2_6 must each hold at
    /// least that many entries, and each entry needs a UILabel.
    /// </summary>
    public void set2To6(string[] sex, string[] name, string[] score)
    {
        for (int i = 0; i < sex.Length; i++)
        {
            if (sex[i] == "0")
                sex2_6[i].GetComponent<UILabel>().text = "♂";
            else
                sex2_6[i].GetComponent<UILabel>().text = "♀";

            name2_6[i].GetComponent<UILabel>().text = name[i];
            score2_6[i].GetComponent<UILabel>().text = score[i];
        }
        // Hides the rows after the filled ones. e.g. with 5 rows and 3 entries, i = 0 hides row 3,
        // i = 1 hides row 4, and i = 2 reaches 5 >= 5 and returns.
        for (int i = 0; i < obj2_6.Length; i++)
        {
            if ((i + sex.Length) >= obj2_6.Length)
                return;
            obj2_6[i + sex.Length].SetActive(false);
        }
    }
    public void setAddBtnActive(bool active)
    {
        addBtn.SetActive(active);
    }
    /// <summary>
    /// Hides every hideObj entry and shows hotGoing with the given text.
    /// </summary>
    public void setHotGoing(string str)
    {
        for (int i = 0; i < hideObj.Length; i++)
        {
            hideObj[i].SetActive(false);
        }
        hotGoing.gameObject.SetActive(true);
        hotGoing.text = str;
    }
    /// <summary>
    /// The last score and gold sent; ButtomLeft reuses them to resend.
    /// </summary>
    private int scoreNet;
    private int goldNet;
    public void EndGame(int score, int gold)
    {
        scoreNet = score;
        goldNet = gold;
        // Sends the uid, 0, the race level, gold, score and StaticInfo.RaceSecret. Replies arrive
        // in CallBack.
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).EndGame(StaticInfo.Setting.Uid,0,StaticInfo.KoRaceLevel,gold,score,StaticInfo.RaceSecret);

    }
    /// <summary>
    /// Command 80 is the end-game reply; a zero result goes on to request ranks 0 to 6 for this
    /// race level, which come back as command 100.
    /// </summary>
    void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_ENDGAME:
                    NET_ENDGAME ne = (NET_ENDGAME)data;
                    if (ne.result == 0)
                    {
                        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, 6);
                    }
                    else
                    {
                        // A non-zero end-game result shows the tip frame, whose button resends
                        // through ButtomLeft.
                        NetworkMonoTip.ShowFrame(code, ButtomLeft);
                    }
                    // The wait indicator is closed after either result branch.
                    NetworkMono.CloseWait();
                    break;
                case CMD.CMD_RACERANK:
                    // The rank reply is only stored; nothing on this panel is redrawn from it
                    // here.
                    StaticInfo.RaceRank = (NET_RACERANK)data;
                    break;
            }
        }
        else
        {
            // Any connection failure shows the same retry frame, for either command.
            NetworkMonoTip.ShowFrame(code, ButtomLeft);
        }
    }
    void ButtomLeft()
    {
        EndGame(scoreNet, goldNet);
    }
}
