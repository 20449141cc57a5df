/// <summary>
/// Gift box row; cost, moreCost and cancelCd are per-item string arrays that go with giftId.
/// </summary>
public class Gift
{
    public int index { get; set; } //宝箱序号
    public float probability { get; set; } //宝箱中出道具的机率
    public float flushProbability { get; set; } //刷新出宝箱的机率
    /// <summary>
    /// Index i here matches index i of cost.
    /// </summary>
    public string[] giftId { get; set; } //宝箱里商品的id
    public string[] cost { get; set; } //宝箱里商品的价格
    public string[] moreCost { get; set; } //可以再次刷新的价格
    public int cdTime { get; set; } //开启的CD时间
    /// <summary>
    /// This count is expected to equal the length of giftId.
    /// </summary>
    public int giftLength { get; set; } //宝箱中礼物的数量
    public int flushCount { get; set; } //宝箱中礼物被刷新的数量
    public string[] cancelCd { get; set; } //宝箱中消除CD时间的钻石价格
    public int level { get; set; }//跳关购买 等级限制
}
