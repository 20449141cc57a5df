/*
 * Holds a player's profile as plain settable state: account identity, currencies, progress
 * counters, energy, inventories, title counters and login history. Collections are untyped
 * ArrayList, so element types come from whatever fills them and reads must cast. Nothing in this
 * class enforces limits between paired values such as strength and maxStrength, or cardNum and
 * maxCardNum.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using UnityEngine;
using System.Collections;

/**用户动态属性**/
public class PlayerProfileNet
{
	public string uid { set; get; }
    public string deviceId {set;get;}
	public int level { set; get; }
	public string nickName { set; get; }
	public int friendNum { set; get; }
	public int maxFriendNum { set; get; }
	public int vipLevel { set; get; }
	public int gold { set; get; }
	public int diamond { set; get; }
	public int cups { set; get; }
	//星级卡
	public int cardNum { set; get; }
	public int honorNum { set; get; }
	//在玩家等级提升时，需要同时提升最大卡槽数
	public int maxCardNum { set; get; }
	//玩家拥有卡集团编号
	public int unionId { set; get; }
	//帐号创建时间
	public long created { set; get; }
	//是否完成新手指引
	public bool guideGameFinished { set; get; }
	//当前开放的关卡ID
	public int levelOpen { set; get; }
	public int carOpen { set; get; }
	public int carNum { set; get; }
	public int everyDayMissionFinished { set; get; }
	public int propsNum { set; get; }
	public int champaign { set; get; }
	public string currentCar { set; get; }
	public string currentChenghao { set; get; }
	public int mark;    //0表示非vip第一次购买礼包
	public int gender { get; set; }
	/// <summary>
	/// Kept alongside maxStrength; no cap is applied here.
	/// </summary>
	public int strength { get; set; }

	public int extraStrength { get; set; }
	public int maxStrength { get; set; }
	public int maxExtraStrength { get; set; }

	public int avatar { get; set; }
	public float Playertime { get; set; }
	/// <summary>
	/// Untyped ArrayList; entries must be cast when read.
	/// </summary>
	public System.Collections.ArrayList playerAchievement { get; set; }
	//exit time as well
	public float lastGametime { get; set; }
	public System.Collections.ArrayList limitChance { get; set; }
	public System.Collections.ArrayList Chance { get; set; }
	public System.Collections.ArrayList beautyList { get; set; }
	public System.Collections.ArrayList friendList { get; set; }
	public System.Collections.ArrayList cardList { get; set; }
	public System.Collections.ArrayList pcarList { get; set; }
	public System.Collections.ArrayList honorList { get; set; }
	public System.Collections.ArrayList propsList { get; set; }
	/// <summary>
	/// Array indices carry meaning (see comment), so at least three slots are expected when all
	/// three are read.
	/// </summary>
	public GiftHandler[] arrayBuyInfo;//0--store 1--activity 2--char（购买商品状态）
	public System.Collections.ArrayList enhanceCDList { get; set; }//强化过的竞技的CD时间list
	public System.Collections.ArrayList n2List { get; set; }
	public int logindaytimes { get; set; }
	
	//判断用户是否修改过昵称 0 表示没有修改过，1 表示已经修改了， 修改之后排行榜和聊天窗口都显示新的昵称
	public int nickNameSet{ get; set; }

	public System.Collections.ArrayList Level_FirstWin { get; set; }
	public System.Collections.ArrayList Level_turnOn { get; set; }

	//新增字段
	public int levelValue {get;set;}//待定
	/// <summary>
	/// These counters duplicate the fields of titleValue; nothing here keeps the two copies in
	/// sync.
	/// </summary>
	public int useNitrogenValue {get;set;}//深喉斩即将
	public int useWeaponValue {get;set;}//一切为了梦想
	public int strengthenCarValue {get;set;}//神车降临
	public int girlValue {get;set;}//天生一对
	public int pileUpValue {get;set;}//一路翻江倒海
	/// <summary>
	/// An int here, while the matching TitleSaveValue field is a float.
	/// </summary>
	public int bossHurtValue {get;set;}//翻江倒海（去掉，亮称号继续翻滚）
	public int cardValue {get;set;}//攻无不克
	public int overtakeValue {get;set;}//势不可挡(去掉，亮称号继续反超）
	public int gemValue {get;set;}//据为己有
	public int firstPassValue {get;set;}//终极赢家

	public int lifePieces {get;set;}
	public int speedPieces {get;set;}
	public int accPieces {get;set;}
	public int defencePieces {get;set;}
	public int bodyPieces {get;set;}

	public int money {get;set;}

	//最近一次登陆时间
	public long lastLogin {get;set;}
	//最近一次登陆IP
	public string lastLoginIP {get;set;}
	//累计登陆次数
	public long totalLoginTimes {get;set;}
	//玩家所属服务器SID
	public string serverSID {get;set;}

	/// <summary>
	/// Separate copy of the title counters, not linked to the top-level fields.
	/// </summary>
	public TitleSaveValue titleValue{set;get;}

	public Card userCard { get; set; }
	public int star{get;set;}

	/// <summary>
	/// Two UserWeapon references plus a string ID; this class does not tie them together.
	/// </summary>
	public UserWeapon userCurrentWeapon{ set;get;}
	public string userCurrentWeaponID{set;get;}
	public UserWeapon userWeaponObj{set;get;}
	public int recharge{ set;get;}
    public int pcarPieces { get; set; }

	//武器升星材料的转换系数
	public int WeaponIntensify_currentMaterial{ set;get;}
	//武器升级材料的转换系数
	public int WeaponUpgrade_currentMaterial{set; get;}

    public int grail { get; set; }//酒杯积分
	//成就
	public int achievement{set;get;}

	//百万大奖
	public int lottery { set; get; }

	//是否领取luckly材料0表示未领取，1表示已领取
	public int isDrawMaterail{set;get;}

    public int honor { get; set; }//荣耀积分

}
