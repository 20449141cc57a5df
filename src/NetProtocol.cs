/*
 * Describes the data carried by protocol messages: connection handshake, login, user records,
 * stamina, levels, races, rankings, items, friends and login awards. Almost every class is a plain
 * holder of auto-properties or public fields with no logic. NET_GETPOWER is one exception: its
 * write-only currentTime and nextTime setters turn timestamps into DateTime values through
 * NetUtil.UtcToDateTime. NET_ITEMAMOUNT.ItemList is the other: its getters rebuild a typed object
 * from its content dictionary on every read. Unassigned int codes read as 0 and unassigned arrays,
 * lists and nested objects read as null, so several documented meanings of 0 also apply to
 * messages that were never filled in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 连接信息请求
/// </summary>
public class NET_CONNECT_RESP
{
    /// <summary>
    /// 返回公钥
    /// </summary>
    public string publicKey { get; set; }

    /// <summary>
    /// 服务器随机数
    /// </summary>
    public string randomeString { get; set; }

    /// <summary>
    /// 结果
    /// </summary>
    public int result { get; set; }

    /// <summary>
    /// 0表示不需要验证，1表示验证
    /// </summary>
    public int type { get; set; }
}

/// <summary>
/// Sessionid验证
/// </summary>
public class NET_VERIFY_SESSIONID
{
    /// <summary>
    /// 消息uid
    /// </summary>
    public string uid { get; set; }

	/// <summary>
    /// 会话id
    /// </summary>
    public string sessionId { get; set; }

}

/// <summary>
/// seq is a long so a millisecond count fits without overflow; an int tops out at 2,147,483,647 ms,
/// about 24.8 days.
/// </summary>
public class NET_CONNECT_REQ
{
    /// <summary>
    /// 登录账号名
    /// </summary>
    public string account { get; set; }

    /// <summary>
    /// Uid
    /// </summary>
    public string uid { get; set; }

    /// <summary>
    /// 序列号  当前时间毫秒数
    /// </summary>
    public long seq { get; set; }

    /// <summary>
    /// CS端的设备序号
    /// </summary>
    public string fingerprint { get; set; }

    /// <summary>
    /// RSA公钥加密数据.Des加密密钥.128位的MD5
    /// </summary>
    public string publicKey { get; set; }
}

/// <summary>
/// Server-Login
/// </summary>
public class NET_LOGIN
{
    /// <summary>
    /// 设备序列号
    /// </summary>
    public string deviceId { get; set; }

    /// <summary>
    /// 登录账号名
    /// </summary>
    public string account { get; set; }

    /// <summary>
    /// A plain flag with no logic in this class; it is false unless assigned.
    /// </summary>
    public bool splitData {
        get;
        set;
    }

    /// <summary>
    /// Nested user record that stays null unless assigned, so check it before reading its members.
    /// </summary>
    public NET_USER user
    {
        get;
        set;
    }

    /// <summary>
    /// 基本信息
    /// </summary>
    public NET_USEREXTRA user_extra { get; set; }

    /// <summary>
    /// 0表示成功 1表示新号 2表示失败(需客户端处理)
    /// </summary>
    public int status { get; set; }

    /// <summary>
    /// cs生成的sid.CS端生成的message流水号. 当前Message更新
    /// </summary>
    public string sid { get; set; }
}

/// <summary>
/// Server-Exit
/// </summary>
public class NET_EXIT { 
//    退出账号赛跑
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 结果
	/// </summary>
	public int result {
		// result is an int that reads 0 when never assigned; text holds the matching description
		// and is null until set.
		get;
		set;
	}

	/// <summary>
	/// 结果描述
	/// </summary>
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Holds the same account, deviceId, user, user_extra and status fields as NET_LOGIN, plus
/// deviceLog, secret, type and an HResult result. Here sid is an int, while NET_LOGIN.sid is a
/// string, so copying one into the other needs a conversion.
/// </summary>
public class NET_ADDUSER {

    public DeviceLog deviceLog;

    /// <summary>
    /// 设备序列号
    /// </summary>
    public string deviceId { get; set; }

    /// <summary>
    /// 登录账号名
    /// </summary>
    public string account { get; set; }

    public bool splitData
    {
        get;
        set;
    }

    public NET_USER user
    {
        get;
        set;
    }

    /// <summary>
    /// 基本信息
    /// </summary>
    public NET_USEREXTRA user_extra { get; set; }

    /// <summary>
    /// 0表示成功 1表示新号 2表示失败(需客户端处理)
    /// </summary>
    public int status { get; set; }

    /// <summary>
    /// 数字ID
    /// </summary>
    public int sid { get; set; }

    /// <summary>
    /// 加密震动分摊密钥
    /// </summary>
    public string secret { get; set; }

    public int type { get; set; }

    /// <summary>
    /// An HResult object rather than the int result codes of messages such as NET_EXIT, so it is
    /// null until assigned.
    /// </summary>
    public HResult result { get; set; }
}

/// <summary>
/// service返回的消息结构体：
/// </summary>
public class Response
{
    /// <summary>
    /// 命令字
    /// </summary>
    public short cmd { get; set; }

    /// <summary>
    /// 流水号
    /// </summary>
    public int seq { get; set; }

    /// <summary>
    /// 消息体结构体字符串
    /// </summary>
    public NET_ADDUSER body { get; set; }
}

/// <summary>
/// Its status uses the same 0/1/2 meaning as NET_LOGIN. Because an int defaults to 0 and 0 is the
/// documented success value, a status that was never filled in reads as success rather than
/// failure.
/// </summary>
public class NET_GETUSERINFO {

	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	 /// <summary>
    /// 基本信息
    /// </summary>
    public NET_USEREXTRA user_extra { get; set; }

    public bool splitData
    {
        get;
        set;
    }

    public NET_USER user
    {
        get;
        set;
    }

	/// <summary>
	/// 0表示成功 1表示新号 2表示失败(需客户端处理)
	/// </summary>
	public int status {
		get;
		set;
	}

}

public class NET_SETUNION {
//    选择车队
//	行为状态请求，只有选择和未选择车队两种状态
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 车队ID
	/// </summary>
	public int unionid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// result reads 0 and text reads null when the message carries no outcome; unionid likewise
	/// reads 0 until set.
	/// </summary>
	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_GETUNION {
//    车队查询
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 车队ID
	/// </summary>
	public int unionid {
		get;
		set;
	}
}

public class NET_SETNAME {
//    车队称谓
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 车手新名字
	/// </summary>
	public string newNickName {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
	    get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Uses the same newNickName property name as NET_SETNAME for the name it reports.
/// </summary>
public class NET_GETNAME {
//	获取称谓
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 车手名字
	/// </summary>
	public string newNickName {
		get;
		set;
	}
}

public class NET_GETPOWER {
    public string uid
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// 状态码
    /// </summary>
    public int code
    {
        get;
        set;
    }

    /// <summary>
    /// 返回信息
    /// </summary>
    public string text
    {
        get;
        set;
    }

    /// <summary>
    /// No relation between strength, maxStrength and extraStrength is enforced here; for example
    /// strength 120 with maxStrength 100 is stored as is.
    /// </summary>
    public int strength
    {
        get;
        set;
    }

    public int maxStrength
    {
        get;
        set;
    }

    public int extraStrength
    {
        get;
        set;
    }

    /// <summary>
    /// Filled only through the currentTime setter; until then it holds DateTime.MinValue, the
    /// default for DateTime.
    /// </summary>
    public DateTime localCurTime
    {
        get;
        set;
    }

    /// <summary>
    /// Filled only through the nextTime setter, otherwise DateTime.MinValue.
    /// </summary>
    public DateTime localNextTime
    {
        get;
        set;
    }
    /// <summary>
    /// Write-only: the raw long is not stored. It goes straight to NetUtil.UtcToDateTime and only
    /// the converted DateTime survives, so the original number cannot be read back from this
    /// object.
    /// </summary>
    public long currentTime{ set{
            localCurTime = NetUtil.UtcToDateTime(value);
        }}

    /// <summary>
    /// Same conversion as currentTime; assigning again replaces localNextTime with the newer
    /// result.
    /// </summary>
    public long nextTime{ set{
            localNextTime = NetUtil.UtcToDateTime(value);
        }}

}

/// <summary>
/// Carries the code, text, strength and extraStrength fields of NET_GETPOWER, but has no
/// maxStrength and no timestamp fields.
/// </summary>
public class NET_GETMAXPOWER {
    public string uid
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// 状态码
    /// </summary>
    public int code
    {
        get;
        set;
    }

    /// <summary>
    /// 返回信息
    /// </summary>
    public string text
    {
        get;
        set;
    }

    public int strength
    {
        get;
        set;
    }

    public int extraStrength
    {
        get;
        set;
    }

}

/// <summary>
/// Bundles one user's records. result, user, userPcar, userGirl, userCards and userWeapon are each
/// null until assigned, while challengeScore defaults to 0.
/// </summary>
public class UserBaseInfo {

    public HResult result
    {
        get;
        set;
    }

    public NET_USER user
    {
        get;
        set;
    }
    
    public UserPcar userPcar
    {
        get;
        set;
    }

    public UserGirl userGirl
    {
        get;
        set;
    }

    /// <summary>
    /// A List rather than an array, so cards can be added after it is filled; it is null until
    /// assigned.
    /// </summary>
    public List<Card> userCards
    {
        get;
        set;
    }

    public UserWeapon userWeapon
    {
        get;
        set;
    }

    public int challengeScore
    {
        get;
        set;
    }
}

/// <summary>
/// value is the stamina total after the purchase, not the amount bought, so it should replace the
/// local figure rather than be added to it. With n = 5 and a prior 20, value would already read 25.
/// </summary>
public class NET_BUY_STRENGTH {

    public string uid
    {
        get;
        set;
    }

    /// <summary>
    /// 购买几点体力
    /// </summary>
    public int n
    {
        set;
        get;
    }

    public bool splitData
    {
        get;
        set;
    }

    public HResult result
    {
        get;
        set;
    }

    /// <summary>
    /// 购买后的玩家体力值
    /// </summary>
    public int value
    {
        get;
        set;
    }

    /// <summary>
    /// 此次购买后的钻石花费
    /// </summary>
    public int cost
    {
        get;
        set;
    }

}

/// <summary>
/// gender 0 means male and is also the int default, so an unset gender reads as male.
/// </summary>
public class NET_CHANGE_GENDER {
//    性别切换 .登陆时会下发 客户端不能改变性别
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 性别 男0 , 女1
	/// </summary>
	public int gender {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Avatar indexes restart at 0 for each gender, so avatar alone does not identify a picture without
/// gender. The 0-4 range is not checked here, and unlike NET_CHANGE_AVATAR this class has no
/// splitData, result or text.
/// </summary>
public class NET_CHANGE_AVATARSEX {
//    头像切换
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 性别 男0 , 女1
	/// </summary>
	public int gender {
		get;
		set;
	}
	
	/// <summary>
	/// 头像 男0-4 女0-4
	/// </summary>
	public int avatar {
		get;
		set;
	}
}

/// <summary>
/// Carries avatar without gender, so the gender it applies to is not part of this message. Because
/// 0 is both the default and a valid index, an unset avatar cannot be told apart from picking the
/// first one.
/// </summary>
public class NET_CHANGE_AVATAR {
//    头像切换
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 头像 男0-4 女0-4
	/// </summary>
	public int avatar {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Has the same members as NET_GETUSERINFO: uid, splitData, user, user_extra and status.
/// </summary>
public class NET_GAMEINFO {

	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
    public bool splitData
    {
        get;
        set;
    }

    public NET_USER user
    {
        get;
        set;
    }

	/// <summary>
	/// 使用的车型
	/// </summary>
	public NET_USEREXTRA user_extra {
		get;
		set;
	}
	
	/// <summary>
	/// 0表示成功 1表示新号 2表示失败(需客户端处理)
	/// </summary>
	public int status {
		get;
		set;
	}
}

/// <summary>
/// Only a result code and its text; result reads 0 when unset.
/// </summary>
public class NET_SETGAMEINFO {

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_LELEVELS_OPEN {

	/// <summary>
	/// uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 关卡id
	/// </summary>
	public string levelid {
		get;
		set;
	}

    public string stageid
    {
        get;
        set;
    }
	
	/// <summary>
	/// 是否开启
	/// </summary>
	public int open {
		get;
		set;
	}
	
    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 返回结果列表
	/// </summary>
	public UserLevelInfoItem[] list {
		// Null until assigned, so check it before iterating.
		get;
		set;
	}
	
}

/// <summary>
/// Same members as NET_LELEVELS_OPEN except stageid.
/// </summary>
public class NET_LELEVEL_OPEN {

	/// <summary>
	/// uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 关卡id
	/// </summary>
	public string levelid {
		get;
		set;
	}
	
	/// <summary>
	/// 是否开启
	/// </summary>
	public int open {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 返回结果列表
	/// </summary>
	public UserLevelInfoItem[] list {
		get;
		set;
	}
	
}

public class NET_LOST_LEVEL {

	
	/// <summary>
	/// 关卡id
	/// </summary>
	public string levelid {
		get;
		set;
	}

    /// <summary>
    /// 任务id list
    /// </summary>
    public string[] taskIds {
        get;
        set;
    }

	
	/// <summary>
	/// 星星
	/// </summary>
	public int star {
		get;
		set;
	}
	
	/// <summary>
	/// 称号
	/// </summary>
	public TitleSaveValue chenghaoRequest {
		get;
		set;
	}
	
	/// <summary>
	/// 采集
	/// </summary>
	public UserLevelCollecting collecting {
		get;
		set;
	}

    public string uid
    {
        get;
        set;
    }

    public int bestRecord
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// An int counter that reads 0 when the sender leaves it out.
    /// </summary>
    public int failures
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}

    public string secret
    {
        get;
        set;
    }

}

public class NET_SINGLE_LEVEL {

	
	/// <summary>
	/// 关卡id
	/// </summary>
	public string levelid {
		get;
		set;
	}

    public string uid
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
	
}

/// <summary>
/// Nothing in the type limits the array to seven entries, so check Length before indexing into it.
/// </summary>
public class NET_PASS_LEVEL {

	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 从1-7关卡的通关情况
	/// </summary>
	public string[] list {
		get;
		set;
	}

}

public class NET_ISLEVEL_PASS {

    public string uid
    {
        get;
        set;
    }

    /// <summary>
    /// 关卡id
    /// </summary>
    public string levelid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}

}

/// <summary>
/// Same members as NET_LOST_LEVEL except failures.
/// </summary>
public class NET_LEVELBONUS_REQUEST {

    public string uid
    {
        get;
        set;
    }

	/// <summary>
	/// 关卡名
	/// </summary>
	public string levelid {
		get;
		set;
	}

    /// <summary>
    /// 任务id list
    /// </summary>
    public string[] taskIds {
        get;
        set;
    }

	/// <summary>
	/// 星星
	/// </summary>
	public int star {
		get;
		set;
	}
	
	/// <summary>
	/// 称号
	/// </summary>
	public TitleSaveValue chenghaoRequest {
		get;
		set;
	}
	
	/// <summary>
	/// 采集
	/// </summary>
	public UserLevelCollecting collecting {
		get;
		set;
	}

    public int bestRecord
    {
        get;
        set;
    }
	
    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	} 

    public string secret
    {
        get;
        set;
    }

}

public class NET_TUTORLEVEL_GET {

    public string uid
    {
        get;
        set;
    }

	/// <summary>
	/// 新手教程状态
	/// </summary>
	public int step {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Same members as NET_TUTORLEVEL_GET. step 0 (not started) is also the int default, so an unset
/// step reads as not started, and values above 3 are not rejected here.
/// </summary>
public class NET_TUTORLEVEL_SENT {

    public string uid
    {
        get;
        set;
    }

	/// <summary>
	/// 教程进度 0未开始 1 CG阶段 2 新手阶段 3已完成教程CG
	/// </summary>
	public int step {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
	
}

/// <summary>
/// open 0 means closed and is the int default, so a level counts as closed unless 1 is set. This
/// message has no splitData, result or text.
/// </summary>
public class NET_SINGLELEVEL_OPEN {
	public string uid {
		get;
		set;
	}

    /// <summary>
    /// 开放的关卡id
    /// </summary>
    public string levelid {
		get;
		set;
	}

    /// <summary>
    /// 0 为关闭, 1位打开.
    /// </summary>
    public int open {
		get; set;
	}
}

/// <summary>
/// As with NET_PASS_LEVEL, the seven-entry size is not enforced, so check list.Length first.
/// </summary>
public class NET_ALLLEVEL_OPEN {

	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 从1-7关卡选项的开启情况
	/// </summary>
	public string[] list {
		get;
		set;
	}
}

/// <summary>
/// opened uses 0 for not open, which is also its default, so an unfilled config reads as closed;
/// levelopen stays null until assigned.
/// </summary>
public class NET_KOCONFIG {
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 赛跑开关
	/// </summary>
	public string racetype {
		get;
		set;
	}
	
	/// <summary>
	/// 开放等级
	/// </summary>
	public int racelevel {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 被开启的关卡
	/// </summary>
	public int[] levelopen {
		get;
		set;
	}
	
	/// <summary>
	/// 返回结果 0表示未开放 1表示已开放
	/// </summary>
	public int opened {
		get;
		set;
	}
	
}

public class SingleLevelOpen {
	public string uid {
		get;
		set;
	}

    public string chapterId
    {
        get;
        set;
    }
}

/// <summary>
/// Shares uid, racetype, racelevel and splitData with NET_KOCONFIG, but reports timeopen and
/// dayopen in place of levelopen and opened.
/// </summary>
public class NET_UNIONCONFIG {
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 赛跑开关
	/// </summary>
	public string racetype {
		get;
		set;
	}
	
	/// <summary>
	/// 开放等级
	/// </summary>
	public int racelevel {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 本周开启
	/// </summary>
	public int timeopen {
		get;
		set;
	}
	
	/// <summary>
	/// 参与次数
	/// </summary>
	public int dayopen {
		get;
		set;
	}
	
}

public class NET_UNIONLIST {
	
	public UnionList[] unions {
		get;
		set;
	}

	/// <summary>
	/// Each entry pairs a numeric id with the text shown for it; unions itself is null until
	/// assigned.
	/// </summary>
	public class UnionList
    {
        /// <summary>
        /// 对应的数值
        /// </summary>
        public int id
        {
            get;
            set;
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }
}

/// <summary>
/// The property is spelled levelId with a capital I, unlike the levelid of the other level messages
/// here, so code that maps by name must use this exact spelling.
/// </summary>
public class NET_LEVELREVIVEREQUEST {

	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 关卡名
	/// </summary>
	public string levelId {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_NEWHANDREQ {

	/// <summary>
	/// uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public string info
    {
        get;
        set;
    }
}

public class NET_KORACE {
//    记录KO赛跑
	
	/// <summary>
	/// 赛跑id
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	
	/// <summary>
	/// 赛跑等级
	/// </summary>
	public int racelevel {
		get;
		set;
	}
	
	/// <summary>
	/// 赛跑类型
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}

    public string secret
    {
        get;
        set;
    }
}

/// <summary>
/// Same members as NET_KORACE minus secret; NET_HONORRACE has this same shape.
/// </summary>
public class NET_UNIONRACE {
//    记录车队赛跑
	
	/// <summary>
	/// 赛跑id
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	
	/// <summary>
	/// 赛跑等级
	/// </summary>
	public int racelevel {
		get;
		set;
	}
	
	/// <summary>
	/// 赛跑类型
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}
 
 
public class NET_HONORRACE {
//    荣誉赛跑
	
	/// <summary>
	/// 赛跑id
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	
	/// <summary>
	/// 赛跑等级
	/// </summary>
	public int racelevel {
		get;
		set;
	}
	
	/// <summary>
	/// 赛跑类型
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_RACECONFIG_0 {
	
	/// <summary>
	/// 车队赛跑和KO赛跑
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	public NET_RANDOMUSER random {
		get;
		set;
	}
	
	public string name {
		get;
		set;
	}
	
	public string days {
		get;
		set;
	}
	
	public StringPair[] timeconfig {
		get;
		set;
	}
	
	/// <summary>
	/// scoreconfig, racecountconfig, gold_cost and playerscount are independent arrays; nothing
	/// here ties their lengths together, so index each one against its own Length.
	/// </summary>
	public int[] scoreconfig {
		get;
		set;
	}
	
	public int[] racecountconfig {
		get;
		set;
	}

    public int[] gold_cost
    {
        get;
        set;
    }

    public int[] playerscount
    {
        get;
        set;
    }

    string[] notification { get; set; }

}

public class NET_RACECONFIG_1 {
	
	/// <summary>
	/// 车队赛跑和KO赛跑
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	public string name {
		get;
		set;
	}
	
	public int startday {
		get;
		set;
	}
	
	public int endday {
		get;
		set;
	}
	
	public string starttime {
		get;
		set;
	}
	
	public string endtime {
		get;
		set;
	}
	
	public int member {
		get;
		set;
	}
	
	public int racelimit {
		get;
		set;
	}

    public int refilllimit
    {
        get;
        set;
    }
	
	public int cost {
		get;
		set;
	}
	
	public int members {
		get;
		set;
	}
	
	public int filllimit {
		get;
		set;
	}

    /// <summary>
    /// A single int here, while NET_RACECONFIG_0.gold_cost is an int array.
    /// </summary>
    public int gold_cost
    {
        get;
        set;
    }
	
}

public class NET_RACECONFIG_2 {
	
	/// <summary>
	/// 荣誉赛跑
	/// </summary>
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	public string name {
		get;
		set;
	}
	
	/// <summary>
	/// Uses FreeCityRaceTimeConfig entries, whereas NET_RACECONFIG_0.timeconfig holds StringPair
	/// entries.
	/// </summary>
	public FreeCityRaceTimeConfig[] timeconfig {
		get;
		set;
	}

    public string reborncosttype
    {
        get;
        set;
    }

    public int reborncostvalue
    {
        get;
        set;
    }
	
}

public class NET_BEGINGAME {

    public string uid
    {
        get;
        set;
    }
	
	public int racelevel {
		get;
		set;
	}
	
	public string racetype {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}

    public string secret
    {
        get;
        set;
    }
}

/// <summary>
/// Same members as NET_BEGINGAME plus gold and mark.
/// </summary>
public class NET_ENDGAME {

    public string uid
    {
        get;
        set;
    }
	
	public int racelevel {
		get;
		set;
	}
	
	public int gold {
		get;
		set;
	}
	
	public int mark {
		get;
		set;
	}
	
	public string racetype {
		get;
		set;
	}

    public string secret
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_RANDOMUSER {

    public string uid
    {
        get;
        set;
    }
	
	public string racetype {
		get;
		set;
	}
	
	public int racelevel {
		get;
		set;
	}

    public int dicecount
    {
        get;
        set;
    }

    public int requestplayers
    {
        get;
        set;
    }
	
    public bool splitData
    {
        get;
        set;
    }
	
	public string[] nicknames {
		get;
		set;
	}
	
	/// <summary>
	/// nicknames, uids and cars are separate arrays whose lengths the type does not tie together,
	/// so check each Length before indexing.
	/// </summary>
	public string[] uids {
		get;
		set;
	}
	
	public Car[] cars {
		get;
		set;
	}
	
	public int code {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
	
	/// <summary>
	/// The type does not keep dice.Length equal to dicecount; for example dicecount 3 with a
	/// two-element dice array is stored unchanged.
	/// </summary>
	public int[] dice {
		get;
		set;
	}
	
	public int random {
		get;
		set;
	}
}

public class NET_USERRANK {
//    获取用户排名
	
	/// <summary>
	/// 玩家uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// kors
	/// </summary>
	public string type {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 名次
	/// </summary>
	public int rank {
		get;
		set;
	}
	
	/// <summary>
	/// 比赛成绩
	/// </summary>
	public double score {
		get;
		set;
	}
	
	/// <summary>
	/// 玩家列表
	/// </summary>
	public UserRankInfo[] list {
		get;
		set;
	}

}

/// <summary>
/// Same members as NET_USERRANK except type.
/// </summary>
public class NET_CARLEADER {

    /// <summary>
    /// 玩家uid
    /// </summary>
    public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 名次
	/// </summary>
	public int rank {
		get;
		set;
	}
	
	/// <summary>
	/// 比赛成绩
	/// </summary>
	public double score {
		get;
		set;
	}
	
	/// <summary>
	/// 玩家列表
	/// </summary>
	public UserRankInfo[] list {
		get;
		set;
	}
}

public class InfoList {

	public string uid {
		get;
		set;
	}

    public List<string> list
    {
        get;
        set;
    }
}

/// <summary>
/// difficulty values run 1 to 3 per the comment, so the int default 0 falls outside that range. The
/// two lists are independent and can differ in length.
/// </summary>
public class StagesFinishingStatus
{
    /// <summary>
    /// 0未通关，1通关
    /// </summary>
    public List<string> stages { get; set; }

    /// <summary>
    /// 1，2，3对应简单、困难、噩梦
    /// </summary>
    public List<int> difficulty { get; set; }
}

/// <summary>
/// Nothing keeps levelid, challengetimes, total_challengetimes, passed and status the same length.
/// </summary>
public class LevelItemStatus {

    public List<string> levelid
    {
        get;
        set;
    }

    public List<int> challengetimes
    {
        get;
        set;
    }

    public List<int> total_challengetimes
    {
        get;
        set;
    }

    public List<int> passed
    {
        get;
        set;
    }

	/// <summary>
	/// A public field rather than a property, and null until assigned like the lists above.
	/// </summary>
	public List<int> status;
}

public class NET_RACERANK {
	
	public string racetype {
		get;
		set;
	}
	
	public int racelevel {
		get;
		set;
	}

    public string uid
    {
        get;
        set;
    }

    /// <summary>
    /// start and end are plain ints with no ordering check; start greater than end is not rejected
    /// here.
    /// </summary>
    public int start
    {
        get;
        set;
    }

    public int end
    {
        get;
        set;
    }
    public bool splitData
    {
        get;
        set;
    }

    public int level
    {
        get;
        set;
    }

	public UserRank[] content {
		get;
		set;
	}

	public class UserRank
	{
		public string id {
			get;
			set;
		}
	
		public string name {
			get;
			set;
		}
	
		/// <summary>
		/// A string here, whereas NET_USERRANK.score is a double, so numeric comparison needs
		/// parsing first.
		/// </summary>
		public string score {
			get;
			set;
		}
	}
}

public class NET_ITEMAMOUNT {
//    查询道具
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    /// <summary>
    /// 查询类型. 空白是全部, 指定类型查指定类型
    /// </summary>
    public string type {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// 返回列表
    /// </summary>
    public ItemList[] list {
        get;
        set;
    }

    /// <summary>
    /// id names the entry and content holds its raw key/value pairs. Each typed getter below
    /// converts the whole dictionary, and nothing here records which type content actually
    /// describes, so the caller must pick the getter that matches the type it queried.
    /// </summary>
    public class ItemList
    {
        /// <summary>
        /// ItemId
        /// </summary>
        public string id
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned; each typed getter passes it as is to NetUtil.DictionaryToClass.
        /// </summary>
        public Dictionary<string, string> content
        {
            get;
            set;
        }

        /// <summary>
        /// No backing field: every read calls NetUtil.DictionaryToClass again, so read once into a
        /// local when the value is used repeatedly.
        /// </summary>
        public Item item
        {
            get
            {
                return NetUtil.DictionaryToClass<Item>(content);
            }
        }

        /// <summary>
        /// Same per-read conversion as item, targeting Card; the remaining getters follow the same
        /// pattern for their own types.
        /// </summary>
        public Card card
        {
            get
            {
                return NetUtil.DictionaryToClass<Card>(content);
            }
        }

        public ChengHao chenghao
        {
            get
            {
                return NetUtil.DictionaryToClass<ChengHao>(content);
            }
        }

        public Car car
        {
            get
            {
                return NetUtil.DictionaryToClass<Car>(content);
            }
        }

        public Girl girl
        {
            get
            {
                return NetUtil.DictionaryToClass<Girl>(content);
            }
        }

        public FriendItem friend
        {
            get
            {
                return NetUtil.DictionaryToClass<FriendItem>(content);
            }
        }

        public UserN2O n2o
        {
            get
            {
                return NetUtil.DictionaryToClass<UserN2O>(content);
            }
        }
    }
}

/// <summary>
/// informationids and count are separate arrays whose lengths are not tied together by the type.
/// </summary>
public class NET_ADDITEM {
//    发放道具
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 道具类型
	/// </summary>
	public string type {
		get;
		set;
	}
	
	/// <summary>
	/// 道具id
	/// </summary>
	public string[] informationids {
		get;
		set;
	}
	
	/// <summary>
	/// 发放数量
	/// </summary>
	public int[] count {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

/// <summary>
/// Same members as NET_ADDITEM.
/// </summary>
public class NET_CUTITEM {
//    扣除道具
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	
	/// <summary>
	/// 道具类型
	/// </summary>
	public string type {
		get;
		set;
	}
	
	/// <summary>
	/// 道具id
	/// </summary>
	public string[] informationids {
		get;
		set;
	}
	
	/// <summary>
	/// 发放数量
	/// </summary>
	public int[] count {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
}

public class NET_RANDOM_FRIEND {
//    查询随机好友关系
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 返回列表
	/// </summary>
	public FriendItem[] list {
		get;
		set;
	}
}

public class NET_ADDFRIEND {
//    增加好友关系
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    /// <summary>
    /// 好友id
    /// </summary>
    public string[] friend_id
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }


	/// <summary>
	/// 返回结果
	/// </summary>
	public int[] result {
		// An int array rather than a single code, unlike NET_FRIENDRESPOND.result.
		get;
		set;
	}
}

/// <summary>
/// Same members as NET_ADDFRIEND.
/// </summary>
public class NET_CUTFRIEND {
//    解除好友关系
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    /// <summary>
    /// 好友id
    /// </summary>
    public string[] friend_id
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 返回结果
	/// </summary>
	public int[] result {
		get;
		set;
	}
}

/// <summary>
/// Same members as NET_RANDOM_FRIEND.
/// </summary>
public class NET_FRIENDLIST {
//    查询好友关系
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    public bool splitData
    {
        get;
        set;
    }
	
	/// <summary>
	/// 返回列表
	/// </summary>
	public FriendItem[] list {
		get;
		set;
	}
}

/// <summary>
/// Same members as NET_ADDFRIEND.
/// </summary>
public class NET_FRIENDREQUEST {
//    好友关系请求
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}

    /// <summary>
    /// 好友id
    /// </summary>
    public string[] friend_id
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 返回结果
	/// </summary>
	public int[] result {
		get;
		set;
	}
}

/// <summary>
/// Takes a single friend_id string, where NET_ADDFRIEND and NET_FRIENDREQUEST take arrays.
/// </summary>
public class NET_FRIENDRESPOND {
//    好友关系应答
	
	/// <summary>
	/// 消息uid
	/// </summary>
	public string uid {
		get;
		set;
	}
	/// <summary>
	/// 好友id
	/// </summary>
	public string friend_id {
		get;
		set;
	}
	
	/// <summary>
	/// 响应值
	/// </summary>
	public string response {
		get;
		set;
	}

    public string secret
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}

}

public class NET_FIND_FRIEND {
	/// <summary>
	/// 发送者uid
	/// </summary>
	public string uid {
		get;
        set;
	}

    /// <summary>
    /// 查询名称
    /// </summary>
    public string nickname
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// 返回结果状态
    /// </summary>
    public HResult result
    {
        get;
        set;
    }

    /// <summary>
    /// 查询结果
    /// </summary>
    public FriendItem[] list
    {
        get;
        set;
    }
}

public class OpenedChapterStageLevel
{
	/// <summary>
	/// Holds FriendItem objects, not uid strings, despite its name.
	/// </summary>
	public List<FriendItem> uids { get; set; }
	public List<LevelProgress> status { get; set; }
}

public class LevelProgress
{
	public string chapterid { get; set; }
	public string stageid { get; set; }
	public string levelid { get; set; }
}

public class NET_AWARDLIST
{
    public string uid
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    public int[] award
    {
        get;
        set;
    }
}

/// <summary>
/// days is a single int beside the per-reward arrays, and no array length is checked against it
/// here.
/// </summary>
public class NET_AWARDCONFIG
{

    public string name
    {
        get;
        set;
    }

    public string[] pcar
    {
        get;
        set;
    }

    public string[] girl
    {
        get;
        set;
    }

    public string[] card
    {
        get;
        set;
    }

    public int days
    {
        get;
        set;
    }

    public int[] gold
    {
        get;
        set;
    }

    public int[] cup
    {
        get;
        set;
    }

    public int[] diamond
    {
        get;
        set;
    }
}

public class NET_GETAWARD
{
    public string uid
    {
        get;
        set;
    }

    public int index
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    public int result
    {
        get;
        set;
    }

    public string text
    {
        get;
        set;
    }
}

/// <summary>
/// Uses public fields rather than properties, carrying only uid and index, the same two inputs as
/// NET_GETAWARD.
/// </summary>
public class AwardRequest
{
    public string uid;
    public int index;
}

public  class EverydayLoginRespone
{
	public HResult result;
	public List<LoginAwardInfo> awardInfo;
	public int accumulateDay;
	public int random;
	public bool isWeekendClaim;
}

/// <summary>
/// isClaim 0 means not yet claimed and is also the int default, so an entry counts as unclaimed
/// unless 1 is set.
/// </summary>
public class LoginAwardInfo
{
    public int loginDays;

    /// <summary>
    /// 0未领取，1已领取
    /// </summary>
    public int isClaim;
}
