/// <summary>
/// Prefab names of the newbie dialogue (loaded by name through ToString).
/// </summary>
public enum DialoguePrefab
{
    DialogueManage,
    LeftDialogue
}
