/// <summary>
/// Names of UI sound ids for UIAudioMgr.PlayEffect (StaticInfo.UIMusicSource).
/// </summary>
public static class UIMusicSource
{
    public static class Effects
    {
        public const int SOUND_BTN = 49;
        public const int SOUND_SWITCH = 49;
        public const int SOUND_ERROR = 57;
    }
}
