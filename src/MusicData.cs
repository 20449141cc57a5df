/// <summary>
/// Sound ids of the card screens (55 RewardButton_UI, 57 Warning_UI).
/// </summary>
public class MusicData
{
    public enum EffectSet
    {
        Card_attackup = 55,
        Card_extensionCompleted = 55,
        Card_card_limit = 57
    }
}
