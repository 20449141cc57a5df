/*
 * Holds one car's row in the hurricane standings: name, state, time, player and partner flags,
 * diamonds and PK points, all filled through setters. CompareTo defines the order SortModel uses:
 * Finished cars first by ascending time, then unfinished by ascending time, then LostConnection by
 * descending time, then WeedOut by ascending time.
 */
using UnityEngine;
/// <summary>
/// 飓风排名数据
/// </summary>
public class RankingAccountModel:System.IComparable<RankingAccountModel>  {

    private string name;
    /// <summary>
    /// Race time stamped by the manager, which stops changing once the state leaves unfinished.
    /// </summary>
    private RankingState state;
    private float time;
    private bool isPlayer;
    private bool isPartner;
    private int diamondCount;
    /// <summary>
    /// 飓风PK分数
    /// </summary>
    private int PKPoint;

    public RankingAccountModel()
    { 
    
    }
    /// <summary>
    /// State and time start as given; NormalAccount passes unfinished and the current race time.
    /// </summary>
    public RankingAccountModel(RankingState state, float time) {
        this.state = state;
        this.time = time;
    }
    public void SetName(string name)
    {
        this.name = name;
    }
    public void SetState(RankingState state)
    {
        this.state = state;
    }
    public void SetTime(float time)
    {
        this.time = time;
    }
    public void SetIsPlayer(bool isPlayer) {
        this.isPlayer = isPlayer;
    }
    public void SetIsPartner(bool isPartner)
    {
        this.isPartner = isPartner;
    }
    public void SetDiamondCount(int count)
    {
        this.diamondCount = count;
    }
    /// <summary>
    /// 设置PK分数
    /// </summary>
    /// <param name="point"></param>
    public void SetPKPoint(int point)
    {
        this.PKPoint = point;
    }
    public float GetTime()
    {
        return time;
    }
    public RankingState GetState()
    {
        return state;
    }
    public string GetName()
    {
        return name;
    }
    public bool GetIsPlayer()
    {
        return isPlayer;
    }
    public bool GetIsPartner()
    {
        return isPartner;
    }
    public int GetDiamondCount()
    {
        return diamondCount;
    }
    /// <summary>
    /// 获取PK分数
    /// </summary>
    /// <returns></returns>
    public int GetPKPoint()
    {
        return PKPoint;
    }
    /// <summary>
    /// Worked order: A Finished at 30, B Finished at 25, C unfinished and D WeedOut sort as B, A,
    /// C, D. A null other counts as smaller, and an other in any state outside the four returns -1.
    /// </summary>
    public int CompareTo(RankingAccountModel other)
    {
        if (other == null)
        {
            return 1;
        }
        if (other.state == RankingState.WeedOut)
        {
            if (state == RankingState.WeedOut)
            {
                return time.CompareTo(other.GetTime());
            }
            else
            {
                return -1;
            }
        }
        else if (other.state == RankingState.LostConnection)
        {
            if (state == RankingState.WeedOut)
            {
                return 1;
            }
            else if (state == RankingState.LostConnection)
            {
                // The operands are reversed here, so among LostConnection cars the later drop-out
                // ranks ahead.
                return other.GetTime().CompareTo(time);
            }
            else
            {
                return -1;
            }
        }
        else if (other.state == RankingState.unfinished)
        {
            if (state == RankingState.WeedOut
                || state == RankingState.LostConnection)
            {
                return 1;
            }
            else if (state == RankingState.Finished)
            {
                return -1;
            }
            else
            {
                return time.CompareTo(other.GetTime());
            }
        }
        else if (other.state == RankingState.Finished)
        {
            if (state == RankingState.WeedOut
                || state == RankingState.LostConnection
                || state == RankingState.unfinished)
            {
                return 1;
            }
            else
            {
                return time.CompareTo(other.GetTime());
            }
        }
        else
        {
            return -1;
        }
    }
}
