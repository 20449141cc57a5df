/*
 * Holds data for one level: levelid, star, challengetimes and maxChallengetimes, strength,
 * passtimes, recommendPerf and bestRecord.
 */
using UnityEngine;

public class UserLevelInfoItem
{
    public UserLevelInfoItem() { }

    public string levelid { get; set; }

    public int star { get; set; }

    public int challengetimes { get; set; }

    public int strength { get; set; }

    public int passtimes { get; set; }

    public int recommendPerf { get; set; }
    
    /// <summary>
    /// No member caps challengetimes at maxChallengetimes, so that limit rests with the code that
    /// fills them.
    /// </summary>
    public int maxChallengetimes { get; set; }

    public int bestRecord { get; set; }
}
