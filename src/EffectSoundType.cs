/// <summary>
/// UI sound ids for UIAudioMgr.PlayEffect used by the copilot (car girl) screen: 49 Button_UI,
/// 50 CloseButton_UI, 51 GoldButton_UI, 55 RewardButton_UI, 57 Warning_UI.
/// </summary>
public static class EffectSoundType
{
    public const int BUTTON_COMMON = 49;
    public const int SURE = 49;
    public const int CANCEL = 50;
    public const int UNLOCK_GRID = 51;
    public const int UNLOCK_SUCC = 55;
    public const int UPGRADE_SUCC = 55;
    public const int BUG_FAIL = 57;
}
