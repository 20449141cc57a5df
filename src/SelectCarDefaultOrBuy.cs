/*
 * Holds two static values shared across scripts: a selection enum and a flag.
 */
using UnityEngine;

public class SelectCarDefaultOrBuy 
{
	public static EnumSelectCarDefaultOrBuy enumDefaultOrBuy;
	//设置是否可以购买
	public static bool MoneyIsEnough;

}
