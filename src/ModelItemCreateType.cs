using UnityEngine;

/// <summary>
/// 道具生成类型类
/// </summary>
public class ModelItemCreateType
{
	/// <summary>
	/// Gets or sets the other I D.
	/// </summary>
	/// <value>The other I D.</value>
	public string OtherID{ get; set; }
	/// <summary>
	/// Gets or sets the describe.
	/// </summary>
	/// <value>The describe.</value>
	public string Describe{ get; set; }
	/// <summary>
	/// Gets or sets the create distance.
	/// </summary>
	/// <value>The create distance.</value>
	public float[] CreateDistance{ get; set; }
	/// <summary>
	/// Gets or sets the show item I.
	/// </summary>
	/// <value>The show item I.</value>
	public int[] ShowItemID{ get; set; }
	/// <summary>
	/// Gets or sets the show item odds.
	/// </summary>
	/// <value>The show item odds.</value>
	public int[] ShowItemOdds{ get; set; }
}
