/// <summary>
/// Main-line quest kinds, by ModelMainLine.taskBigType. 2 (car strengthening) and 3 (weapon
/// strengthening) are the numbers RecordUpgradeCount tests; the others follow in turn.
/// </summary>
public enum Eumn_MainLineTaskType
{
    TaskMainLine = 0,
    firstLevel = 1,
    carLevel = 2,
    concludeLevel = 4,
    useSacrifice = 5,
    RewardPanel = 6,
}
