/// <summary>
/// 称号本地数据对象
/// </summary>
public class HonorTitleLocalMessage
{
    /// <summary>
    /// Gets or sets the file name.
    /// </summary>
    /// <value>The file name.</value>
    public string FileName { get; set; }

    /// <summary>
    /// Gets or sets the I.
    /// </summary>
    /// <value>The I.</value>
    public string ID { get; set; }

    /// <summary>
    /// Gets or sets the other ID.-vip奖励显示UI表格数量
    /// </summary>
    /// <value>The other ID.</value>
    public int OtherID { get; set; }

    /// <summary>
    /// Gets or sets the title type.
    /// </summary>
    /// <value>The title type.</value>
    public int ChengHaoType { get; set; }

    /// <summary>
    /// Gets or sets the goal value.
    /// </summary>
    /// <value>The total value.</value>
    public string GoalValue { get; set; }

    /// <summary>
    /// Gets or sets the one value.
    /// </summary>
    /// <value>The one value.</value>
    public string OneValue { get; set; }

    /// <summary>
    /// Gets or sets the two value.
    /// </summary>
    /// <value>The two value.</value>
    public string TwoValue { get; set; }



    /// <summary>
    /// Gets or sets the one describe.--获得称号的描述字段（将来可以用来在获得称号时显示对应的描述信息）
    /// </summary>
    /// <value>The one describe.</value>
    public string OneDescribe { get; set; }

    /// <summary>
    /// Gets or sets the two describe.- 奖励类型
    /// </summary>
    /// <value>The two describe.</value>
    public string TwoDescribe { get; set; }

    /// <summary>
    /// Gets or sets the title level.
    /// </summary>
    /// <value>The title level.</value>
    public int titleLevel { get; set; }

    /// <summary>
    /// Gets or sets the current value.
    /// </summary>
    /// <value>The current value.</value>
    public int curValue { get; set; }

    /// <summary>
    /// Gets or sets the title ID.
    /// </summary>
    /// <value>The title ID.</value>
    public string CHENGHAOID { get; set; }
}
