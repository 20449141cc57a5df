/*
 * Holds the player's session-wide settings and cached data: account fields, guide progress, audio
 * and toggle flags, the PlayerProfileNet profile, and card, girl, friend and timer caches. The
 * constructor allocates the collections and the profile's lists, so they start empty rather than
 * null. It also sets defaults such as guide order 1, music, sound and push on, and camera type 1.
 * ResetGuideSource clears only guide-related caches (mails, card data, fragment id, push count)
 * and leaves account and setting values untouched.
 */
using UnityEngine;
using System.Collections;

public class GameSetting
{

    public GameSetting()
    {
        pcarTime = new PcarCDTime();

        AccountNumber = string.Empty;//new-modify
        PasswordNumber = string.Empty;//new-modify
        Uid = string.Empty;//new-modify

        EnhanceCDTimePoint_arrylist = new System.Collections.ArrayList();

        // The profile is created and its lists filled here, before anything reads pn;
        // ResetGuideSource later replaces pn.cardList with a new empty list.
        pn = new PlayerProfileNet();
        pn.beautyList = new System.Collections.ArrayList();
        pn.friendList = new System.Collections.ArrayList();
        pn.cardList = new System.Collections.ArrayList();
        pn.pcarList = new System.Collections.ArrayList();
        pn.honorList = new System.Collections.ArrayList();
        pn.propsList = new System.Collections.ArrayList();
        pn.userCard = new Card();
        pn.n2List = new System.Collections.ArrayList();
        pn.Level_FirstWin = new System.Collections.ArrayList();
        pn.Level_turnOn = new System.Collections.ArrayList();

        dailymessage = new DailyMessage();
        card = new Card();
        cardKuangInfo = new CardKuangInfo();
        cardKuangList = new System.Collections.ArrayList();
        girlInfo = new GirlInfo();
        requestFriendList = new System.Collections.ArrayList();
        responseFriendList = new System.Collections.ArrayList();
        girlList = new System.Collections.ArrayList();
        Emails = new System.Collections.Generic.List<SystemMail>();

        // Both guide order ids start at 1, while the quick-start counterparts start at 0.
        GuideOrderID = 1;
        GuideUIOrderID = 1;
        IsPuchEmail = false;
        isOpenMusic = true;
        isOpenSound = true;
        isInsAcc = false;
        isInsDeacc = false;
        isInsBlo = false;
        isInsFly = false;
        isInsGho = false;
        isInsGold = false;
        isInsInv = false;
        isInsRoad = false;
        isOpenFluency = false;
        isOpenPush = true;
        QuickStartLevelIndex = 0;
        QuickStartGuideOrderID = 0;
        CurrentCarMessage = null;
        gamingButtonState = 0;
        EmailPushCount = 0;
        // -1 is also the value ResetGuideSource restores.
        girlPropertyID = -1;
        CameraType = 1;
    }

    public void Init()
    {
    }

    public int GuideOrderID { get; set; }//新手指引层次

    public int GuideUIOrderID { get; set; }//UI层次

    // 2014年9月11日 添加 新手指引 邮件奖励
    public System.Collections.Generic.List<SystemMail> Emails { get; set; }

    //  2014年12月30日 清除新手指引 数据缓存
    public void ResetGuideSource()
    {
        //碎片清理
        girlPropertyID = -1;

        // 是否领取过新手指引邮箱
        IsPuchEmail = false;

        // 清除 新手指引邮箱 缓存数据
        Emails = new System.Collections.Generic.List<SystemMail>();

        // 关闭备件系统
        pn.cardList = new System.Collections.ArrayList();

        // 重置 备件系统 数据
        card = new Card();

        // 清除 备件系统 的CardKuangList 缓存
        cardKuangList.Clear();

        // 重置备件系统的Cardkuanglist
        cardKuangList = new System.Collections.ArrayList();

        // 邮件推送次数 默认为0
        EmailPushCount = 0;
    }

    //&相机类型
    public int CameraType { get; set; }//1 环绕 2正后方 3 3D视角「鸟瞰式」

    // 配置新手指引开始时间
    public System.DateTime GuideStartTime { get; set; }

    #region  new account --modify
    public string AccountNumber
    {
        get;
        set;
    }

    public string PasswordNumber
    {
        get;
        set;
    }

    public string Uid
    {
        get;
        set;
    }
    #endregion
    #region 新手指引邮件奖励 邮件推送数量
    /// <summary>
    /// Reset to 0 by ResetGuideSource, together with IsPuchEmail going back to false.
    /// </summary>
    public int EmailPushCount { get; set; }
    #endregion
    #region 新手指引邮件奖励
    public bool IsPuchEmail { get; set; }
    #endregion
    #region Setting
    /// <summary>
    /// Music, sound and push default to on; every isIns flag and isOpenFluency default to off.
    /// </summary>
    public bool isOpenMusic { get; set; }

    public bool isOpenSound { get; set; }

    //fixture bool
    public bool isInsAcc { get; set; }
    public bool isInsDeacc { get; set; }
    public bool isInsBlo { get; set; }
    public bool isInsFly { get; set; }
    public bool isInsGho { get; set; }
    public bool isInsGold { get; set; }
    public bool isInsInv { get; set; }
    public bool isInsRoad { get; set; }

    public bool isOpenFluency { get; set; }

    public bool isOpenPush { get; set; }
    #endregion

    //是否 处于退出按钮 状态
    public int gamingButtonState { get; set; }

    /// <summary>
    /// Both quick-start values default to 0.
    /// </summary>
    public int QuickStartLevelIndex { get; set; }

    public int QuickStartGuideOrderID { get; set; }

    /// <summary>
    /// Starts null, so readers must allow for no car.
    /// </summary>
    public UserPcar CurrentCarMessage { get; set; }


    #region Game money variable
    /// <summary>
    /// Starts as an empty ArrayList; ct is not created by the constructor and stays null until
    /// assigned.
    /// </summary>
    public System.Collections.ArrayList EnhanceCDTimePoint_arrylist { get; set; }

    public CarEnhance_TimePoint ct { get; set; }
    #endregion

    #region payPanel data (payPanel data to write disk cellection)
    /// <summary>
    /// Built in the constructor with empty lists and a fresh userCard.
    /// </summary>
    public PlayerProfileNet pn { get; set; }

    #region sing variabel

    /// <summary>
    /// Only dailymessage is created by the constructor; titlemsg, girlmsg, userpcar and usern2o
    /// start null.
    /// </summary>
    public DailyMessage dailymessage { get; set; }

    public HonorTitleLocalMessage titlemsg { get; set; }

    public GirlLocalMessage girlmsg { get; set; }

    public UserPcar userpcar { get; set; }

    public UserN2O usern2o { get; set; }
    #endregion
    #endregion
    #region cards
    /// <summary>
    /// Replaced with a new Card by ResetGuideSource.
    /// </summary>
    public Card card { get; set; }

    /// <summary>
    /// ResetGuideSource clears this list before assigning a new one, so any reference still held to
    /// the old list sees it emptied.
    /// </summary>
    public System.Collections.ArrayList cardKuangList { get; set; }

    public CardKuangInfo cardKuangInfo { get; set; }

    public int TitleIndex { get; set; }

    #endregion
    #region girl
    /// <summary>
    /// Untyped ArrayList; elements must be cast when read.
    /// </summary>
    public System.Collections.ArrayList girlList { get; set; }

    //女孩碎片的ID
    public int girlPropertyID { get; set; }

    public float girlPropertyValue { get; set; }//赠送时的碎片数据

    public string girlProertyGID { get; set; }

    public GirlInfo girlInfo { get; set; }
    #endregion
    #region friendList
    /// <summary>
    /// Both friend lists start empty and are typed only as ArrayList.
    /// </summary>
    public System.Collections.ArrayList requestFriendList { get; set; }

    public System.Collections.ArrayList responseFriendList { get; set; }
    #endregion
    #region CDTIME
    public PcarCDTime pcarTime { get; set; }
    #endregion
    #region 限时礼包
    /// <summary>
    /// The four push values are not set by the constructor and start at 0.
    /// </summary>
    public int goldPush { get; set; }
    public int diamondPush { get; set; }
    public int starPush { get; set; }
    public int strengthPush { get; set; }
    #endregion
    #region 用户协议
    //是否同意玩家协议
    public bool isAgreement { get; set; }
    #endregion
}
