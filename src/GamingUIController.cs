/*
 * Drives the NGUI widgets of the race screen: a start countdown sprite, task-progress labels, a
 * column of reward labels, counters, and the pause, win, lose and network-result panels. Other
 * code calls its public methods to set label text or toggle panels. Its only state beyond those
 * widgets is the countdown step and the next reward slot. GotoStart starts a repeating invoke that
 * steps the countdown, and UpLoadResult sends the result through TheNet.
 */
using UnityEngine;

public class GamingUIController : MonoBehaviour
{
    /// <summary>
    /// 比赛开始结束
    /// </summary>
    public GameObject uiPanel;

    public GameObject StartNumber;
    /// <summary>
    /// Countdown step. Each tick lowers it first, so the ticks show 3, 2, 1 and then GO, and the
    /// fifth tick hides the sprite and stops the repeat.
    /// </summary>
    private int indexGo = 4;
    public float FixedStartTime = 1f;
    /// <summary>
    /// Each tick snaps the sprite to scale fromvalue and tweens it to tovalue over TweenTime
    /// seconds.
    /// </summary>
    private float TweenTime = 0.05f;
    private float fromvalue = 0.2f;
    private float tovalue = 1f;

    /// <summary>
    /// 任务数值
    /// </summary>
    public const string GetFirst = "获得第一";

    public const string OvertakeCar = "限定时间超车";
    public const string CheckedPoint = "通关检测点";
    public const string GetGirl = "拾取美女副驾驶";
    public const string GetTimeItems = "收集时间道具";
    public const string GetJobItems = " 收集个任务道具";
    public const string LimitHP = " 限定HP通过";
    public const string ChangeCar = "换车接力赛";
    public const string ColliderCar = "击败车辆";
    public const string KillPlay = "枪击玩法";
    public const string MoneyCarPlay = "运钞玩法";
    public const string FlyAll = "腾空玩法积累";
    public const string TakeMan = "运送乘客";
    public const string LimitTime = "限时通关";

    public GameObject[] TrigetLabels;
    /// <summary>
    /// Next free slot in JiangLi. Every reward call takes one slot and advances it, so at most
    /// JiangLi.Length rewards can be shown.
    /// </summary>
    private int i2 = 0;
    public GameObject[] JiangLi;
    public GameObject KillCarsValue;
    public GameObject GetCoinsValue;
    public GameObject DriveDintinceValue;
    private float localPositionDistince = 50;
    public float localPositionPlayModelStartX = 590;
    public float localPositionPlayModelStartY = -100;
    public float jianglix=400;
    public float jiangliy=-35;
    public GameObject HasCoinsVaule;
    public GameObject HasDiamondVaule;
    public GameObject HasCardValue;

    #region 游戏结束界面
    public GameObject GamingPause;
    public GameObject GamingWin;
    public GameObject GamingLose;
    #endregion

    /// <summary>
    /// 网络结算界面
    /// </summary>
    public GameObject NetResult;

    // Use this for initialization
    void Start()
    {
        StartNumber.SetActive(false);
    }

    public void GotoStart()
    {

        StartNumber.SetActive(true);

        // The first tick comes FixedStartTime seconds after this call, then one tick every
        // FixedStartTime seconds.
        InvokeRepeating("InvokeGotoStart", FixedStartTime, FixedStartTime);
    }

    void InvokeGotoStart()
    {
        indexGo--;
        if (indexGo >= 1)
        {
            // The UISprite's atlas needs sprites named by these digits and GO.
            StartNumber.GetComponent<UISprite>().spriteName = indexGo.ToString();
        }
        else
            if (indexGo == 0)
                StartNumber.GetComponent<UISprite>().spriteName = "GO";
            else
            {
                CancelInvoke("InvokeGotoStart");
                StartNumber.SetActive(false);
            }

        // Runs on every tick, including the one that hides the sprite.
        StartNumber.transform.localScale = new Vector3(fromvalue, fromvalue, fromvalue);

        TweenScale.Begin(StartNumber, TweenTime, new Vector3(tovalue, tovalue, tovalue));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public string GetTime(float ms)
    {
        // Trace: 65.5 becomes 65500; the parts are 0, 1, 5 and 500, which gives 00:01:05:500.
        // Input below one thousandth is truncated.
        int nms = (int)(ms * 1000);
        int szi = nms / 1440000;
        int fzi = (nms - szi * 1440000) / 60000;
        int mzi = (nms - szi * 1440000 - fzi * 60000) / 1000;
        int lzi = nms - szi * 1440000 - fzi * 60000 - mzi * 1000;
        return Int60String(szi) + ":" + Int60String(fzi) + ":" + Int60String(mzi) + ":" + Int1000String(lzi);
    }

    /// <summary>
    /// Pads to two digits, e.g. 7 gives 07.
    /// </summary>
    string Int60String(int num)
    {
        if (num < 10)
        {
            return "0" + num.ToString();
        }
        return num.ToString();
    }

    /// <summary>
    /// Pads to three digits: 5 gives 005 and 42 gives 042.
    /// </summary>
    string Int1000String(int num)
    {
        if (num < 10)
            return "00" + num.ToString();

        if (num >= 10 && num < 100)
            return "0" + num.ToString();

        return num.ToString();
    }

    public void InitShowThroghtTriget()
    {
        // Places the first three task labels in a column 50 apart; with the defaults they sit at x
        // 590 and y -100, -150 and -200. TrigetLabels needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            TrigetLabels[i].transform.localPosition = new Vector2(localPositionPlayModelStartX, localPositionPlayModelStartY - i * localPositionDistince);
        }
    }

    public void ShowThroghtTriget(int index, float num1, float num2, string TrigetType)
    {
        // The text is the task text, three spaces, then num1/num2; e.g. 3 and 5 end the text with
        // "   3/5".
        TrigetLabels[index].GetComponent<UILabel>().text = TrigetType + "   " + num1 + "/" + num2;

    }

    public void ShowThroghtTriget(int index, string num1, string num2, string TrigetType)
    {
        TrigetLabels[index].GetComponent<UILabel>().text = TrigetType + "   " + num1 + "/" + num2;
    }

    public void ShowJiangJinbi(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num+"金币";
        // The position is read with i2 before it advances, so with the defaults the first reward
        // sits at (400, -35) and the second at (400, -85).
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangZhanShi(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "钻石";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangCarXingSuiBian(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "车外形碎片";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangCard(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "卡牌";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangSuiPian01(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "强化碎片1";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangSuiPian02(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "强化碎片2";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangSuiPian03(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "强化碎片3";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }
    public void ShowJiangSuiPian04(int num)
    {
        JiangLi[i2].SetActive(true);
        JiangLi[i2].GetComponent<UILabel>().text ="奖励"+ num + "强化碎片4";
        JiangLi[i2].transform.localPosition = new Vector2(jianglix, jiangliy - (i2++) * localPositionDistince);
    }

    public void KillCars(int num1, int num2)
    {
        KillCarsValue.GetComponent<UILabel>().text = num1.ToString() + "/" + num2.ToString();
    }
    public void GetCoins(int num1, int num2)
    {
        GetCoinsValue.GetComponent<UILabel>().text = num1.ToString() + "/" + num2.ToString();
    }

    public void DriveDistinceVaule(int num1, int num2)
    {
        DriveDintinceValue.GetComponent<UILabel>().text = num1.ToString() + "/" + num2.ToString();
    }

    public void CoinsVaule(int num)
    {
        HasCoinsVaule.GetComponent<UILabel>().text = num.ToString();
    }

    public void DiamondVaule(int num)
    {
        HasDiamondVaule.GetComponent<UILabel>().text = num.ToString();
    }

    public void CardValue(int num)
    {
        HasCardValue.GetComponent<UILabel>().text = num.ToString();
    }

    private void GamingPauseController(bool isenabled)
    {
        GamingPause.SetActive(isenabled);
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GamingEndUI(bool b)
    {
        if (b)
        {
            GamingWin.SetActive(true);
        }
        else
        {
            GamingLose.SetActive(true);
        }
        uiPanel.SetActive(false);
    }

    public void GamingWinEnabledController(bool isenabled)
    {
        GamingWin.SetActive(isenabled);
    }

    public void GaminLoseEnabledController(bool isenabled)
    {
        GamingLose.SetActive(isenabled);
    }

    /// <summary>
    /// 上传数据
    /// </summary>
    public void UpLoadResult(int gold, int mark)
    {
        // The server's reply comes back through CallBack.
        TheNet.CreateTheNet(CallBack).EndGame(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, gold, mark, StaticInfo.RaceSecret);
    }

    void CallBack(short cmd, NetState code, object data)
    {
        // Only successful replies reach the switch, and no command in it takes any action.
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_ENDGAME:
                    break;
                default:
                    break;
            }
        }
    }
    public void GamingNetResultController(bool isenabled)
    {
        NetResult.SetActive(isenabled);
    }
}
