//数字统计，用于开服报表数据
public class CarDataStatistics
{
	/// <summary>
	/// These counters only grow through the Add methods; nothing shown resets them.
	/// </summary>
	private int enterDecelerationCount = 0;		//进入减速带次数
	private int hurtByPlaneCount = 0;			//被飞机打中次数
	private int hurtByBossCount = 0;			//被Boss打中次数
	private int overTake = 0;					//超车

	//进入减速带
	public void AddEnterDecelerationCount(int count) {
		// The count is added as given, so zero leaves the total unchanged and a negative value
		// lowers it.
		enterDecelerationCount += count;
	}

	public void AddEnterDecelerationCount() {
		enterDecelerationCount++;
	}

	public int GetEnterDecelerationCount() {
		return enterDecelerationCount;
	}

	//被飞机打中
	public void AddHurtByPlaneCount(int count) {
		hurtByPlaneCount += count;
	}

	public void AddHurtByPlaneCount() {
		hurtByPlaneCount++;
	}

	public int GetHurtByPlaneCount() {
		return hurtByPlaneCount;
	}

	//被boss打中
	public void AddHurtByBossCount(int count) {
		hurtByBossCount += count;
	}

	public void AddHurtByBossCount() {
		hurtByBossCount++;
	}

	public int GetHurtByBossCount() {
		return hurtByBossCount;
	}

	//超车
	public void AddOverTake() {
		overTake++;
	}

	public void AddOverTake(int count) {
		overTake += count;
	}
	
	public int GetOverTake() {
		return overTake;
	}
}
