/*
 * Avatar cell for the picker. Init shows the configured sprite and, for VIP avatars, swaps in a
 * VIP frame and adds a "VIP n" label below. It also stores a callback that OnClick forwards with
 * this item. SetSelctFrame moves a shared selection frame under this cell.
 */
using UnityEngine;
using System;
/// <summary>
/// 用于头像挂钩
/// </summary>
public class PhotoItem : MonoBehaviour
{
    public UISprite sprPhoto;
    public UIButton sprFrame;
    /// <summary>
    /// Optional; OnClick does nothing while it is null.
    /// </summary>
    public Action<PhotoItem> callback;
    public DIALOGUENPCCONFIG photoConfig;

    public void OnClick()
    { 
        if (callback != null)
        {
            callback(this);
        }
    }

    public void Init(DIALOGUENPCCONFIG photoConfig, Action<PhotoItem> callback = null)
    {
        this.photoConfig = photoConfig;
        this.sprPhoto.spriteName = photoConfig.spriteName;

        if (photoConfig.vipLevel > 0)
        {
            sprFrame.normalSprite = "vipPhotoFrame";
            // The label is created 60 units below the cell centre, and its text starts with an
            // NGUI colour tag.
            UILabel vipLevel = NetWorkTool.CreateFactory<UILabel>("UI/Setting/lblVipLevel", gameObject, new Vector3(0, -60));
            vipLevel.text = "[fff885]VIP" + photoConfig.vipLevel;
        }
        this.callback = callback;
        if (StaticInfo.Setting.pn.avatar == photoConfig.id)
        {
        }
    }


    /// <summary>
    /// Null frames are ignored. Otherwise the frame is reparented here and centred.
    /// </summary>
    public void SetSelctFrame(GameObject go)
    {
        if (go == null)
        { 
            return;
        }
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        // Turning the frame off and on again makes Unity run its OnDisable and OnEnable handlers.
        go.SetActive(false);
        go.SetActive(true);
    }


}
