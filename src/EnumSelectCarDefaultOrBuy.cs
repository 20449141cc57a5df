/// <summary>
/// Whether the car selection screens pick the default car or one to buy
/// (SelectCarDefaultOrBuy.enumDefaultOrBuy).
/// </summary>
public enum EnumSelectCarDefaultOrBuy
{
}
