/*
 * Holds one user record as one public field and many auto-properties: identity values (uid,
 * account, deviceId, sid), level and progress counters, currencies, strength, piece counts, values
 * for each activity, and the current car, title and weapon. No member computes or checks anything.
 */
using UnityEngine;

public class NET_USER {
    /// <summary>
    /// This is a plain field, unlike the properties around it, and it defaults to false.
    /// </summary>
    public bool isDrawEveryDayLoginAward;

    public NET_USER() { }

    public string uid { get; set; }

    public string account { get; set; }

    public string deviceId { get; set; }

    public int sid { get; set; }

    public int level { get; set; }

    public string nickName { get; set; }

    public int friendNum { get; set; }
	
	/// <summary>
	/// maxFriendNum sits beside friendNum, but no setter caps one by the other.
	/// </summary>
	public int maxFriendNum { get; set; }

    public int mark { get; set; }

    public int vipLevel { get; set; }

    public int gold { get; set; }

    public int diamond { get; set; }

    public int cups { get; set; }
	
	public int cardNum { get; set; }
	
	public int honorNum { get; set; }
	
	public int maxCardNum { get; set; }
	
	public int unionId { get; set; }

    /// <summary>
    /// created, and lastLogin further down, are long values, and this class never converts them to
    /// dates.
    /// </summary>
    public long created { get; set; }
	
	public bool guideGameFinished { get; set; }

    public int levelOpen { get; set; }

    public int carOpen { get; set; }
	
	public int carNum { get; set; }
	
	public int everyDayMissionFinished { get; set; }
	
	public int propsNum { get; set; }
	
	public int champaign { get; set; }
	
	public int nickNameSet { get; set; }
	
	/// <summary>
	/// strength, extraStrength and their two max values are independent ints, so nothing here keeps
	/// strength at or below maxStrength.
	/// </summary>
	public int strength { get; set; }
	
	public int extraStrength { get; set; }
	
	public int maxStrength { get; set; }
	
	public int maxExtraStrength { get; set; }
	
	public int logindaytimes { get; set; }
	
	/// <summary>
	/// The five piece counters from lifePieces to defensePieces are separate ints, and pcarPieces
	/// further down is one more.
	/// </summary>
	public int lifePieces { get; set; }
	
	public int speedPieces { get; set; }
	
	public int accPieces { get; set; }
	
	public int bodyPieces { get; set; }
	
	public int defensePieces { get; set; }
	
	public int money { get; set; }

    //CurrentCar,拥有的车，玩家当前使用的车，为空时则没有使用车。
    public string currentCar { get; set; }
	
	public string currentChenghao { get; set; }
	
	public long lastLogin { get; set; }
	
	public string lastLoginIP { get; set; }
	
	public long totalLoginTimes { get; set; }
	
	public int avatar { get; set; }
	
	public int gender { get; set; }
	
	public int levelValue { get; set; }
	
	/// <summary>
	/// buyInfo is a string array that this class does not parse.
	/// </summary>
	public string[] buyInfo { get; set; }
	
	public int useNitrogenValue { get; set; }
	
	public int useWeaponValue { get; set; }
	
	public int strengthenCarValue { get; set; }
	
	public int girlValue { get; set; }
	
	public int pileUpValue { get; set; }
	
	public int bossHurtValue { get; set; }
	
	public int cardValue { get; set; }
	
	public int overtakeValue { get; set; }

    public int gemValue { get; set; }

    public int firstPassValue { get; set; }

    public int star { get; set; }

    public int cardHouseMax { get; set; }

    public string currentWeapon { get; set; }

    public int weaponStrength { get; set; }

    public int weaponUpgrade { get; set; }

    public int recharge { get; set; }

    public int pcarPieces { get; set; }

    public int grail { get; set; }

    public int lottery { get; set; }

    public int achievement { get; set; }

    /// <summary>
    /// These three auto-properties are private, so only code inside this class can read or set
    /// them.
    /// </summary>
    private long online_duration
    {
        get;
        set;
    }

    private string guestAccount
    {
        get;
        set;
    }

    private float cash
    {
        get;
        set;
    }
}
