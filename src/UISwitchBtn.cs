/*
 * One tab button made of a background sprite and a text sprite, whose names switch between
 * selected and unselected looks, with an id that the click handler reads back.
 */
using System;
using UnityEngine;

public class UISwitchBtn : MonoBehaviour
{
    public UISprite SprBg;
    public UISprite SprText;

    public GameObject WidgetObj;

    [HideInInspector]
    public int BtnID;

    public UISwitchBtn()
    {
    }

    public void Init(String bgSpriteName, String textSpriteName, int id)
    {
        SprBg.spriteName = bgSpriteName;
        SprText.spriteName = textSpriteName;
        SprText.MakePixelPerfect();
        // The object name and BtnID both carry the index; the container's click callback uses
        // BtnID to pick the tab.
        name = id.ToString();
        BtnID = id;
    }

    public void SetBg(String bgSpriteName, String textName)
    {
        SprBg.spriteName = bgSpriteName;
        SprText.spriteName = textName;
    }

    public void SetDepth(int depth)
    {
        SprBg.depth = depth;
        SprText.depth = depth + 1;
    }

	public void SetLayer(string layerName)
	{
		gameObject.layer = LayerMask.NameToLayer(layerName); 
	}
	
    public void SetCallBack(UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(gameObject, callback);
    }
}
