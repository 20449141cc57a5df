/*
 * Reward dialog that moves the given items into its grid and links each to the enclosing scroll
 * view for dragging. It then springs the panel to x = 230.
 */
using UnityEngine;

public class UIRewardDialog : UIDialogBehaviour
{
    public SpringPanel Spring;
    public UIGrid Grid;

    public override void Init(string content, string btnLeftContent, string btnRightContent, params UIEventListener.VoidDelegate[] callBack)
    {
        base.Init(content, btnLeftContent, btnRightContent, callBack);
    }

    public override void CreateItem(GameObject[] ItemArray)
    {
        // Items are attached from last to first; each one needs a UIDragScrollView component.
        int i = ItemArray.Length;
        while (--i >= 0)
        {
            ItemArray[i].transform.parent = Grid.transform;
            ItemArray[i].transform.localScale = Vector3.one;
            ItemArray[i].SetActive(true);
            ItemArray[i].GetComponent<UIDragScrollView>().scrollView = NGUITools.FindInParents<UIScrollView>(ItemArray[i].gameObject);
        }
        
        Spring.target.x = 230;
        Spring.enabled = true;
    }
}
