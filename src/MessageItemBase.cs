using System.Collections;
using UnityEngine;

/// <summary>
/// One tab of the mailbox (system mail, stamina gifts): its items are MessageItemChild rows in
/// grid and messageNumber shows how many there are. Entries pushed while the mailbox shows are
/// queued by the subclass and turned into items by AddPushItem on the next refresh.
/// </summary>
public abstract class MessageItemBase : MonoBehaviour
{
    public UIGrid grid;
    public UILabel messageNumber;
    public GameObject title;
    public GameObject showFrame;
    public GameObject tipParent;

    protected MessageItemChild currentItem;

    /// <summary>
    /// Counts down as items are created, so later items get lower names.
    /// </summary>
    protected int Count = 999;

    public abstract void Init();

    public abstract void AddPushItem();

    public abstract void Open(MessageItemChild mc);

    public virtual void RefreshNumber()
    {
        grid.Reposition();
    }

    public virtual void Update()
    {
        if (MessageManger.isShow)
        {
            AddPushItem();
        }
        RefreshNumber();
    }

    public virtual void DestoryItem()
    {
        RefreshNumber();
        StartCoroutine(currentItem.DestoryGO());
    }
}
