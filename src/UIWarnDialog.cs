/*
 * Warning dialog that uses UIDialogBehaviour's one- or two-button setup unchanged.
 */
using UnityEngine;

public class UIWarnDialog : UIDialogBehaviour
{
    public override void Init(string content, string btnLeftContent, string btnRightContent, params UIEventListener.VoidDelegate[] callBack)
    {
        base.Init(content, btnLeftContent, btnRightContent, callBack);
    }
}
