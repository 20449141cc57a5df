/*
 * Settings for one VIP tier: diamond threshold, energy purchase limits, gift bag IDs, arena and
 * speed-mode cost lists, revive limits and feature unlocks. These are public fields with no
 * initializers, so both lists stay null until assigned.
 */
using System.Collections.Generic;


public class VIPCONFIG {
	public int vipLevel;
	public int vipDiamond;
	public int buyStrengthNum;
	public int limtStength;
	public string vipBagId;
	public string everyBagId;
	public string content;
	public int vipMax;
	public int vipNum;
	public float parities;
	public int reviveBoss;
	public int eliteLevel;
	public int buyProperty;
	//join to arena count
	public int assistFightFriend;
	public int assistFightSystem;

	public List<string> buyJoinArenaCost;
	public List<string> buyJoinSpeedCost;//竞速模式挑战次数开启

	public int challengeReviveLimt;
	public int challengeFeeRevive;
	public int everydayTask;
	public int cardHouse;
	public int cardStar;
	//vip的默认照片
	public int vipAvatar;

	public int speedJoinCount;
	//好友界面消耗的星星数量
	public  int starFriendCount;
}
