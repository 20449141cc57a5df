/// <summary>
/// 道具类
/// </summary>
public class Item
{
	
	public string FileName{ get; set; }
	public string ID{ get; set; }
	public int OtherID{ get; set; }
	public float ItemValue{ get; set; }//物品效果值
	public bool CanOut{ get; set; }//物品是否可以丢出（IsOneUse）
	public bool CanIn{ get; set; }//物品是否可以被捡取
	public float ItemTime{ get; set; }//物品持续时间
	public string ItemName{ get; set; }//物品名字
	public int ItemType{ get; set; }//物品类型
	public int ItemTarget{ get; set; }//物品作用目标
	public bool IsOneUse{ get; set; }//物品是否可以被持续使用
}
