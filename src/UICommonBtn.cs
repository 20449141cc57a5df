/*
 * Reusable button component holding its sprites, label and UIButton, with helpers for background,
 * visibility and click callback.
 */
using UnityEngine;

public class UICommonBtn : MonoBehaviour
{
    public UISprite SprBg;
    public UISprite SprText;
    public UILabel LabText;
    public UIButton BtnBG;

    [HideInInspector]
    public Transform MTransform;

    void Awake()
    {
        // The transform is cached in Awake, so MTransform is null until the object has awakened.
        MTransform = gameObject.transform;
    }

    public void SetBg(string name)
    {
        SprBg.spriteName = name;
        // Also sets the UIButton's normal sprite, so the new background stays when the button goes
        // back to its normal state.
        BtnBG.normalSprite = name;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetCallBack(UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(gameObject,callback);
    }
}
