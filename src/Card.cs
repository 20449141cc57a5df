
/*
 * 卡牌表模型
 */
#region 卡牌数据
public class Card
{
    /// <summary>
    /// Public fields instead of properties, so reflection-based loaders that scan only properties
    /// will skip them.
    /// </summary>
    public string name;
    public int strengthMaxLevel;
    public int star2;

    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public Card()
    { }

    public string CARDID
    {
        get;
        set;
    }

    public string ID
    {
        get;
        set;
    }
    /// <summary>
    /// 表 OtherID
    /// </summary>
    public int OtherID
    {
        get;
        set;
    }

    /// <summary>
    /// 卡牌类型
    /// </summary>
    public int CardType
    {
        get;
        set;
    }

    /// <summary>
    /// 星级
    /// </summary>
    public int StarNum
    {
        get;
        set;
    }

    /// <summary>
    /// 是否有第一生效值
    /// </summary>
    public bool CheckOneValue
    {
        get;
        set;
    }

    /// <summary>
    /// 是否有第二生效值
    /// </summary>
    public bool CheckTwoValue
    {
        get;
        set;
    }

    /// <summary>
    /// 是否需要金币
    /// </summary>
    public bool CheckGold
    {
        get;
        set;
    }

    /// <summary>
    /// 是否需要铂金钻石
    /// </summary>
    public bool CheckDiamond
    {
        get;
        set;
    }

    /// <summary>
    /// 生效值1
    /// </summary>
    public float OneValue
    {
        get;
        set;
    }

    /// <summary>
    /// 生效值2
    /// </summary>
    public float TwoValue
    {
        get;
        set;
    }

    /// <summary>
    /// 消耗对应类型,金币
    /// </summary>
    public int CutGold
    {
        get;
        set;
    }

    /// <summary>
    /// 消耗对应类型.铂金钻石
    /// </summary>
    public int CutDiamond
    {
        get;
        set;
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string Describe
    {
        get;
        set;
    }

    public bool CheckCardType
    {
        get;
        set;
    }
    public string pcarid
    {
        get;
        set;
    }
    public string PrefabName
    {
        get;
        set;
    }
    public string FileName
    {
        get;
        set;
    }

    /// <summary>
    /// 卡牌介绍
    /// </summary>
    public string desc
    {
        get;
        set;
    }

    /// <summary>
    /// 基础属性效果名称：运输机：卡牌类型 1：运输机无操作时间炸弹倒计时 *n秒，剩下的时间超过1秒时被破坏时继续当前倒计时；2：运输机无操作时间炸弹倒计时 *n秒，剩下的时间低于1秒时被破坏时倒计时增加1秒再进行当前倒计时；3：炸弹被正常拆除后进入n秒的装弹CD 时间；4：炸弹爆炸的烟尘伤害值减伤 *n%；5：运输机在空中悬浮高度增加 *n固定偏移量；6：运输机机翼数值减少 *n件； 炸弹之王：卡牌类型 7：战前轮胎转速增加 *n；8：战前轮胎转速最高值增加 *n；9：endure增加 n点；10：当出生区域为1时增加 n*点endure；11：出生区域为2时增加 *n点endure 12：出生区域为3时，战前获得 *n个道具；13：出生区域为4时战前礼物随机多加 *n个品种； 圈地之王：卡牌类型 14：战前轮胎转速增加 *n； 15：战前轮胎转速最高值增加 *n； 16：endure增加 n点；
    /// </summary>
    public string baseProType
    {
        get;
        set;
    }
	public int saleGold
	{
		get;
		set;
	}

    /// <summary>
    /// A lowercase twin of ID, and cardId is a twin of CARDID; they are separate members, since C#
    /// names are case-sensitive.
    /// </summary>
    public string id
    {
        get;
        set;
    }
    public string cardId
    {
        get;
        set;
    }
    public string baseType
    {
        get;
        set;
    }
    public float baseValue
    {
        get;
        set;
    }
    public int level
    {
        get;
        set;
    }
    public string extraType1
    {
        get;
        set;
    }
    public string extraType2
    {
        get;
        set;
    }
    public int star
    {
        get;
        set;
    }
    public float extraValue1
    {
        get;
        set;
    }
    public float extraValue2
    {
        get;
        set;
    }
    public int index
    {
        get;
        set;
    }
    public string extraName1
    {
        get;
        set;
    }
    public string extraName2
    {
        get;
        set;
    }

}

#endregion//卡牌数据结构
