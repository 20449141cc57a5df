/// <summary>
/// Holds one N2O entry. For each of capacity, restore rate, speed and consume it keeps an init, a
/// current and a next value, plus a level_ counter and a gold_ value. It also has limit and
/// current-count pairs for each kind of upgrade, a config id and an instance id. Nothing is
/// computed, so every value is whatever the filling code sets.
/// </summary>
public class UserN2O
{
	public UserN2O ()
	{
	}
	
	//容量
	public int n2o_capacity{
		get;
		set;
	}
	
	/// <summary>
	/// initN2o_capacity is an int like n2o_capacity, while the restore and consume counterparts are
	/// floats.
	/// </summary>
	public int initN2o_capacity {
		get;
		set;
	}
	
	//加速
	public int n2o_Game{
		get;
		set;
	}
	
	//恢复速度
	public float n2o_restoreRate{
		get;
		set;
	}
	
	public float initN2o_restoreRate {
		get;
		set;
	}
	
	//加速
	public int n2o_speed{
		get;
		set;
	}
	
	/// <summary>
	/// initN2o_speed and n2o_speed are ints while currentN2o_speed and nextN2o_speed are floats, so
	/// copying a float back into them needs an explicit cast that drops the fraction.
	/// </summary>
	public int initN2o_speed {
		get;
		set;
	}
	
	//消耗
	public float n2o_consume{
		get;
		set;
	}
	
	public float initN2o_consume {
		get;
		set;
	}
	
	//容量
	public int incCapacity{
		get;
		set;
	}
	
	//恢复
	public float incRestore{
		get;
		set;
	}
	
	//消耗
	public float decConsume{
		get;
		set;
	}
	
	//初始金币
	public int initGold {
		get;
		set;
	}
	
	//每次强化增加金币
	public int incGold{
		get;
		set;
	}
	
	/// <summary>
	/// Each limit property from here on pairs with a current count, and no setter stops a count
	/// from passing its limit.
	/// </summary>
	public int limitStrengthenSpeed{
		get;
		set;	
	}
	
	public int currentStrengthenSpeedTimes {
		get;
		set;
	}
	
	public int limitEnlarge {
		get;
		set;
	}
	
	public int currentEnlargeTimes {
		get;
		set;
	}
	
	public int limitRestoreRatio {
		get;
		set;
	}
	
	public int currentRestoreRatiotime {
		get;
		set;
	}
	
	public int limitConsumeRatio {
		get;
		set;
	}
	
	public int currentConsumeRationTime {
		get;
		set;
	}
	
	public int limitUpgrade{
		get;
		set;	
	}
	
	public int currentUpgradeTimes {
		get;
		set;
	}
	
	/// <summary>
	/// isDefault is an int, not a bool.
	/// </summary>
	public int isDefault {
		get;
		set;
	}
	
	//作为 configid
	public string N2OID{
		get;
		set;	
	}
	
	//实例 id 
	public string ID{
		get;
		set;
	}
		
	public int currentN2o_capacity {
		get;
		set;
	}
	
	public float currentN2o_restoreRate {
		get;
		set;
	}
	
	public float currentN2o_speed {
		get;
		set;
	}
	
	public float currentN2o_consume {
		get;
		set;
	}
	
	/// <summary>
	/// strengthMaxLevel and maxLevel are separate ints next to currentLevel, and no member ties
	/// them to it.
	/// </summary>
	public int strengthMaxLevel {
		get;
		set;
	}
	
	public int nextN2o_capacity {
		get;
		set;
	}
	
	public float nextN2o_restoreRate {
		get;
		set;
	}
	
	public float nextN2o_speed {
		get;
		set;
	}
	 
	public float nextN2o_consume {
		get;
		set;
	}
	
	public int level_capacity {
		get;
		set;
	}
	
	public int level_restoreRate {
		get;
		set;
	}
	
	public int level_speed {
		get;
		set;
	}
	
	public int level_consume {
		get;
		set;		
	}
	
	public int gold_capacity {
		get;
		set;
	}
	
	public int gold_restoreRate {
		get;
		set;
	}
	
	public int gold_speed {
		get;
		set;
	}
	
	public int gold_consume {
		get;
		set;
	}
	
	/// <summary>
	/// diamod_upgrade is the only diamond value, while the four gold_ values above cover each stat.
	/// </summary>
	public int diamod_upgrade {
		get;
		set;
	}
	
	public int currentLevel {
		get;
		set;
	}
	
	public int maxLevel {
		get;
		set;
	}
}
