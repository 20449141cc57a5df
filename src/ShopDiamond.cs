/*
 * Three public-field shapes: ShopDiamond rows of rmb and diamond with a discount; ShopBuy rows of
 * value, cost, discount, limit and icon; and ShopInfoDiamond, which wraps a ShopBuy list named
 * goldConfig.
 */
using System.Collections.Generic;

public class ShopDiamond
{
	public int index;
	public int rmb;
	public int diamond;	
	public double Discount;
}

public class ShopBuy
{
	public int index;
	public int value;
	public int cost;
	public double discount;
	public bool limit;
	public string icon;
}

public class ShopInfoDiamond
{
	public List<ShopBuy> goldConfig;
}
