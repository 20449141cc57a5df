/*
 * Holds a privilege row's label and icon, setting both together.
 */
using UnityEngine;

public class VIPPrivateItem : MonoBehaviour
{
    public UILabel Content;
    public UISprite Icon;

    public void SetPrivateItem(string content, string spriteName)
    {
        Content.text = content;
        Icon.spriteName = spriteName;
    }
}
