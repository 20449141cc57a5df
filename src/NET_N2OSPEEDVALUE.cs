/// <summary>
/// 加速的数量
/// </summary>
public class NET_N2OSPEEDVALUE
{
	/// <summary>
	/// The speed value.
	/// </summary>
	public N2OSpeedValue[] list{ get; set;}
}
