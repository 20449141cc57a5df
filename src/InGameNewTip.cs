/*
 * Shows one in-game guide tip built from a '|'-separated string. The first field is the text to
 * display, the second is a follow-up text, and the third names a button the player must press, or
 * a direction, or "BackMain". Init parses the string, BrushUI lays out the text, and each call to
 * Next either shows the follow-up once or moves to the button step. In the button step the named
 * button is put on layer 30, the UI camera is limited to that layer, and an arrow is attached. The
 * tip ends through ListenerCallBack, or through Callback and LeftOrRight, which restore the layer
 * and camera mask and invoke destroyCallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class InGameNewTip : MonoBehaviour
{
    #region 新手指引封装

    public UILabel lblBack;
    public UILabel lblFront;
    public UISprite sprIcon;
    public GameObject tip;
    public UILabel lblTwoLine;
    /// <summary>
    /// Third '|' field: the button to wait for after the texts are shown.
    /// </summary>
    private string nextButtonName = null;
    private GameObject clickBtn;
    private GameObject arrow;
    private UICamera cam;
    /// <summary>
    /// Second '|' field, shown once by Next and then cleared to empty.
    /// </summary>
    private string nextText = null;
    /// <summary>
    /// Set when the first field is empty, so Next runs even though the tip is not visible.
    /// </summary>
    private bool type = false;

    private EventDelegate.Callback destroyCallback;
    /// <summary>
    /// True from the moment the button step starts until one frame after Callback runs.
    /// </summary>
    public static bool isNewTip = false;

    /// <summary>
    /// Inits the UI.
    /// </summary>
    public void Init(string content, EventDelegate.Callback callback = null)
    {
        destroyCallback = callback;
        // The string needs at least three '|' fields, or reading arr[2] throws.
        var arr = content.Split('|');

        //判断是否为方向操作，如果是则等待操作完成后执行
        if (arr[2] != string.Empty && IsDrifting(arr[2]))
            return;

        BrushUI(arr[0]);

        nextText = arr[1];
        nextButtonName = arr[2];

        // With no first text, Init goes straight to the follow-up text or the button step.
        if (arr[0] == string.Empty)
        {
            type = true;
            Next(null);
        }
    }

    /// <summary>
    /// 是飘就等待飘完成后再次进入玩法
    /// </summary>
    /// <param name="btnName">按钮的名称</param>
    public bool IsDrifting(string btnName)
    {
        // Subscribes to the static QTE win event and hides the tip. OnDestroy removes the
        // subscription.
        if (btnName == "Left" || btnName == "Down" || btnName == "Right" || btnName == "Up")
        {
            QTELogic.winCallback += DriftingCallBack;
            tip.SetActive(false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Brushs the UI.
    /// </summary>
    public void BrushUI(string content)
    {
        if (content == string.Empty)
            return;

        #region 让场景中不当前引导自动消失方法 (只针对 -永久- 消除)
        // An optional "#name" suffix hides that button through NewbieTool, and only the part
        // before '#' is laid out.
        if (content.Split('#').Length > 1)
        {
            NewbieTool.HideButton(content.Split('#')[1]);
            content = content.Split('#')[0];
        }
        #endregion

        // Expects "front&icon&back&second line". Fewer than four '&' parts makes arr[3] throw.
        var arr = content.Split('&');
        lblFront.text = arr[0];

        if (arr[1] != string.Empty)
        {
            sprIcon.spriteName = arr[1].Trim();
            sprIcon.gameObject.SetActive(true);
        }
        else
        {
            sprIcon.gameObject.SetActive(false);
        }

        lblBack.text = arr[2];
        lblFront.transform.localPosition = Vector3.zero;

        var spriteWidth = arr[1] == string.Empty ? 0 : sprIcon.width;
        // Centers the whole row on zero. Example: widths 100, 40 and 60 put front at -100, icon at
        // 0 and back at 40, spanning -100 to 100.
        lblFront.transform.localPosition = new Vector3(-(lblFront.width + spriteWidth + lblBack.width) / 2, 0, 0);

        if (arr[1] != string.Empty)
        {
            SetPosition(lblFront, sprIcon);
            SetPosition(sprIcon, lblBack);
        }
        else
            SetPosition(lblFront, lblBack);

        // Split always returns at least one element, so the parent is lifted to y = 20.
        lblFront.transform.parent.transform.localPosition = arr != null && arr.Length > 0 ? new Vector3(0, 20, 0) : Vector3.zero;
        lblTwoLine.text = arr[3];
    }

    private void SetPosition(UIWidget widget1, UIWidget widget2)
    {
        widget2.transform.localPosition = widget1.transform.localPosition + new Vector3(widget1.width, 0, 0);
    }

    public void Next(GameObject go)
    {
        // Next does nothing while the tip is hidden, unless Init set type.
        if (tip.activeSelf || type)
        {
            #region 让场景中不当前引导自动消失方法 (只针对 -永久- 消除)
            if (nextText.Split('#').Length > 1)
            {
                NewbieTool.HideButton(nextText.Split('#')[1]);
                nextText = nextText.Split('#')[0];
            }
            #endregion

            //如果有下一条 则 继续创建
            if (nextText != null && nextText != string.Empty)
            {
                // Shows the follow-up text and empties it, so the next call moves on to the button
                // step.
                BrushUI(nextText);
                nextText = string.Empty;
                return;
            }
            else
            {  //若无
                if (nextButtonName.Trim() != string.Empty) //如果指定按钮
                {
                    //判断是否返回主界面
                    if (IsBackMain(nextButtonName))
                        return;

                    cam = GameObject.Find("UIPrefabs/UI Root (2D)/Camera").GetComponent<UICamera>();
                    if (cam != null)
                    {
                        // After these two lines only layer 30 receives events. The culling mask of
                        // -1 still renders every layer.
                        cam.eventReceiverMask = 0;
                        cam.eventReceiverMask |= (1 << 30);
                        cam.camera.cullingMask = -1;
                    }

                    clickBtn = GameObject.Find(nextButtonName.Trim());
                    //按钮层改变至UI层
                    NGUITools.SetLayer(clickBtn, 30);

                    // Callback runs when the button manager fires its newbie event. LeftOrRight
                    // then performs the car action for the four names skipped below.
                    UIGamingBtnManage.TurnBtnNewBieCallback += Callback;
                    isNewTip = true;

                    NewbieTool.CreateIndicate(clickBtn, (gi) =>
                    {
                        arrow = gi;
                        if (clickBtn.GetComponent<UIEventListener>() != null)
                        {

                            if (nextButtonName.Trim() == "QTEBtn")
                                UIEventListener.Get(clickBtn).onPress += ListenerPressCallBack;
                            // These four buttons get no click listener. They finish through the
                            // callback subscribed above.
                            if (nextButtonName != "leftButton" && nextButtonName != "rightButton" && nextButtonName != "danQiBtn" && nextButtonName != "WeapBtn")
                                UIEventListener.Get(clickBtn).onClick += ListenerCallBack;
                        }
                    }, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                }
                else
                {
                    // With no button named, the tip finishes at once.
                    Callback();
                    if (destroyCallback != null)
                        destroyCallback();
                }
            }
            // Reached only on the button-step paths, because showing a follow-up text returns
            // earlier.
            tip.SetActive(false);
        }
    }

    public void ListenerPressCallBack(GameObject go, bool isPress)
    {
        // Acts on the press-down only. It unsubscribes so the completion runs a single time.
        if (isPress)
        {
            UIEventListener.Get(clickBtn).onPress -= ListenerPressCallBack;
            ListenerCallBack(go);
        }
    }

    public void ListenerCallBack(GameObject go)
    {
        // Undoes the button step: resumes the game, returns the button to layer 0, removes the
        // arrow, reopens all camera layers and clears the button manager callback.
        StaticInfo.IsPauseGame = false;
        NGUITools.SetLayer(clickBtn, 0);
        Destroy(arrow);

        if (cam != null)
        {
            cam.eventReceiverMask = -1;
        }
        UIEventListener.Get(clickBtn).onClick -= ListenerCallBack;

        UIGamingBtnManage.TurnBtnNewBieCallback = null;

        if (destroyCallback != null)
            destroyCallback();
    }
    private void Update()
    {
        // Clears the continuous-wheel flag every frame while the tip exists.
        if (StaticInfo.brain.carContorl.continuousPressWheel)
            StaticInfo.brain.carContorl.continuousPressWheel = false;
    }
    /// <summary>
    /// 是否为返回游戏大厅
    /// </summary>
    public static bool IsBackMain(string content)
    {
        // Resets the guide prefab position and starts the cover transition that exits the game,
        // instead of waiting for a button.
        if (content.Trim() == "BackMain")
        {
            StaticInfo.PlayerGuideprefab.transform.position = Vector3.zero;
            UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 陀螺仪飘移后的回调
    /// </summary>
    public void DriftingCallBack(Dir d)
    {
        Callback();
    }

    private void OnDestroy()
    {
        // Removes this component from the static QTE event so it is not called after destruction.
        QTELogic.winCallback -= DriftingCallBack;
    }
    #endregion

    public void LeftOrRight()
    {
        // clickBtn is only set in the button step. Without it, only the camera mask is restored
        // and StopMove runs.
        if (clickBtn != null)
        {
            // Performs the car action that the skipped click listener would have triggered.
            switch (nextButtonName)
            {
                case ("leftButton"):
                    StaticInfo.brain.carContorl.OnlyTurnLeft();
                    break;
                case ("rightButton"):
                    StaticInfo.brain.carContorl.OnlyTurnRight();
                    break;
                case ("danQiBtn"):
                    StaticInfo.brain.carContorl.ClickAccelerationBtn();
                    break;
                case ("WeapBtn"):
                    StaticInfo.brain.carContorl.ClickWeaponBtn();
                    break;
            }

            NGUITools.SetLayer(clickBtn, 0);
            Destroy(arrow);
        }
        if (cam != null)
        {
            cam.eventReceiverMask = -1;
        }
        StopMove();
    }
    public void StopMove()
    {
        NewbieTool.OpenMask(this.gameObject, true, 30);

        UIGamingBtnManage.TurnBtnNewBieCallback = null;
    }

    /// <summary>
    /// 回调进入玩法
    /// </summary>
    public void Callback()
    {
        // The coroutine clears isNewTip and destroys this object one frame later. LeftOrRight runs
        // now.
        this.StartCoroutine(IsNewTip());
        StaticInfo.IsPauseGame = false;
        LeftOrRight();
    }


    public IEnumerator IsNewTip()
    {
        // Waits one frame before clearing the flag and destroying the tip.
        yield return 0;
        isNewTip = false;
        Destroy(this.gameObject);
    }


    #region 加入新指引
    /// <summary>
    /// 创建字母地图
    /// </summary>
    public void CreateLitterMap()
    {
    }

    /// <summary>
    /// 创建排名指引
    /// </summary>
    public void CreateGamingRank()
    {
    }
    #endregion
}
