namespace Tutorial
{
    /// <summary>
    /// Newbie-guide steps: GameSetting.GuideOrderID (the step the server keeps, 1 at start) is
    /// tested against GuideIng and ToFlaunt, StaticInfo.GuideOrderIndex (the quick-start step,
    /// 0 for none) against the others.
    /// </summary>
    public static class GuideOrderType
    {
        public const int NoGuide = 0;
        public const int GuideIng = 1;
        public const int ToFlaunt = 2;
        public const int IsHotGamePlaying = 1;
        public const int ToContinueLastTime = 2;
        public const int ToContinueLastTimeAll = 3;
    }
}
