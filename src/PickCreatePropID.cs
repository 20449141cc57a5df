namespace Framework.Data
{
    /// <summary>
    /// Prop a timed career mission may spawn, by the id in its config (PickCreatePropID); the
    /// numbers match the prop numbers the game log counts.
    /// </summary>
    public enum PickCreatePropID
    {
        Nitrogenbottle = 1,
        Hp,
        Money,
        GoldHeap,
        BigNitrogenbottle,
        GemBlue,
        Debris,
        Wreckage,
        GemRed,
    }
}
