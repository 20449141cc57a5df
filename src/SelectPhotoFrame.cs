/*
 * Lets the player pick an avatar from a fixed, inspector-filled list of PhotoItems, and marks the
 * choice by moving selectFrame onto the tapped item. Init wires each item's callback to
 * ItemOnClick, preselects the item whose sprite matches the current avatar and shows the boy or
 * girl list. ReturnSettring turns the chosen sprite name back into an avatar id and passes it on
 * only if it changed. Both closing paths hide the frame and reset the shade depth.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectPhotoFrame : MonoBehaviour {

    public List<PhotoItem> listPhoto;

    public delegate void EnterCallback(int i);
    public SelectPhotoFrame.EnterCallback enterCallback;

    [HideInInspector]
    public PhotoItem currentItem;
    public GameObject selectFrame;

    public SettingManager setting;
    public UIGrid grid;
    public UISprite shade;
    public GameObject goClose;
    public GameObject boyList;
    public GameObject girlList;

    public void Start() {
        UIEventListener.Get(goClose).onClick = CloseGO;
    }

    public void ItemOnClick(PhotoItem item) 
    {
        currentItem = item;
        selectFrame.transform.position = item.transform.position;
    }

    /// <summary>
    /// isSex true shows boyList and false shows girlList. The shade is set to depth 200 while the
    /// frame is open and back to -1 when it closes.
    /// </summary>
    public void Init(bool isSex) 
    {
        foreach (PhotoItem i in listPhoto) 
        {
            i.callback += ItemOnClick;
            if (i.sprPhoto.spriteName == UITool.GetAvatarString(StaticInfo.Setting.pn.avatar)) 
            {
                selectFrame.transform.position = i.transform.position;
                currentItem = i;
            }
        }
        boyList.SetActive(isSex);
        girlList.SetActive(!isSex);
        if (shade != null)
        {
            shade.depth = 200;
        }
    }
    public void ReturnSettring() 
    {
        if (currentItem != null && currentItem.sprPhoto.spriteName != UITool.GetAvatarString(StaticInfo.Setting.pn.avatar)) 
        {

            // With no SettingManager the id goes to enterCallback; otherwise
            // SettingManager.EditPhoto receives it.
            if (setting == null && enterCallback != null)
            {
                enterCallback(UITool.GetAvatarInt(currentItem.sprPhoto.spriteName));

            }
            else {
                setting.EditPhoto(UITool.GetAvatarInt(currentItem.sprPhoto.spriteName));

            }

        }
        gameObject.SetActive(false);
        if (shade != null)
        {
            shade.depth = -1;
        }
    }

    public void CloseGO(GameObject go)
    {
        gameObject.SetActive(false);
        if (shade != null)
        {
            shade.depth = -1;
        }
    }

}
