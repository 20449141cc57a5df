/*
 * Data holders: an AchievementConfig carries an array of ModelAchievement records, each with an
 * id, description, bonus id and value.
 */
using UnityEngine;

public class ModelAchievement
{ 
    public string id { get; set; }
    public string desc { get; set; } 
    public string bonusId { get; set; }
    public int value { get; set; }
}
public class AchievementConfig {

    public ModelAchievement[] achievementConfigs { get; set; }
}
