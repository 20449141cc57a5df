/*
 * Controls the avatar picker panel. On Start it finds the "SelectedIcon" marker and moves it onto
 * the child of "List/Head" whose second UISprite matches the player's current avatar. It publishes
 * the marker and the chosen icon name as statics that HeardScript writes to. It can also return
 * the account panel to its main view.
 */
using UnityEngine;

public class AcoountHeaderControl : MonoBehaviour
{
    public static string HeardIcon = null;

    public static GameObject SpriteIcon;
    private AccountControl parent;
    // Use this for initialization 
    void Start()
    {
        SpriteIcon = GameObject.Find("SelectedIcon");
        FindOldHeader(GameObject.Find("List/Head"));

        parent = AccountControl.Instance;
    }
    private void FindOldHeader(GameObject HeadParent)
    {
        for (int i = 0; i < HeadParent.transform.childCount; i++)
        {
            Transform Sel = HeadParent.transform.GetChild(i);
            // Index [1] is the second UISprite in each child's hierarchy, so every child needs at
            // least two sprites.
            if (Sel!=null&&Sel.GetComponentsInChildren<UISprite>()[1].spriteName == UITool.GetAvatarString(StaticInfo.Setting.pn.avatar))
            {
                SpriteIcon.transform.localPosition = Sel.localPosition;
                break;
            }
        }
    }
    private void initPanel()
    {
    }
    public void returnMainPanel()
    {
        // Goes through AccountControl.controlSetPanel, which clears listRoot and therefore removes
        // this panel.
        parent.controlSetPanel(ACCOUNT_TYPE.MAIN);
    }
}
