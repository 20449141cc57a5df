/// <summary>
/// Kind of voice GameMusicSource plays: any voice, copilot lines, guide (config) lines, or a
/// first-time line.
/// </summary>
public enum VoiceType
{
    Common,
    Copilot,
    Conf,
    First
}
