/*
 * Describes reward items. Used one way, Init parses an "id=count" string into ID and Count. Used
 * the other way, the bag-id constructor loads an ExcessiveRewardProp, whose parallel RewardType
 * and RewardCount arrays are read by index. Item details come from the StaticInfo.ModelPropType
 * table, keyed by item id.
 */
using System;


public class GiftHandler
{
    public string ID;
    public string Count;

    private ExcessiveRewardProp _excessiveRewardProp;

    /// <summary>
    /// Category labels indexed by BigType minus one: BigType 1 maps to the first entry and 5 to the
    /// last. BigType 0 is what IsCurrency checks, and it has no label here.
    /// </summary>
    private string[] _type = new string[]{ "卡牌", "强化材料", "进阶材料", "兑换","车辆"};

    public GiftHandler()
    {
        
    }

    public GiftHandler(string bagID)
    {
        _excessiveRewardProp = StaticInfo.ExcessiveRewardProp[bagID];
    }

    public void Init(string str)
    {
        // "123=5" gives ID "123" and Count "5"; a string without '=' yields one element, so
        // reading strs[1] throws.
        string[] strs = str.Split('=');
        ID = strs[0];
        Count = strs[1];
    }

    public bool IsCurrency()
    {
        return StaticInfo.ModelPropType[ID].BigType == 0;
    }

    public ModelPropType GetGift()
    {
        return StaticInfo.ModelPropType[ID];
    }

    public ModelPropType GetGift(string id)
    {
        return StaticInfo.ModelPropType[id];
    }
  
    public ModelPropType GetGift(int index)
    {
        // Also stores the indexed id in ID, so later calls to GetType() or IsCurrency() refer to
        // this item.
        ID = _excessiveRewardProp.RewardType[index];
        return  StaticInfo.ModelPropType[_excessiveRewardProp.RewardType[index]];
    }
    public string GetCount(int index)
    {
        // Needs the bag-id constructor; with the parameterless one, _excessiveRewardProp stays
        // null.
        return _excessiveRewardProp.RewardCount[index].ToString();
    }

    public int GetGiftLength()
    {
        return _excessiveRewardProp.RewardType.Length;

    }
    /// <summary>
    /// 获取道具类型
    /// </summary>
    /// <param name="id">道具Id</param>
    /// <returns></returns>
    public string GetType(string id)
    {
       return _type[StaticInfo.ModelPropType[id].BigType-1];
    }
    /// <summary>
    /// 获取道具类型
    /// </summary>
    /// <returns></returns>
    public string GetType()
    {
        return GetType(ID);

    }
}
