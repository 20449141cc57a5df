/*
 * Component holding a background sprite and a back button. SetDepth keeps the button's sprite one
 * depth above the background, and the stored Depth is read when switch-button info is built.
 */
using UnityEngine;

/// <summary>
/// 背景和一个关闭按钮
/// </summary>
public class UICommonBg : MonoBehaviour
{
    public GameObject BackBtn;
	public GameObject SwitchContainer;
    public UISprite SprBg;
    public UISprite SprBtnBg;
    [HideInInspector]
    public int Depth;

    #region API
    public void SetCallBack(UIEventListener.VoidDelegate callBack)
    {
        BtnCallBack.SetCallBack(BackBtn, callBack);
    }

    public void SetDepth(int depth)
    {
        Depth = depth;
        SprBg.depth = Depth;
        SprBtnBg.depth = Depth + 1;
    }
    #endregion
}
