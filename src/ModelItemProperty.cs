using UnityEngine;

/// <summary>
/// 道具出现方式
/// </summary>
public class ModelItemProperty
{
	/// <summary>
	/// Gets or sets the other I D.
	/// </summary>
	/// <value>The other I D.</value>
	public int OtherID{ get; set; }
	/// <summary>
	/// Gets or sets the describe.
	/// </summary>
	/// <value>The describe.</value>
	public string Describe{ get; set; }
	/// <summary>
	/// Gets or sets the name of the item.
	/// </summary>
	/// <value>The name of the item.</value>
	public string ItemName{ get; set; }
	/// <summary>
	/// Gets or sets the name of the item file.
	/// </summary>
	/// <value>The name of the item file.</value>
	public string ItemFileName{ get; set; }
	/// <summary>
	/// Gets or sets the item special hurt.
	/// </summary>
	/// <value>The item special hurt.</value>
	public float[] ItemSpecialHurt{ get; set; }
	/// <summary>
	/// Gets or sets the item hurt.
	/// </summary>
	/// <value>The item hurt.</value>
	public float ItemHurt{ get; set; }
	/// <summary>
	/// Gets or sets the item hp.
	/// </summary>
	/// <value>The item hp.</value>
	public float ItemHp{ get; set; }
	/// <summary>
	/// Gets or sets the item position.
	/// </summary>
	/// <value>The item position.</value>
	public string[] ItemPos{ get; set; }
}
