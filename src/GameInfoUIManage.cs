/*
 * Drives the in-game HUD: fire and move buttons, QTE arrows, the timer, ranking and boss HP bars,
 * prop icons and warnings, score popups, win and lose panels and revive dialogs. Gameplay code
 * calls its public methods to toggle these parts or create them when needed. The ranking title,
 * the boss HP bar and the begin-task tip are loaded through UITool on first use and kept in
 * fields. The object registers with NetWorkGaming's default center in Awake and unregisters in
 * OnDestroy, so that registration lasts for this object's lifetime. FixedUpdate advances the
 * soar-destroy timer and the win-panel countdown, and short-lived popups are destroyed after a
 * delay by the Stop coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameInfoUIManage : MonoBehaviour
{
    public GameObject UIParent;
    public GameObject camera;

    public UIGamingBtnManage BtnManage;

    public UIGamingProgress GamingProgress;
    public UIGamingMoveManage GamingMove;
    /// <summary>
    /// Assigned in Start from the asset bundle, not in the inspector.
    /// </summary>
    [HideInInspector]
    public UIGameBeginTaskTip MyGamingBegin;

    //NPChp节点
    public OtherHp npcHpParent;

    //PlayerHp节点
    public GameObject playerHpParent;

    //氮气ui节点
    public GameObject nitrogenCircleParent;

    //按钮QTE
    public GameObject upQTE;
    public GameObject downQTE;
    public GameObject leftQTE;
    public GameObject rightQTE;

    public UISprite upQTESp;
    public UISprite downQTESp;
    public UISprite leftQTESp;
    public UISprite rightQTESp;

    /// <summary>
    /// All four flags are reset to false in Start.
    /// </summary>
    public bool isUpQTE;
    public bool isDownQTE;
    public bool isLeftQTE;
    public bool isRightQTE;

    /// <summary>
    /// Created on demand by OpenRanking; destroyed and set back to null by CloseRanking.
    /// </summary>
    [HideInInspector]
    public UIRankingTitle RankingTitle;
    public UIChallengeScore picNum;
    
    public UILabel timeLabel;
    public UILabel timeLabelShadow;
    public UIEffFlash timeFlash;

    /// <summary>
    /// MoveFrieBtnLogic pulls each fire button back toward its matching parent object, which marks
    /// the button's rest position.
    /// </summary>
    public GameObject fireBtn1;
    public GameObject fireBtn2;

    public GameObject fireBtn1Parent;
    public GameObject fireBtn2Parent;

    //移动按钮
    public GameObject[] moveBtn;

    public UISprite daoJuSp1;
    public UISprite daoJuSp2;

    public GameObject winPanel;
    public GameObject losePanel;
    public GameObject bossQTEParent;
    //架子上的道具提示符
    public GameObject bossPropHangEffect;
    public GameObject dangerPropHangEffect;
    public GameObject killPropHangEffect;

    public GameObject resurgenceParent;
    private GameObject curResurgenceObj;

    public UIChallengeScore ComboScore;

    // Boss
    [HideInInspector]
    public UIBossHp BossHp;

    public UIQTEStart QTEBtnStart;
    public UIQTEStart QTEBtn;

    public GameObject winNoMoveObj;

    public GameObject HpAndNitrogen;

    public GameObject cameraBtn;

    public GameObject pauseBtn;

    //竞技场分数
    public GameObject JJCObj;
    public UILabel curScore;

    //加分提示父体
    public GameObject addScoreItemFather;

    public GameObject winAnimObj;
    public TweenPosition winAnimaMoveSciprt;


    /// <summary>
    /// One scale shared by both fire buttons, starting at 1.3. MoveFrieBtnLogic lowers it by 0.2
    /// per call with a floor of 1.0, so it goes 1.3, 1.1, 1.0. SetFrieBtnZeroPos applies whatever
    /// value it currently holds.
    /// </summary>
    private float frieBtnScaleX = 1.3f;
    private float frieBtnScaleY = 1.3f;

    //arg info
    private bool isDestroySoarTime;

    private float destroySoarTimeCDTime;
    private float destroySoarTimeMaxTime;

    //操作结束
    private float winPanelMaxTime;


    void Awake()
    {
        // Paired with NetWorkUnregister in OnDestroy.
        NetWorkGaming.DefaultCenter().NetWorkRegister();
    }

    // Use this for initialization
    void Start()
    {
        // Starts with the kill-count popup hidden and the down QTE arrow shown.
        picNum.gameObject.SetActive(false);
        downQTE.gameObject.SetActive(true);

        isUpQTE = false;
        isDownQTE = false;
        isLeftQTE = false;
        isRightQTE = false;

        // The begin-task tip is loaded first. Its Init then gets a freshly loaded card-tips object
        // and GamingMove, and both loaded objects are parented under this one.
        MyGamingBegin = UITool.CreatGameObjectAssetBundle<UIGameBeginTaskTip>("BeginTask", gameObject);
        MyGamingBegin.Init(UITool.CreatGameObjectAssetBundle<CardTips>("GamingCardTips", gameObject), GamingMove);
    }

    void OnDestroy()
    {
        NetWorkGaming.DefaultCenter().NetWorkUnregister();
    }

    void FixedUpdate()
    {
        //持续时间
        if (isDestroySoarTime == true)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this timer
            // advances by one physics step per call.
            destroySoarTimeCDTime += Time.deltaTime;
            if (destroySoarTimeCDTime >= destroySoarTimeMaxTime)
            {
                isDestroySoarTime = false;
            }
        }

        //操作胜利面板
        if (winPanel.activeInHierarchy == true)
        {
            // Counts down only while the win panel is active in the hierarchy, and stops at 0. The
            // start value comes from setWinPanelActive.
            winPanelMaxTime -= Time.deltaTime;
            if (winPanelMaxTime <= 0)
            {
                winPanelMaxTime = 0;
            }
        }
    }

    public void OpenFrieBtn1(bool b)
    {
        fireBtn1.SetActive(b);
    }

    public void OpenFrieBtn2(bool b)
    {
    }

    /// <summary>
    /// The button takes UIParent's x and y and adds its own current z to UIParent's z, and gets the
    /// current shared scale. Any id other than 1 selects fireBtn2.
    /// </summary>
    public void SetFrieBtnZeroPos(int id)
    {
        if (id == 1)
        {
            fireBtn1.transform.position = UIParent.transform.position + new Vector3(0, 0, fireBtn1.transform.position.z);
            fireBtn1.transform.localScale = new Vector3(frieBtnScaleX, frieBtnScaleY, 1.0f);
        }
        else
        {
            fireBtn2.transform.position = UIParent.transform.position + new Vector3(0, 0, fireBtn2.transform.position.z);
            fireBtn2.transform.localScale = new Vector3(frieBtnScaleX, frieBtnScaleY, 1.0f);
        }
    }

    /// <summary>
    /// Performs one step of returning a button to its parent: shrink the scale, then move 0.05
    /// units toward the parent. Within 0.08 it snaps to the parent with unit scale and returns
    /// true, so callers repeat it until then. Example: from 0.3 away the distances go 0.25, 0.20,
    /// 0.15, 0.10, 0.05, and the fifth call returns true.
    /// </summary>
    public bool MoveFrieBtnLogic(int id)
    {
        GameObject btnObj = null;
        GameObject btnObjParent = null;

        if (id == 1)
        {
            btnObj = fireBtn1;
            btnObjParent = fireBtn1Parent;
        }
        else
        {
            btnObj = fireBtn2;
            btnObjParent = fireBtn2Parent;
        }

        frieBtnScaleX -= 0.2f;
        if (frieBtnScaleX <= 1.0f)
            frieBtnScaleX = 1.0f;

        frieBtnScaleY -= 0.2f;
        if (frieBtnScaleY <= 1.0f)
            frieBtnScaleY = 1.0f;

        btnObj.transform.localScale = new Vector3(frieBtnScaleX, frieBtnScaleY, 1.0f);

        Vector3 left = btnObj.transform.position - btnObjParent.transform.position;
        // Translate defaults to Space.Self, so this world-space direction is applied along the
        // button's own axes. It points at the parent while the button is unrotated.
        btnObj.transform.Translate(left.normalized * -0.05f);

        if (Vector3.Distance(btnObj.transform.position, btnObjParent.transform.position) < 0.08f)
        {
            btnObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            btnObj.transform.position = btnObjParent.transform.position;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The bar is placed at the parent's position first and then reparented, so it starts on the
    /// parent and follows it afterwards.
    /// </summary>
    public GameObject CreateCommonNpcHp(GameObject parent)
    {
        GameObject obj = npcHpParent.CreatePlayerHp();
        obj.transform.position = parent.transform.position;
        obj.transform.parent = parent.transform;
        return obj;
    }

    public GameObject CreateAiNpcHp(GameObject parent)
    { 
        GameObject obj = npcHpParent.CreateAiNpcHp();
        obj.transform.position = parent.transform.position;
        obj.transform.parent = parent.transform;
        return obj;
    }

    public void setWinAnima(bool b)
    {
        winAnimObj.SetActive(b);
    }

    /// <summary>
    /// Created only once, under AnchorTopRight/MoveControl at (-172,-33,0). Later calls reuse it
    /// and only re-run Init with the new count.
    /// </summary>
    public void OpenRanking(int rankCount)
    {
        if (RankingTitle == null)
        {
            RankingTitle = UITool.CreatGameObjectAssetBundle<UIRankingTitle>("UIGamingRank", GameObject.Find("AnchorTopRight/MoveControl")
                               , new Vector3(-172f, -33f, 0f));
        }
        RankingTitle.Init(rankCount);
    }

    /// <summary>
    /// Requires RankingTitle to exist. Clearing the field lets the next OpenRanking load a new one.
    /// </summary>
    public void CloseRanking()
    {
        Destroy(RankingTitle.gameObject);
        RankingTitle = null;
    }

    /// <summary>
    /// Created once under AnchorTop/MoveControl. CloseBossHp only hides it, so the same instance
    /// stays in the field.
    /// </summary>
    public void OpenBossHP(int maxHp)
    {
        if (BossHp == null)
        {
            BossHp = UITool.CreatGameObjectAssetBundle<UIBossHp>("UIGamingBossHp", GameObject.Find("AnchorTop/MoveControl")
                              , new Vector3(0f, -22, 0f));
        }
        BossHp.Init(maxHp);
    }

    public void CloseBossHp()
    {
        if (BossHp != null)
        {
            BossHp.gameObject.SetActive(false);
        }
    }

    public void OpenDoubleKillParent(bool b, int num)
    {
        // SetScore also restarts the label's pop-in scale tween.
        picNum.gameObject.SetActive(b);
        picNum.SetScore(num.ToString());
    }

    //更新时间
    public void OpenTime(bool b)
    {
        timeLabel.gameObject.SetActive(b);
        timeLabelShadow.gameObject.SetActive(b);
    }

    public void SetTime(float time)
    {
        timeLabel.text = GetTime(time);
        timeLabelShadow.text = GetTime(time);
    }

    /// <summary>
    /// The argument is in seconds, since it is multiplied by 1000 here. Whole seconds come from
    /// truncating it, and the hundredths come from r4, the leftover milliseconds. Example: 12.5
    /// gives m=12500, r2=0, r3=12, r4=500, so the result is "12. 50s".
    /// </summary>
    public string GetTime(float ms)
    {
        int m = (int)(ms * 1000);
        int r1 = m / (1000 * 60 * 24);
        int r2 = (m - r1 * (1000 * 60 * 24)) / (1000 * 60);
        int r3 = (m - r1 * (1000 * 60 * 24) - r2 * (1000 * 60)) / (1000);
        int r4 = (m - r1 * (1000 * 60 * 24) - r2 * (1000 * 60) - r3 * (1000));

        return ((int)ms).ToString() + ". " + Int1000String(r4) + "s";
    }

    /// <summary>
    /// Pads 0 to 9 to two digits, so 7 gives "07".
    /// </summary>
    string Int60String(int num)
    {
        if (num < 10)
            return "0" + num.ToString();
        return num.ToString();
    }

    /// <summary>
    /// Formats milliseconds as two digits, the hundredths. 5 gives "00", 45 gives "04", 345 gives
    /// "34" (the first two digits).
    /// </summary>
    string Int1000String(int num)
    {
        if (num < 100)
            return "0" + (num / 10).ToString();
        else
        {
            string str = num.ToString();
            str = str.Substring(0, 2);
            return str;
        }
    }

    public void OpenMoveBtn(bool b)
    {
        // Every entry in moveBtn must be assigned, since each one is toggled without a check.
        for (int i = 0; i < moveBtn.Length; i++)
        {
            moveBtn[i].SetActive(b);
        }
    }

    // 复活
    public void CreateResurgence(int state, string levelID, bool isHpOrTime, Action success, Action failure)
    {
        // Builds a GameReset dialog under resurgenceParent with a single info entry made from
        // state and levelID. It wires the success and failure callbacks, then opens it.
        GameReset gameReset = new GameReset(resurgenceParent);
        gameReset.AddInfo(new GameResetInfo(state, levelID));
        gameReset.SetBtnCallBack(success, failure);
        gameReset.Open();
    }

    // boss战的复活
    public void CreateBossResurgence(int highestScore, int playerScore, Action success, Action failure)
    {
        GameReset gameReset = new GameReset(resurgenceParent);
        // The boss variant always uses state 2 and an empty level id.
        gameReset.AddInfo(new GameResetInfo(2, string.Empty));
        gameReset.SetBtnCallBack(success, failure);
        gameReset.Open();
    }

    //销毁复活面板
    public void DestoryResurgence()
    {
    }
    /// <summary>
    /// Starts a timer of diestroyTime seconds; FixedUpdate clears isDestroySoarTime when it runs
    /// out.
    /// </summary>
    public void DestroySoarTime(float diestroyTime)
    {
        isDestroySoarTime = true;
        destroySoarTimeCDTime = 0.0f;
        destroySoarTimeMaxTime = diestroyTime;
    }

    public void setDaoJuSp1(bool active, PropsName obj)
    {
        daoJuSp1.gameObject.SetActive(active);
        // Only three prop kinds have a sprite here. Any other kind keeps the previous sprite name,
        // while visibility still follows active.
        switch (obj)
        {
            case PropsName.daodan:
                daoJuSp1.spriteName = "302";
                break;

            case PropsName.geLinJiQiang:
                daoJuSp1.spriteName = "301";
                break;

            case PropsName.jiGuangQiang:
                daoJuSp1.spriteName = "303";
                break;

            default:
                break;
                
        }
        
    }
        public void setDaoJuSp2(bool active, PropsName obj)
        {
            daoJuSp2.gameObject.SetActive(active);
            // The sprite name comes from the enum's integer value, so a value of 4 gives
            // "props_4".
            daoJuSp2.spriteName = "props_" + (int)obj;
        }

    //胜利面板活动
    public void setWinPanelActive(float maxTime)
    {        
        // Hides the main gaming panel, shows the win panel, plays the result sound with true and
        // starts the countdown that FixedUpdate runs down.
        StaticInfo.brain.uiLogic.GamingPanel.SetActive(false);
        winPanel.SetActive(true);
        StaticInfo.brain.AccountSound(true);
        winPanelMaxTime = maxTime;
    }

    public void setLosePanelActive(float maxTime)
    {      
        // Same as the win path, but shows losePanel and plays the sound with false; no countdown
        // is stored.
        StaticInfo.brain.uiLogic.GamingPanel.SetActive(false);
        losePanel.SetActive(true);
        StaticInfo.brain.AccountSound(false);
    }

    public void SetBossHurt(int hp)
    {
    }

    public void setAddGold(int num)
    {
    }

    //设置道具告警
    public void setWarnSp(bool active, string warnSpName)
    {
        // Showing turns on only the matching marker ("1" boss, "2" danger, "3" kill) and leaves
        // the others as they are. An unknown string does nothing, while hiding turns off all
        // three.
        if (active == true)
        {
            switch (warnSpName)
            {
                case "1":
                    bossPropHangEffect.SetActive(true);
                    break;

                case "2":
                    dangerPropHangEffect.SetActive(true);
                    break;

                case "3":
                    killPropHangEffect.SetActive(true);
                    break;
            }
        }
        else
        {
            bossPropHangEffect.SetActive(false);
            dangerPropHangEffect.SetActive(false);
            killPropHangEffect.SetActive(false);
        }

    }

    //竞技场分数
    public void setJJC(bool active, string score)
    {
        JJCObj.SetActive(active);
        // The score text is written even when the panel is being hidden.
        curScore.text = score;
    }

    //加分特效提示
    public void createAddScoreItem(string text)
    {
        // In the load callback, the label text is set. When its TweenPosition finishes, it waits
        // 1.5 seconds and is destroyed. The wait runs as a coroutine on this component.
        NetWorkTool.LoadPrefab("addScoreObj", addScoreItemFather, (go, array) =>
         {
             if (go != null)
             {
                 go.GetComponent<UILabel>().text = text;

                 EventDelegate.Add(go.GetComponent<TweenPosition>().onFinished, delegate
                 {
                     StartCoroutine(Stop(1.5f, delegate{
                         Destroy(go);
                     }));
                 });
             }
         });
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a paused time scale also holds back the callback.
    /// </summary>
    static private IEnumerator Stop(float time, EventDelegate.Callback callback)
    {
        yield return new WaitForSeconds(time);
        if (callback != null)
        {
            callback();
        }
    }

    //引导失败提问
    public void setWinNoMoveObj(bool active, float time)
    {
        winNoMoveObj.SetActive(active);
        // The fade delay is set after activation, on the TweenAlpha of the same object.
        winNoMoveObj.GetComponent<TweenAlpha>().delay = time;
    }

    //创建游戏提示
    public void createGameInHintStr(GameObject father, Vector3 scale, Vector3 pos)
    {
        // The hint is placed under father with the given local scale and position, then destroyed
        // 3 seconds later.
        NetWorkTool.LoadPrefab("GameInHintStr", father, (go, array) =>
        {
            go.transform.localScale = scale;
            go.transform.localPosition = pos;
            if (go != null)
            {
                StartCoroutine(Stop(3, delegate
                {
                    Destroy(go);
                }));
            }
        });
    }

    //创建游戏提示
    public void createGameInHintSpr(GameObject father, Vector3 scale, Vector3 pos)
    {
        // Same as the text hint, but loads the sprite prefab.
        NetWorkTool.LoadPrefab("GameInHintSpr", father, (go, array) =>
        {
            go.transform.localScale = scale;
            go.transform.localPosition = pos;
            if (go != null)
			{
				StartCoroutine(Stop(3, delegate
				{
					Destroy(go);
				}));
			}
        });
    }
}
