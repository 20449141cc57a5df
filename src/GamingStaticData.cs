/// <summary>
/// Numbers of the prop table (ModelPropType). BigType: 0 currency, 1 card, 2 strengthen
/// material, 3 advance material, 4 exchange material, 5 car (as GiftHandler names them);
/// the currency's SmallType tells gold from diamond.
/// </summary>
public static class GamingStaticData
{
    public enum PropBigType
    {
        Gold = 0,
        Card = 1,
        Prop = 2,
        Car = 5,
    }

    public enum PropDiamond
    {
        Gold = 0,
        Diamond = 1,
    }
}
