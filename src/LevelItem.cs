/*
 * Serializable level entry with LevelID, name, id, difficulty and challengeTimesPerDay; LevelID is
 * a string here, while ModelLevelData uses an int LevelID.
 */
using System;

[Serializable]
public class LevelItem
{
    public string LevelID { get; set; }
    public string name { get; set;}
    public string id { get; set;}
    public int difficulty { get; set;}
    public int challengeTimesPerDay { get; set; }
}
