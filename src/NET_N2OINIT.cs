/// <summary>
/// 后台n20 数据
/// </summary>
public class NET_N2OINIT
{
	  /// <summary>
      /// n2o最大等级
      /// </summary>
	public int maxLevel{ get; set;}
	/// <summary>
      /// NOS瓶子每级的容量增加
      /// </summary>
	public int incCapacity{ get; set;}
	/// <summary>
      /// n2o容量加速
      /// </summary>
	public float incRestore{ get; set;}
	/// <summary>
      /// n2o容量消耗减速
      /// </summary>
	public float decConsume{ get; set;}
	/// <summary>
      /// n2o升级消耗沙金
      /// </summary>
	public int incGold{ get; set;}
	/// <summary>
      /// NOS瓶子的初始容量
      /// </summary>
	public int initCapacity{ get; set;}
	/// <summary>
      /// NOS的初始恢复速度
      /// </summary>
	public float initRestore{ get; set;}
	/// <summary>
      /// 漂移消耗的初始值
      /// </summary>
	public float initConsume{ get; set;}
	/// <summary>
      /// 强化n2o丰碑所需沙金小于1级
      /// </summary>
	public int initGold{ get; set;}
}
