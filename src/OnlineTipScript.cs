/*
 * Shows or hides the tip's head, body and bottom by toggling each component's enabled flag, and
 * sets the tip text and head sprite.
 */
using UnityEngine;

public class OnlineTipScript : MonoBehaviour
{

    public UILabel TipContent;
    public UISprite TipHead;
    public UISprite TipBottom;
    public GameObject TipWindow;

    // Use this for initialization
    void Start()
    {

    }

    public void OpenTipWindow(bool state)
    {
        TipHead.enabled = state;
        TipContent.enabled = state;
        TipBottom.enabled = state;
    }

    public void SetTipContent(string content, string spriteName)
    {
        TipContent.text = content;
        TipHead.spriteName = spriteName;
    }
}
