/// <summary>
/// Holds index, gold and diamond integers with a double Discount.
/// </summary>
public class ShopGold
{
    public ShopGold() { }

    public int index { get; set; }

    public int gold { get; set; }

    public int diamond { get; set; }

    public double Discount { get; set; }
}
