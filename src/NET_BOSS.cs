using System;
using System.Collections.Generic;

/// <summary>
/// Reply for a boss race. The counters are public fields and the identity and status are
/// properties, so a serializer has to handle both kinds of member.
/// </summary>
public class BossRespone
{
	/// <summary>
	/// -1为未参与QTE  0为不掉血  大于0为掉血
	/// </summary>
	public int commDamage;
	/// <summary>
	/// Number of players taking part, as sent by the server.
	/// </summary>
	public int joinCount;
	public int commQTE;
	public int qte;
	public int qteCrit;
	/// <summary>
	/// Float bonus to attack, kept apart from the integer QTE counters.
	/// </summary>
	public float atkAdd;
    /// <summary>
    /// Player and arena this reply belongs to.
    /// </summary>
    public string uid { get; set; }
    public string racetype { get; set; }
    public bool splitData { get; set; }
    /// <summary>
    /// Shared result wrapper; read it before trusting the numbers above.
    /// </summary>
    public HResult result { get; set; }
}
/// <summary>
/// 获取排名
/// </summary>
public class LeaderBordFreeCity
{
    /// <summary>
    /// Ranked entries for the board. The caller's own entry comes separately in rank.
    /// </summary>
    public List<Rank> ranks { set; get; }
    /// <summary>
    /// 当前用户排名
    /// </summary>
    public Rank rank { get; set; }
    /// <summary>
    /// Outcome of the ranking request.
    /// </summary>
    public HResult result { get; set; }
}

/// <summary>
/// One row of a leaderboard, also reused inside BossInfo.
/// </summary>
public class Rank
{
    /// <summary>
    /// Display data for the row's car, held as public fields next to the property-based player
    /// data.
    /// </summary>
    public float addition;
    public string carPrefab;
    public string initScale;

	/// <summary>
	/// Nested base profile of the ranked player, as a public field.
	/// </summary>
	public UserBaseInfo baseInfo;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 玩家id
    /// </summary>
    public string uid { get; set; }
	/// <summary>
    /// 当前排名
    /// </summary>
    public int number { get; set; }
    /// <summary>
    /// 玩家积分
    /// </summary>
    public double hurtValue { get; set; }
	/// <summary>
	/// 性别
	/// </summary>
	public int gender { get; set; }
	/// <summary>
	/// 车等级
	/// </summary>
	public string pcarGrade{ get; set; }
	/// <summary>
	/// 玩家拥有的车ID
	/// </summary>
	public string pcarName { get; set; }
    /// <summary>
    /// 寝衣ID
    /// </summary>
    public int avatar { get; set; }
    /// <summary>
    /// 助威次数
    /// </summary>
    public int helpCount { get; set; }
    /// <summary>
    /// 是否为自己的排行
    /// </summary>
    public bool isSelf { get; set; }
    /// <summary>
    /// 车头ID
    /// </summary>
    public string pcardId { get; set; }
    /// <summary>
    /// 用户id
    /// </summary>
    public string id { get; set; }
    /// <summary>
    /// 是否助威过
    /// </summary>
    public bool isCurrentHelp { get; set; }
}

/// <summary>
/// 免费领取强化次数
/// </summary>
public class FreesStrengthRequest
{
    /// <summary>
    /// 玩家的ID
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// 领取的类型 :1为老虎机、2为竞技场
    /// </summary>
    public int type { set; get; }
}
/// <summary>
/// 获取竞技场排行（竞速模式）
/// </summary>
public class NET_RACEREQ
{    
    /// <summary>
	/// 玩家ID
	/// </summary>
	public string uid { get; set; }

	/// <summary>
	/// 请求竞技场
	/// </summary>
	public string racetype { get; set; }

    /// <summary>
    /// 竞技场类型
    /// 1为校内
    /// 2为省现
    /// 3为国赛
    /// </summary>
    public int racelevel { get; set; }	
}
//获取本次BOSS房间的人数
public class NET_BOSSPLAYERNUM
{
    /// <summary>
    /// 玩家id
    /// </summary>
    public string uid { get; set; }
}
/// <summary>
/// 同步冠军模式的 boss 状态
/// </summary>
public class BossRequest
{
    /** 玩家ID **/
    public string uid { set; get; }
    /** 道具ID(副本复活) **/
    public string itemid { set; get; }

    /// <summary>
    /// Start and end bounds sent with the boss sync request.
    /// </summary>
    public int start { set; get; }
    public int end { set; get; }
    /// <summary>
    /// Boss play state carried as a string, also echoed in NET_ENDBOSS.bossPlay.
    /// </summary>
    public String bossPlay { set; get; }
}

/// <summary>
/// 副本复活物品信息
/// </summary>
public class NET_COPYCDINFO
{
    /// <summary>
    /// 玩家id
    /// </summary>
    public string uid { get; set; }
    /// <summary>
    /// 查询结果 1成功 -2沙金不足  -3 钻石不足 -4 医疗针筒不足 
    /// </summary>
    public HResult result { get; set; }
    /// <summary>
    /// 当前cd时间
    /// </summary>
    public long cdTime { get; set; }
    /// <summary>
    /// 物品当前伤害
    /// </summary>
    public float hurt { get; set; }
    /// <summary>
    /// Total property value for the revive item, matching BossItem.allProperty.
    /// </summary>
    public float allProperty { get; set; }
    /// <summary>
    /// 上正式赛复活
    /// </summary>
    public string[] reviveCost { get; set; }
    /// <summary>
    /// 用户在冠军模式中能打到的最高伤害
    /// </summary>
    public int userHurt { get; set; }
    /// <summary>
    /// 玩家当前血量
    /// </summary>
    public int currentHP { get; set; }
    /// <summary>
    ///玩家最高血量
    /// </summary>
    public int limitHP { get; set; }
    /// <summary>
    /// 使用金币复活的价格
    /// </summary>
    public int gold;
    /// <summary>
    /// 复活使用的道具
    /// </summary>
    public List<BossItem> items;
    /// <summary>
    /// 复活免费
    /// </summary>
    public int feeReviveCount { get; set; }
}
/// <summary>
/// Revive item offered in a boss battle. All members are public fields.
/// </summary>
public class BossItem{
	/// <summary>
    /// 道具id
    /// </summary>
    public string id;
    /// <summary>
    /// 伤害
    /// </summary>
    public float hurt;
    /// <summary>
    /// 最大伤害
    /// </summary>
    public float maxHurt;
    /// <summary>
    /// 总属性
    /// </summary>
    public float allProperty;
    /// <summary>
    /// 概率/上正式赛
    /// </summary>
    public float probability;
	/// <summary>
	/// 是否是最大伤害
	/// </summary>
	public bool isMax;

    /// <summary>
    /// Cost entries for using this item, as strings like reviveCost.
    /// </summary>
    public string[] cost;
}
/// <summary>
/// 用于获取用户信息
/// </summary>
public class GotoBossInfoRequest
{
    /// <summary>
    /// Result wrapper held as a public field rather than a property.
    /// </summary>
    public HResult result;
    /// <summary>
    /// Time values sent as strings.
    /// </summary>
    public string[] time; 
    /// <summary>
    /// Declared with System.String; this is the same type as string.
    /// </summary>
    public String uid { set; get; }

	/// <summary>
	/// One entry per boss returned for this player.
	/// </summary>
	public List<BossInfo> bossInfos;
}

/// <summary>
/// State of one boss. limitHP and currentHp are integer fields, while bossHP is a float property.
/// </summary>
public class BossInfo
{
    /// <summary>
    /// Owner of this boss record.
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// Position of this boss in the list returned by the server.
    /// </summary>
    public int index { get; set; }
    /// <summary>
    /// isOver and isStart are separate flags, so a boss can be reported as neither started nor
    /// over.
    /// </summary>
    public bool isOver { get; set; }
    public bool isStart { get; set; }
    /// <summary>
    /// Remaining boss health as a float, distinct from the integer currentHp field.
    /// </summary>
    public float bossHP { get; set; }
    /// <summary>
    /// Number of players who joined this boss fight.
    /// </summary>
    public int joinCount { set; get; }
	/// <summary>
	/// Maximum health as an integer field.
	/// </summary>
	public int limitHP;
    /// <summary>
    /// Boss defense value.
    /// </summary>
    public int defense;
	/// <summary>
	/// Current health as an integer field; the name differs in case from NET_COPYCDINFO.currentHP.
	/// </summary>
	public int currentHp;
    /// <summary>
    /// Full ranking for this boss, with the caller's own row in rank.
    /// </summary>
    public List<Rank> ranks { set; get; }
    public Rank rank { get; set; }
    /// <summary>
    /// Time value in long form, in the same units as the other long timestamps.
    /// </summary>
    public long time { get; set; }
    /// <summary>
    /// Boss level; NET_HITBOSS.count is documented as equal to it.
    /// </summary>
    public int bossLevel { get; set; }
}
/// <summary>
/// Request for user info. queryUid names the player being looked at, while uid is the caller.
/// </summary>
public class UserInfoRequest
{
    /// <summary>
    /// Caller's player id.
    /// </summary>
    public string uid { get; set; }//player id
    public string account { get; set; }//玩家账号
    /// <summary>
    /// Session or server id sent along with the account.
    /// </summary>
    public string sid { get; set; }
    /// <summary>
    /// Id of the player whose info is wanted.
    /// </summary>
    public string queryUid { get; set; }//点击玩家获取玩家信息
}
/// <summary>
/// 完成BOSS圈子
/// </summary>
public class NET_ENDBOSS
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 请求arenaID
	/// </summary>
	public string racetype{ get; set; }

	/// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// 冠军模式返回结果
    /// </summary>    返回结果:0为失败 -1为没有圈 1为成功
    public int result { get; set; }

    /// <summary>
    /// 冠军模式提示信息
    /// </summary>
    public string text { get; set; }

    /// <summary>
    /// Boss play state returned as a string, in the same form as BossRequest.bossPlay.
    /// </summary>
    public String bossPlay { get; set; }
}
/// <summary>
/// 请求挑战BOSS（冠军模式）
/// </summary>
public class NET_HITBOSS
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

    /// <summary>
    /// 玩家造成的伤害
    /// </summary>
    public int damage{ get; set; }

    /// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// BOSS 当前剩余血量
    /// </summary>
    public int remain { get; set; }

    /// <summary>
    /// 1为氮气加速 3为漂移增加 4为碰撞特效
    /// </summary>
    public int attackType { get; set; }
	/// <summary>
	/// 第几次攻击==bosslevel
	/// </summary>
    public int count{ set; get; }
}

/// <summary>
/// 请求BOSS信息
/// </summary>
public class NET_BOSSINFO
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 请求arenaID
	/// </summary>
    public string racetype { get; set; }

    /// <summary>
    /// 是否分包
    /// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// 返回BOSS剩余血量
    /// </summary>
    public int health { get; set; }

    /// <summary>
    /// 击杀玩家
    /// </summary>
    public FriendItem killer { get; set; }
}
