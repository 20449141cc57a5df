/*
 * Shows one friend's avatar on the level map and keeps the friend's nickname. It reparents itself
 * at the local origin, shifts its sprite depths, and passes clicks on through BtnCallBack.
 */
using UnityEngine;

public class UILevelFriendIcon : MonoBehaviour {
    public UISprite SprIcon;
    public UISprite SprBg;
    [HideInInspector]
    public string Name;

    private Transform _transform;

    void Awake()
    {
        _transform = gameObject.transform;
    }

    public void SetIcon(FriendItem item)
    {
        // For example, avatar 5 gives sprite "tx5".
        SprIcon.spriteName = "tx" + item.avatar.ToString();
        Name = item.nickName;
    }

    /// <summary>
    /// Moves the icon back by the given amount and puts the background just below it: icon 10 with
    /// depth 3 becomes 7, background 6. A depth of 0 changes nothing.
    /// </summary>
    public void SetDepth(int depth)
    {
        if (depth == 0)
            return;
        SprIcon.depth -= depth;
        SprBg.depth = SprIcon.depth - 1;
    }

    public void SetParent(GameObject parent)
    {
        _transform.parent = parent.transform;
        _transform.localPosition = Vector3.zero;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }

    public void SetCallback(UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(gameObject, callback);
    }
}
