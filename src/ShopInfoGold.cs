/*
 * ShopInfoGold wraps a PowerBuyPriceItem list, while ShopInfo carries three ShopBuy lists.
 */
using System.Collections.Generic;

public class ShopInfoGold
{
	public List<PowerBuyPriceItem> diamondConfig;
}

public class ShopInfo
{
	public List<ShopBuy> shopConfig;
	public List<ShopBuy> diamondConfig;
	public List<ShopBuy> lottery;
}
