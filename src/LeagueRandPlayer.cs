/*
 * Holds a player entry (car icon, head icon, name, car, uid) and supplies random head icons and
 * non-repeating AI names. ResetAINameID must run before GetRandName: it creates the static
 * AINameID pool if needed and refills it with every index into AIName. Each GetRandName draw then
 * removes the chosen index, so names do not repeat and at most 15 can be drawn between resets.
 */
using System;
using System.Collections.Generic;


//随机服务器
public class LeagueRandPlayer
{

    public static string[] headIconName = new string[] { "tx1", "tx2", "tx3", "tx4", "tx5", "tx6","tx7" };
    public static string[] AIName = new string[]{
        "小和尚","大绿毛","Leo Park","老马","雅蠛蝶星","雅蠛蝶Tom","Ling..晓风",
        "淡定的美少女","专属香奈儿","阿贝比利","凶悍的菊花"," 软软的葫芦娃","勇敢的废柴宅",
        "阿博特苏菲亚","贝克伊芳"
    };

    public string loadingCarIcon
    {
        get;
        set;
    }

    public string loadingHeadIcon
    {
        get;
        set;
    }

    public string playerName
    {
        get;
        set;
    }

    public Car car
    {
        get;
        set;
    }

    public string playerUid
    {
        get;
        set;
    }

    /// <summary>
    /// Gets the head icon name.
    /// </summary>
    /// <returns>The head icon name.</returns>
    public static string GetHeadIconName()
    {
        // Unity's integer Random.Range excludes the maximum, so the index runs 0 to 6 over the
        // seven icons.
        int index = UnityEngine.Random.Range(0, headIconName.Length);
        return headIconName[index];
    }

    public static string GetHeadIconName(int id)
    {
        return headIconName[id];
    }

    /// <summary>
    /// Resets the AIN ame identifier.
    /// </summary>
    public static void ResetAINameID()
    {
        if (AINameID == null)
        {
            AINameID = new List<int>();
        }

        AINameID.Clear();
        for (int i = 0; i < AIName.Length; i++)
        {
            AINameID.Add(i);
        }
    }

    private static List<int> AINameID;

    /// <summary>
    /// Gets the rand name.
    /// </summary>
    /// <returns>The rand name.</returns>
    public static string GetRandName()
    {
        int index = UnityEngine.Random.Range(0, AINameID.Count);
        string name = AIName[AINameID [index]];
        // Remove deletes by value; the pool holds unique indices, so exactly the drawn entry goes.
        AINameID.Remove(AINameID [index]);

        return name;
    }
}
