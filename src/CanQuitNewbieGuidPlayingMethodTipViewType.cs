/// <summary>
/// Ids (into StaticInfo.ModelGuideance) of the play tips of the challenge mode's fire button;
/// the mission tips use ids 0 to 13.
/// </summary>
public enum CanQuitNewbieGuidPlayingMethodTipViewType
{
    Challenge_FireBtn = 14,
    Challenge_FireBtnLowHp = 15
}
