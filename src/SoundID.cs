/// <summary>
/// UI sound ids for UIAudioMgr.PlayEffect (49 Button_UI, 50 CloseButton_UI).
/// </summary>
public static class SoundID
{
    public const int BUTTON_COMMON = 49;
    public const int BUTTON_CLOSE = 50;
}
