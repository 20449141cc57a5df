/*
 * One task row holding a circle sprite, a check sprite and a text label. Awake caches the
 * transform, and Init takes the scale tween's start from the row's local position.
 */
using UnityEngine;
public class UIGameTaskTip : MonoBehaviour
{
    public UISprite SprQuan;
    public UISprite SprGou;
    public UILabel LabText;
    public TweenScale TweScale;

    [HideInInspector]
    public Transform MTransform;

    void Awake()
    {
        MTransform = gameObject.transform;
    }

    /// <summary>
    /// 初始化显示动画
    /// </summary>
    public void Init(int target)
    {
        TweScale.from = MTransform.localPosition;
    }
}
