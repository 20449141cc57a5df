/*
 * Builds an avatar picker from the NPC property avatar list. It keeps only entries with a
 * non-negative id that match the player's gender, and puts vipLevel 0 entries in the free grid and
 * higher ones in the VIP grid. Tapping a loaded item calls EditSelectPhoto, which stores it in
 * currentItem and moves the shared select frame onto it. Enter passes the chosen id to callback
 * only when it differs from the current avatar; Enter and ClosePhoto both destroy the picker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhotoManager : MonoBehaviour {
    public UIGrid defaultGrid;                                             //不是VIP使用的头像
    public UIGrid vipGrid;                                                 //VIP使用的头像
    public GameObject defaultArrows;
    public GameObject vipArrows;
    private PhotoItem currentItem;
    public GameObject selectFrame;
    public GameObject tipPoint;
    public SettingManager settingManager;
    public System.Action<int> callback;
    void Start() {
        UIEventListener.Get(transform.Find("Scale/bg/Close").gameObject).onClick += ClosePhoto;
        UIEventListener.Get(transform.Find("Scale/Hide").gameObject).onClick += ClosePhoto;
        // Init runs as a coroutine so it can wait one fixed step between emptying the grids and
        // loading new items.
        StartCoroutine(Init());
    }
    public IEnumerator Init() {
        // The frame is reparented to this object before the grids are emptied, keeping it out of
        // the grid hierarchies.
        selectFrame.transform.parent = transform;
        selectFrame.SetActive(false);
        NetWorkTool.DestoryChild(vipGrid.transform);
        NetWorkTool.DestoryChild(defaultGrid.transform);
        yield return new WaitForFixedUpdate();
        NPCProperty photoConfigList = DialogueStatic.GetNpcProperty;
        for (int i = 0; i < photoConfigList.modelUserAvatar.Count; i++) {
            DIALOGUENPCCONFIG photoConfig = photoConfigList.modelUserAvatar[i];
            if (photoConfig.id < 0) {
                continue;
            }
            if (photoConfig.sex != StaticInfo.Setting.pn.gender) {
                continue;
            }
            if (photoConfig.vipLevel == 0) {
                // Entries with a negative vipLevel match neither branch and get no item. The extra
                // arguments i and photoConfig reach the load callback as array[0] and array[1].
                NetWorkTool.LoadPrefab<PhotoItem>("PhotoItem", defaultGrid.gameObject, (pi, array) => {
                    pi.Init((DIALOGUENPCCONFIG)array[1], EditSelectPhoto);
                    // CreateOver runs after every single item load, so both grids are laid out
                    // again once per item.
                    CreateOver();
                }, i, photoConfig);
            } else if (photoConfig.vipLevel > 0) {
                NetWorkTool.LoadPrefab<PhotoItem>("PhotoItem", vipGrid.gameObject, (pi, array) => {
                    pi.Init((DIALOGUENPCCONFIG)array[1], EditSelectPhoto);
                    CreateOver();
                }, i, photoConfig);

            }

        }
    }

    //创建完所有的头像 布局
    public void CreateOver() {
        GridOver(defaultGrid, defaultArrows);
        GridOver(vipGrid, vipArrows);
    }

    //Grid 布局
    public void GridOver(UIGrid grid, GameObject arrows) {
        // Resets the grid to x = -245 and its scroll panel to the origin, then centers short rows.
        // With 3 children and cellWidth 100 the grid moves right by (5 - 3) * 100 / 2 = 100, to x
        // = -145. More than 4 children get no shift, and the arrows show only above 5.
        grid.transform.localPosition = new Vector3(-245, 0, 0);
        grid.transform.parent.transform.localPosition = Vector3.zero;
        grid.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        grid.transform.localPosition += grid.transform.childCount > 4 ? Vector3.zero : new Vector3((5 - grid.transform.childCount) * grid.cellWidth / 2, 0, 0);
        arrows.gameObject.SetActive(grid.transform.childCount > 5 ? true : false);
        grid.Reposition();
    }
    private void EditSelectPhoto(PhotoItem pi) {
        // A locked avatar plays a different sound and shows a tip naming the required VIP level,
        // and currentItem keeps its previous value.
        if (pi.photoConfig != null && pi.photoConfig.vipLevel > StaticInfo.Setting.pn.vipLevel) {
            StaticInfo.UIMusicSource.PlayEffect(57);
            NetWorkTool.AddCommonTip(tipPoint, "vip" + pi.photoConfig.vipLevel + "才能使用");
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(49);
        currentItem = pi;
        selectFrame.SetActive(true);
        pi.SetSelctFrame(selectFrame);
    }
    public void ClosePhoto(GameObject go) {
        StaticInfo.UIMusicSource.PlayEffect(50);
        Destroy(gameObject);
    }
    public void Enter() {
        // Confirming before any avatar was picked just closes the picker.
        // The callback fires only when the id differs from the current avatar.
        if (currentItem != null && currentItem.photoConfig.id != StaticInfo.Setting.pn.avatar) {
            if (callback != null) {
                callback(currentItem.photoConfig.id);
            } 
        }
        StaticInfo.UIMusicSource.PlayEffect(50);
        Destroy(gameObject);
    }
}
