/// <summary>
/// Config and log records. Two gift configs share identical fields for the diamond and gold
/// variants: probabilities, gift ids, cost lists, cooldown, counts and level. Alongside them sit a
/// client log entry and an audit config that carries a flag string and item entries with sku, cost
/// and text. All members are public fields, not properties.
/// </summary>
public class giftDiamodConfig
{
    public int index;
    public float probability;
    public float flushProbability;
    public string[] giftId;
    public string[] cost;
    public string[] moreCost;
    public int cdTime;
    public int giftLength;
    public int flushCount;
    public string[] cancelCd;
    public int level;
    public int special;
}
public class giftGoldConfig
{
    public int index;
    public float probability;
    public float flushProbability;
    public string[] giftId;
    public string[] cost;
    public string[] moreCost;
    public int cdTime;
    public int giftLength;
    public int flushCount;
    public string[] cancelCd;
    public int level;
    public int special;

}

public class ClientLog
{
    public string logType;
    public string logMsg;
    public int platform;
    public int channel;
    public string createTime;
}

public class getAuditConfig
{
    public string isAaudit;
    public userGiftList[] giftList;
}

public class userGiftList
{
    public string sku;
    public string cost;
    public string getBean;
    public string text;
}
