/// <summary>
/// In-race sound ids (StaticInfo.modelSound) for GameMusicSource.PlayEffect: 26 is the explosion
/// the weapons play on a kill, 42 the impact the boss charge plays in CareerPattern.
/// </summary>
public static class JYMusicClip
{
    public static class EffectType
    {
        public const int secneBossBomb = 26;
        public const int bossthrust = 42;
    }
}
