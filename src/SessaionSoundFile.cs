namespace Framework.Data
{
    /// <summary>
    /// In-race sound ids (StaticInfo.modelSound) played with GameMusicSource.PlayEffect; 10 is the
    /// pick-up sound ArmsCheckJump plays.
    /// </summary>
    public enum SessaionSoundFile
    {
        AddPoint = 10
    }
}
