namespace Framework.Data
{
    /// <summary>
    /// In-race sound ids (StaticInfo.modelSound) played with GameMusicSource.PlayOneShot.
    /// </summary>
    public enum SessaionMusicFile
    {
        TimeDanger = 34
    }
}
