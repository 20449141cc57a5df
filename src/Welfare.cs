
/// <summary>
/// Rewards granted at a VIP level: gold, stars, and a card package with its count.
/// </summary>
public class Welfare 
{
	public int vipLevel{ get; set;}

	public int gold{ get; set;}

	public int star{ get; set;}

	public int packageNum{ get; set;}

	public string cardPackage{ get; set;}
}
