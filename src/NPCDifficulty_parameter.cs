/// <summary>
/// AI difficulty values for four levels, plus the score change when the player shares a lane with
/// an AI.
/// </summary>
public class NPCDifficulty_parameter
{
    /// <summary>
    /// NPCPlayer_Goods is not set here and keeps the default 0 for a double, like the four levels
    /// set below.
    /// </summary>
    public NPCDifficulty_parameter()
    {
        // Each level is a separate value starting at 0. Nothing here orders them from easy to
        // hard.
        NPCDifficulty_AILevel_1 = 0;
        NPCDifficulty_AILevel_2 = 0;
        NPCDifficulty_AILevel_3 = 0;
        NPCDifficulty_AILevel_4 = 0;
    }
    /// <summary>
    /// AI难度等级1
    /// </summary>
    /// <returns></returns>
    public double NPCDifficulty_AILevel_1 { get; set; }
    /// <summary>
    /// AI难度等级2
    /// </summary>
    /// <returns></returns>
    public double NPCDifficulty_AILevel_2 { get; set; }
    /// <summary>
    /// AI难度等级3
    /// </summary>
    /// <returns></returns>
    public double NPCDifficulty_AILevel_3 { get; set; }
    /// <summary>
    /// AI难度等级4
    /// </summary>
    /// <returns></returns>
    public double NPCDifficulty_AILevel_4 { get; set; }
    /// <summary>
    /// 玩家对AI的同道时的PAN的分数+-
    /// </summary>
    /// <returns></returns>
    public double NPCPlayer_Goods { get; set; }
}
