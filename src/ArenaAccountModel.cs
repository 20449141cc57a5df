/*
 * Holds one arena match result: the rank before and after, the defense gained, and the rewards
 * kept as "name=count" strings.
 */
using System.Collections.Generic;

public class ArenaAccountModel {
    public int afterRanking
    {
        get;
        set;
    }

    public int beforeRanking
    {
        get;
        set;
    }

    public float defense
    {
        get;
        set;
    }

    public List<string> award
    {
        get;
        set;
    }

    public void AddAward(string awardName,int count)
    {
        if (award == null)
        {
            award = new List<string>();
        }
        // Stores the entry in the "name=count" form that ArenaEndPanelManager splits on '=', so
        // ("gold", 5) becomes "gold=5".
        award.Add(awardName + "=" + count);
    }
}
