/*
 * Holds one car the player owns. Its config covers IDs, name, base stats, per-stat upgrade step,
 * max level and price, fee and car type. The player's progress covers star levels, enhance count,
 * slots, card IDs and skin. Stat values are stored in current and next fields. Nothing here works
 * out current or next values from base and upgrade fields; they are stored as set. UpgradeCarPros
 * is a separate flat record of five stat values labelled by CarScale.
 */
using System.Collections.Generic;

public class UserPcar{
		/// <summary>
		/// Plain public fields, unlike the auto-properties that follow.
		/// </summary>
		public int enhanceCount;
		public int currentSlotCount;

		public int lifeStarLevel{ get; set;}
		public int speedStarLevel{ get; set;}
		public int accStarLevel{ get; set;}
		public int maxStarLevel{ get; set;}
	
		//////////////////////////////
		public string CARID{ get; set;}
		/// <summary>
		/// No initializer, so this stays null until assigned.
		/// </summary>
		public List<string> cardids{ get; set;}
		public string FileName{ get; set;}
		public string ID{ get; set;}
		public int OtherID{ get; set;}
		public string VehicleName{ get; set;}
		public float HP{ get; set;}
		public float Speed{ get; set;}
		public float Controllability{ get; set;}
		public float Accelerated{ get; set;}
		public string CarScale{ get; set;}
		public float HP_Upgrade{ get; set;}
		public float currentHP {get;set;}
		public float currentSpeed {get;set;}
		public float currentAcc {get;set;}
		//新载具
		public string userCarScale{set;get;}
		public int HP_MaxLevel{ get; set;}
		public int HP_PayMoney{ get; set;}
		public float Speed_Upgrade{ get; set;}
		public int Speed_MaxLevel{ get; set;}
		public int Speed_PayMoney{ get; set;}
		public float Controllability_Upgrade{ get; set;}
		public int Controllability_MaxLevel{ get; set;}
		public int Controllability_PayMoney{ get; set;}
		public float AcceleratedTime_Upgrade{ get; set;}
		public int AcceleratedTime_MaxLevel{ get; set;}
		public int AcceleratedTime_PayMoney{ get; set;}
		public int FeeType{ get; set;}
		public int FeeValue{ get; set;}
		public int CarType{ get; set;}
		public int StarValue{ get; set;}
		public int DiamondValue{ get; set;}
		public bool CanStar {get; set;}
		public float HpUpgradeUpValue {get; set;}
		public float SpeedUpgradeUpValue {get; set;}
		public float AddSpeedUpgradeUpValue {get; set;}
		public float ControlUpgradeUpValue {get; set;}
		public int CarTip {get; set;}
		public string CarLevel { get; set;}
		public int CarSkinID { get; set;}//皮肤ID
		public float Defense { get; set;}
		public int defenseStarLevel { get; set;}

		public float currentDefense { set; get; }
		public float currentControl { set; get; }


		/// <summary>
		/// Next-level stat values are set from outside; this class does not compute them.
		/// </summary>
		public float nextHp{set;get;}
		public float nextSpeed{set;get;}
		public float nextAcc{set;get;}
		public float nextDefense{set;get;}
		public float nextControl{set;get;}

		public float defense_Upgrade{ get; set;}

		public string upgradeMaxLevle{ get; set;}//用来标识解锁名字是否是MAX
}

public class UpgradeCarPros {
	public string CarScale;
	public float speed;
	public float acc;
	public float defense;
	public float hp;
	public float control;
}
