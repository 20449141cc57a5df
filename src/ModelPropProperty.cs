
//道具属性模型类
public class ModelPropProperty
{
	// 道具整型唯一ID
	public int OtherID { set; get; }
	// 道具名称
	public string PropName { set; get; }
	/// <summary>
	/// Name of the asset file loaded for this prop.
	/// </summary>
	public string PropFileName { set; get; }
	// 道具描述
	public string Describe { set; get; }
	// 道具值
	public float Value { set; get; }
}
