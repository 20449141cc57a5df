using UnityEngine;

/// <summary>
/// The saved state of one equip slot, one record per slot index. Its index is -1 until it is
/// assigned.
/// </summary>
public class CardKuangInfo
{
    // 卡框的唯一标识
    public string id;
    // 卡框是否被锁
    public bool isLock;
    // 卡框是否被装备
    public bool isEquip;
    // 卡框的图片
    public string icon;
    // 卡框装备的卡牌名字
    public string equipCardName;
    //被选择卡框的状态标志
    public bool isSelect;
    //卡牌星星等级
    public int starLevel;

    public Card cardAllInfo = new Card();

    //卡框装备的卡牌的卡牌ID
    public string equipCardId;

    //卡框的位置
    public int index = -1;
}
