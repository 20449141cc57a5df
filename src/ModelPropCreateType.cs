
//道具创建类型父类
public class ModelPropCreateType
{
	public string OtherID { get; set;}
	public string Describe { get; set;}
	public int[] RandCount { get; set;}
	public float[] CreateDistance {  get; set;}
	/// <summary>
	/// ShowPropID and ShowPropOdds are separate arrays; nothing here checks their lengths match.
	/// </summary>
	public int[] ShowPropID { get; set;}
	public int[] ShowPropOdds { get; set;}
}
