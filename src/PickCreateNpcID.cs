namespace Framework.Data
{
    /// <summary>
    /// NPC car a timed career mission may spawn, by the id in its config (PickCreateNpcID).
    /// </summary>
    public enum PickCreateNpcID
    {
        PTC = 1,
        Bus,
        Police,
        Mafia,
        FCD,
        OilTank,
        Coach,
    }
}
