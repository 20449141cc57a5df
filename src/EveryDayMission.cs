/// <summary>
/// Has no members; EveryDayMissionManager holds a static list of it.
/// </summary>
public class EveryDayMission{

}
