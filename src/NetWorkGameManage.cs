using UnityEngine;
using System;

/// <summary>
/// All net work game base.
/// </summary>
public class NetWorkGameBase : NetWorkMoveItem
{
    /// <summary>
    /// prfab随机平均升序角色
    /// </summary>
    public MyRanking raceRank;
    
    /// <summary>
    /// The ko name.
    /// </summary>
    public static string[] koName = new string[] { "当天没比赛", "海选", "晋级", "决赛" ,"比赛已结束"};
    /// <summary>
    /// 当前购买次数
    /// </summary>
    public static int currenBuy;
    /// <summary>
    /// 最大购买次数
    /// </summary>
    public static int maxBuy;
    /// <summary>
    /// 杯赛剩余次数
    /// </summary>
    public static int residue;
    /// <summary>
    /// 阶段倒计时
    /// 1,2,3,4
    /// </summary>
    public static int koRaceLevel;
    /// <summary>
    /// 当前所处状态：未开始，进行中，已结束
    /// </summary>
    public GameStage state;

    /// <summary>
    /// 回调
    /// </summary>
    public Action<NetWorkGameBase> finishCallBack;

    /// <summary>
    /// 杯赛剩余秒数
    /// </summary>
    public double residueTime = 0;

    /// <summary>
    /// 杯赛尚未开始所剩时间
    /// </summary>
    public double noStartTime = 3000;

    public void FinishCallBack()
    {
        if (finishCallBack != null)
        {
            finishCallBack(this);
        }
    }

    /// <summary>
    /// 判断杯赛是否尚未开始
    /// </summary>
    /// <returns></returns>
    public bool IsNOStar()
    {
        // Not started means the state is noStart and more than noStartTime seconds remain.
        if (state == GameStage.noStart && residueTime > noStartTime)
        {
            return true;
        }
        return false;
    }
    public override void Start()
    {
        base.Start();
    }
    public virtual void Init()
    {

    }
    public static string GetGameName()
    {
        // koRaceLevel indexes koName: 0 no race that day, 1 to 3 the stages, 4 the event has
        // ended.
        return koName[koRaceLevel];
    }
}

public class NetWorkGameManage : NetWorkMoveManage {

    public SelectMessage selectMessage;
    //common方法

    public override void Start()
    {
        base.Start();
        // Only the first list item is told to update the message panel when it finishes, and it is
        // initialised here.
        NetWorkGameBase item = (NetWorkGameBase)list[0];
        item.finishCallBack += new Action<NetWorkGameBase>(selectMessage.UpdateMessage);
        item.Init();
    }
    public override void MoveLater()
    {
        base.MoveLater();
        // The message panel is shown after moving later and hidden after moving to the front.
        selectMessage.gameObject.SetActive(true);
    }

    public override void MoveFront()
    {
        base.MoveFront();
        selectMessage.gameObject.SetActive(false);

    }
}
