/// <summary>
/// 强化正车模
/// </summary>
public class NET_STRENGTHEN_GIRL
{

}

/// <summary>
/// 获取玩家的美女复活记录
/// </summary>
public class GirlReviveLogRequest
{
    /// <summary>
    /// Level whose revive log is requested.
    /// </summary>
    public string levelId { get; set; }
}

/// <summary>
///用于获取用户的某一个车模信息请求
/// </summary>
public class UserGirlRequest
{
    /** 玩家ID **/
    public string uid { set; get; }
    /** 车模ID **/
    public string gid { set; get; }
    // 要增加的等级
    public int value { set; get; }
    // 1正常强化，2银币强化，3时间强化
    public int type { set; get; }
}

/// <summary>
///强化车模后基本信息
/// </summary>
public class StrengthGirlInfo
{
    /// <summary>
    /// Outcome of the strengthening.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// 车模当前等级
    /// </summary>
    public int level { set; get; }
    /// <summary>
    /// 沙金
    /// </summary>
    public int gold { set; get; }
    /// <summary>
    /// 强化车模的血量增加
    /// </summary>
    public float bloodAdd { set; get; }
    /// <summary>
    /// 强化车模的n2o增加
    /// </summary>
    public float n2Add { set; get; }
    /// <summary>
    /// 强化车模的无敌时间
    /// </summary>
    public float invincibleTime { set; get; }
    /// <summary>
    /// 强化车模的鬼魂模式时间
    /// </summary>
    public float ghostTime { set; get; }
    /// <summary>
    /// 强化车模的狂暴模式
    /// </summary>
    public float roadBarTime { set; get; }
}
