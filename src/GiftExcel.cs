/// <summary>
/// One gift row with giftId, index, giftName, integer type and giftValue, a double probability, an
/// integer endTime and an isNotice integer. No member enforces a range on probability.
/// </summary>
public class GiftExcel
{
	public GiftExcel ()
	{
	}
	
	public string giftId {
		get;
		set;
	}
	
	public int index {
		get;
		set;
	}
	
	public string giftName {
		get;
		set;
	}
	
	public int type {
		get;
		set;	
	}
	
	public int giftValue {
		get;
		set;
	}
	
	public double probability {
		get;
		set;	
	}
	
	public int endTime {
		get;
		set;
	}
	
	public int isNotice {
		get;
		set;
	}
}
