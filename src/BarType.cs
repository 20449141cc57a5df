namespace Framework.Data
{
    /// <summary>
    /// Barrier kind a limit-bar career mission counts, by CareerMission.limitBarID (the barrier
    /// hits report id 1).
    /// </summary>
    public enum BarType
    {
        JinRiXianxing = 1,
        YueYeZeTou,
        BaoFeng,
        PangMenZuDao,
    }
}
