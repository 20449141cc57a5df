using UnityEngine;

/// <summary>
/// On the mailbox window: isShow is true while it is shown, so the tabs queue pushed entries and
/// add them as items; when it opens each tab builds its items.
/// </summary>
public class MessageManger : MonoBehaviour
{
    public static bool isShow = false;

    public MessageItemBase[] tabs = new MessageItemBase[0];

    void OnEnable()
    {
        isShow = true;
        foreach (MessageItemBase tab in tabs)
        {
            tab.Init();
        }
    }

    void OnDisable()
    {
        isShow = false;
    }
}
