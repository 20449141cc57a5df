/*
 * In-level guide parameters: button lock flag and distance, a move position, and an obstacle to
 * spawn with its positions and teaching distances.
 */
using UnityEngine;

public class GuideLevelConditoons
{
    public int IsLockBtn { get; set; }
    public float lockBtnDis { get; set; }
    public int movePos { get; set; }

    //=======7.7加入
    public int IsCreateObj { get; set; }//是否生成障碍物
    public int ShowObject { get; set; }//要生成的障碍物
    public int[] ShowObjectPos { get; set; }//障碍物的位置
    public float CheckGuideDis { get; set; }//教学开始的距离 
    public float NextDis { get; set; }//教学结束的距离
}
