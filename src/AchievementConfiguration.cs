/*
 * Reads achievement fields by id: each getter fetches the record through GetAchievement and
 * returns one field from it, either the bonus id, the description or the required progress value.
 * If the record is null, a getter returns an empty string or 0 instead.
 */
using UnityEngine;
using LitJson;

internal class AchievementConfiguration
{
    public const string BasePath = "JsonData/";

    public AchievementConfiguration()
    {
    }

    protected JsonData GetAchievement(string aid)
    {
        return null;
    }

    public string GetBoundsIDByArchievementID(string aid)
    {
        JsonData achievement = GetAchievement(aid);
        return (achievement == null) ? string.Empty : achievement["bonusId"].ToString();
    }

    public string GetNameByArchievementID(string aid)
    {
        JsonData achievement = GetAchievement(aid);
        return (achievement == null) ? string.Empty : achievement["desc"].ToString();
    }

    public int GetProgressNeedByArchievementID(string aid)
    {
        JsonData achievement = GetAchievement(aid);
        return (achievement == null) ? 0 : achievement["value"].ToInt();
    }
}
