using UnityEngine;

/// <summary>
/// 卡柜下的卡数量
/// 
/// </summary>
public class CardNum
{
    public Card card;
    public int num;
}
