
/// <summary>
/// 竞技场数据模型
/// </summary>
public class ModelArena
{
    /// <summary>
    /// Parameterless constructor, so a loader can create the object first and then set properties
    /// one by one.
    /// </summary>
    public ModelArena()
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="otherId">对应的表数据id值</param>
    /// <param name="time">胜利时所用时间</param>
    /// <param name="take">超车数</param>
    /// <param name="destroyIntegral">摧毁赛车的数量</param>
    /// <param name="endDistance">赢得竞赛时，与黑公爵相隔的距离</param>
    public ModelArena(int otherId, float time, int take, int destroyIntegral, float endDistance)
    {
        // Stored in this order; the parameter named take lands in OverTakeIntegral and is widened
        // from int to float.
        OtherID = otherId;
        WinTime = time;
        OverTakeIntegral = take;
        // destroyIntegral goes to DestroyCarIntegral; DestroyAiIntegral is not set by this
        // constructor and stays 0.
        DestroyCarIntegral = destroyIntegral;
        // WinIntegral and WinIntegralChallengeAfter are also left at 0 here, so a caller must fill
        // them after construction.
        WinDistance = endDistance;
    }

    /// <summary>
    ///  炎魔 other ID
    /// </summary>
    public int OtherID { get; set; }

    /// <summary>
    /// 胜利的时间 积分
    /// </summary>
    public float WinTime { get; set; }

    /// <summary>
    /// 胜利是与boss相差的距离
    /// </summary>
    public float WinDistance { get; set; }

    /// <summary>
    /// 超车次数
    /// </summary>
    public float OverTakeIntegral { get; set; }

    /// <summary>
    /// 摧毁赛车的积分
    /// </summary>
    public float DestroyCarIntegral { get; set; }

    /// <summary>
    /// 歼灭npc积分
    /// </summary>
    public float DestroyAiIntegral { get; set; }

    /// <summary>
    /// 竞技场  计算胜利的总积分  最终获得的积分
    /// </summary>
    public float WinIntegral { get; set; }
    /// <summary>
    /// 竞技场  挑战之后计算胜利的总积分  最终获得的积分
    /// </summary>
    public float WinIntegralChallengeAfter { get; set; }
}
