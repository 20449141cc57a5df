
/*
 * 宝箱表模型
 */
#region 模型数据

public class Bag
{
    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public Bag()
    { }

    public string FileName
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
    /// ID
    /// </summary>
    public int OtherID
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
    /// <summary>
    /// 获得的宝箱 宝箱otherid
    /// </summary>
    public int GainBag
    {
        // Holds the OtherID of another box, not a count.
        get;
        set;
    }

    /// <summary>
    /// 消耗金钱
    /// </summary>
    public int BagPrice
    {
        get;
        set;
    }

    /// <summary>
    /// 宝箱的组成部分
    /// </summary>
    public BagItem[] BagItems
    {
        // Null until a loader assigns it; an empty array means the box yields nothing.
        get;
        set;
    }

    /// <summary>
    /// One entry of the box contents; it is nested, so outside code names it Bag.BagItem.
    /// </summary>
    public class BagItem
    {
        public BagItem()
        { }

        /// <summary>
        /// 宝箱的某项 类型数量 || 道具类型值
        /// </summary>
        public int BagTypeValue
        {
            get;
            set;
        }

        /// <summary>
        /// 宝箱的某项 类型 || 道具类型表
        /// </summary>
        public int BagType
        {
            get;
            set;
        }

        /// <summary>
        /// 获取类型 || GainType
        /// </summary>
        public int GainType
        {
            get;
            set;
        }

        public string BagTypeUUID
        {
            get;
            set;
        }

        /// <summary>
        /// 道具模型名字
        /// </summary>
        public string GiftPrefabName
        {
            get;
            set;
        }
    }
}

#endregion
