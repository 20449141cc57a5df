/*
 * Shows one reward entry (label text, icon sprite) and runs an optional callback when clicked.
 */
using UnityEngine;

public class RewardScript : MonoBehaviour {

    public UILabel Content;
    public UISprite Icon;
    public EventDelegate.Callback callback;

    public void SetRewardInfo(string content, string spriteName, UIAtlas atlas=null, EventDelegate.Callback callback = null)
    {
        // Clearing the atlas first means a null atlas argument leaves the icon with no atlas,
        // instead of the one set before.
        Icon.atlas = null;
        Content.text = content;
        Icon.atlas = atlas != null ? atlas : Icon.atlas;
        Icon.gameObject.SetActive(true);
        Icon.spriteName = spriteName;
        // Icons from the CardIcon atlas are moved to local zero. Other atlases keep their
        // position.
        if (atlas != null && atlas.name == "CardIcon")
            Icon.transform.localPosition = Vector3.zero;
        this.callback = callback;

        
    }

    public void OnClick()
    {
        if (callback != null)
        {
            callback();
        }
    }
}
