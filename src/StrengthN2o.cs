
/// <summary>
/// Holds a nitrous level with its current speed, capacity, restore rate, consumption and gold cost.
/// </summary>
public class StrengthN2o{

	public int n2oLevel;
	public int strengthLevel;//历史遗留字段

	public float currentN2o_speed;
	public int currentN2o_capacity;
	public float currentN2o_restoreRate;
	public float currentN2o_consume;

	public int strengthGold;
	public int upgradeDiamond;//历史遗留字段

}
