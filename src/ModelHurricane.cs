/// <summary>
/// Hurricane row; AwardBagId lists the reward bags to grant.
/// </summary>
public class ModelHurricane
{
    /// <summary>
    /// Gets or sets the other ID.
    /// </summary>
    /// <value>The other ID.</value>
    public int OtherID { get; set; }

    /// <summary>
    /// Gets or sets the end position.
    /// </summary>
    /// <value>The end position.</value>
    public float EndPosition { get; set; }

    /// <summary>
    /// 奖励发放的包ID.
    /// </summary>
    /// <value>The award bag identifier.</value>
    public int[] AwardBagId { get; set; }
}
