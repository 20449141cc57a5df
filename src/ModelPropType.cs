
//道具类型模型类
public class ModelPropType
{
	public string OtherID { set; get; }
	/// <summary>
	/// Two integer classification levels; their values are not defined in this class.
	/// </summary>
	public int BigType { set; get; }
	public int SmallType { set; get; }
	public string CorrespondingID { set; get; }
	public string PropName { set; get; }
	public string PropIConName { set; get; }
	public string PropDescribe { set; get; }
}
