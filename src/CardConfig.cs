using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Card settings data: star properties, per-grade upgrade costs and values, and the upgrade and
/// storage limits.
/// </summary>
public class CardConfig
{
    public List<CardProperty> property;
    public List<StrengthCard> strengthCard;
    public StrengthCardExtraJson strengthCardExtra;
}
public class StrengthCardExtraJson
{
    /// <summary>
    /// Levels at which the extra attribute slots unlock, stored as strings.
    /// </summary>
    public String[] extraGrade;        //额外属性槽解锁等级
    public int StrengthMaxLevel;      //强化等级上线
    public String[] startDiamond;      //展示花费钻石
    public int houseMax;               //初始化最大卡册数量
    public int extraCapacity;          //额外的购买的卡册数量
    public String[] extraCapacityDiamond; //额外卡册数量钻石
    public int incrCapacity;          //初始的增加的的卡册数量
    public int maxSlot;               //卡槽上限
}
/// <summary>
/// One upgrade grade: its gold cost and the values for each base type.
/// </summary>
public class StrengthCard
{
     public int grade;    //卡牌阶级
        public int gold;     //强化费用
        public float destory;//毁灭伤害
        public float overtake;//超越伤害
        public float pickup;//拾取
        public float acc;//过弯加速
        public float control;//疾控
}
/// <summary>
/// Bonus values for a star level and the chance of rolling it.
/// </summary>
public class CardProperty
{
       public int star;       //星级
        public int speedAdd;    //速度
        public int accAdd;      //加速度
        public int attackAdd;   //攻击力
        public int defenseAdd;  //防御力
        public int hpAdd;       //HP
        public float speedLoss;   //速率系数
        public float probability; //几率
}
