/*
 * Plain data holder for a player's account and progress: currency, stamina, cars, cards, weapons,
 * achievement counters and collections. It is made of public fields and auto-properties with no
 * logic.
 */
using System.Collections;
using UnityEngine;

public class UserInfoVO
{
	/// <summary>
	/// Credits is a public field, unlike the auto-properties around it, so reflection or
	/// serializers that read only properties will skip it.
	/// </summary>
	public int Credits;

	/// <summary>
	/// Starts null; nothing here allocates the array.
	/// </summary>
	public GiftHandler[] ArrayBuyInfo;

	// 用户编号
	public string UID { get; set; }
	
	// 设备身份号
	public string DeviceId { get; set; }
	
	// 玩家等级
	public int Level { get; set; }
	
	// 昵称
	public string NickName { get; set; }
	
	// 朋友数量
	public int FriendNum { get; set; }
	
	// 最大朋友数量
	public int MaxFriendNum { get; set; }
	
	// VIP等级
	public string VIPLevel { get; set; }
	
	// 金币
	public int Gold { get; set; }
	
	// 金钻石
	public int Diamond { get; set; }
	
	// 奖牌
	public int Cups { get; set; }
	
	// 卡片数量
	public int CardNum { get; set; }
	
	// 荣誉徽章
	public int HonorNum { get; set; }
	
	// 卡片仓库数量
	public int MaxCardNum { get; set; }
	
	public int UnionId { get; set; }
	
	// 创建角色时间
	public long Created { get; set; }

	// 是否完成新手引导级
	public bool GuideGameFinished { get; set; }

	public int LevelOpen { get; set; }

	public int CarOpen { get; set; }

	// 车子数量
	public int CarNum { get; set; }

	/// <summary>
	/// Typed int, while GuideGameFinished is bool, so the two completion markers are read
	/// differently.
	/// </summary>
	public int EveryDayMissionFinished { get; set; }

	// 道具个数
	public int PropsNum { get; set; }

	// 香槟数量
	public int Champaign { get; set; }

	// 当前赛车
	public string CurrentCar { set;get; }

	// 当前称号
	public string CurrentChenghao { set;get; }

	// 性别
	public int Gender { set; get; }

	// 体力
	public int Strength { get; set; }

	//额外体力购买次数
	public int ExtraStrength { get; set; }

	// 体力上限
	public int MaxStrength { get; set; }
	
	// 额外体力购买次数上限
	public int MaxExtraStrength { get; set; }
	public int Avatar{get;set;}

	// 玩游戏的时间
	public float Playertime{ get; set; }
	/// <summary>
	/// Like the other ArrayList members, this is untyped and null until set, so readers must cast
	/// each element to the type the filler stored.
	/// </summary>
	public ArrayList PlayerAchievement{ get; set; }
	// 上一次开启游戏的时间
	public float LastGametime{ get; set; }



	// 奖励抽奖次数限定
	public ArrayList LimitChance{ get; set; }

	// 奖励抽奖次数
	public ArrayList Chance{ get; set; }

	// 赛车手列表
	public ArrayList BeautyList{ get; set; }

	// 朋友列表
	public ArrayList FriendList{ get; set; }

	// 卡片列表
	public ArrayList CardList{ get; set; }

	// 赛车列表
	public ArrayList PcarList{ get; set; }

	// 霸者徽章列表
	public ArrayList HonorList{ get; set; }

	// 道具列表
	public ArrayList PropsList{ get; set; }

	// 强化CD列表
	public ArrayList EnhanceCDList{ get; set; }

	// n2列表
	public ArrayList N2List{ get; set; }
	// 当天是否有登录过
	public int Logindaytimes{ get; set; }

	// 昵称是否已设定
	public int NickNameSet{ get; set; }

	//第一次获得
	public ArrayList Level_FirstWin{ get; set; }

	//开启关卡
	public ArrayList Level_turnOn{ get; set; }


//成就系统
	public int LevelValue{ get; set; }
	//使用了几次N2
	public int UseNitrogenValue{ get; set; }
	//使用武器几次
	public int UseWeaponValue{ get; set; }
	public int StrengthenCarValue{ get; set; }
	//赛车手赠送的次数
	public int GirlValue{ get; set; }
	//连环撞
	public int PileUpValue{ get; set; }
	//伤害数
	public int BossHurtValue{ get; set; }
	//使用卡片的数量
	public int CardValue{ get; set; }
	//超车数量
	public int OvertakeValue{ get; set; }
	public int GemValue{ get; set; }
	//结束整个游戏
	public int FirstPassValue{ get; set; }

	/// <summary>
	/// The five piece counters below are independent ints with no shared total, and Money is not
	/// derived from them.
	/// </summary>
	public int LifePieces { get; set; }                  //生命碎片

	public int SpeedPieces { get; set; }                 //速度碎片

	public int AccPieces { get; set; }                   //加速碎片

	public int DefencePieces { get; set; }               //防御碎片
	
	public int BodyPieces{ get; set; }                   //车体碎片

	public int Money { get; set; }                       //个人的总价值
	/// <summary>
	/// Login times are long while Playertime and LastGametime are float, so mixing them needs an
	/// explicit conversion.
	/// </summary>
	public long LastLogin { get; set; }                  //最后一次登录的时间
	public string LastLoginIP { get; set; }              //最后一次登录的IP
	public long TotalLoginTimes { get; set; }            //总登录天数
	/// <summary>
	/// A string, while ServerItemMediator keys servers by an int SID, so matching the two needs a
	/// conversion.
	/// </summary>
	public string ServerSID { get; set; }

	//称号
	public TitleSaveValue TitleValue { get; set; }

	// 卡片
	public Card UserCard { get; set; }

	public  int Star{ get; set;}

	// 武器
	public UserWeapon UserCurrentWeapon{ get; set; }
	/// <summary>
	/// The ID string and the two UserWeapon references are separate settable values, and nothing
	/// here keeps them consistent.
	/// </summary>
	public string UserCurrentWeaponID{ get; set; }
	public UserWeapon UserWeaponObj{ get; set; }

	//充值金额
	public int Recharge{ get; set;}

	public int PcarPieces{ get; set; }

	public int WeaponIntensify_currentMaterial{ get; set; }

	public int WeaponUpgrade_currentMaterial{ get; set; }

	/// <summary>
	/// These five counters follow the same plain get/set pattern with no range or sign checks, so
	/// negative values are accepted.
	/// </summary>
	public int Grail{ get; set; }
	public int Achievement { get; set; }

	public int Lottery{ get; set; }
	public int IsDrawMaterail{ get; set; }
	public int Honor{ get; set; }
}
