/*
 * Runs a guide sequence chosen by id. Init loads the list of copywriting ids and wires BrushUI to
 * clicks on this object, so each tap shows the next entry, either as a picture guide or as two
 * text lines. When the entries run out or an entry has no text, SetButton waits for the voice line
 * to finish. It then highlights the named button with an effect, a cover mask and an arrow. A
 * press or click on that button runs the car action, and Exit destroys everything collected in
 * listDestroy, clears the static flag, destroys this object and calls the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InGameNewTipManager : MonoBehaviour
{

    EventDelegate.Callback destroyCallback;

    /// <summary>
    /// Ids into StaticInfo.GuidanceCopywriting. index points at the next one to show.
    /// </summary>
    int[] writingArray;
    int index = 0;
    public InGameNewTipLine[] tipLineArray;
    UICamera cam;


    ModelGuidanceCopywriting guidanceCopywriting;

    GameObject clickBtn;
    public static bool isNewTip = false;
    /// <summary>
    /// Objects created by asynchronous loads, destroyed together in Exit.
    /// </summary>
    List<UnityEngine.Object> listDestroy;

    public InGamePictureGuide pictureGuide;
    public GameObject labelGuide;
    /// <summary>
    /// 指引进度的标识
    /// </summary>
    public GameObject lblGo;

    public void DestoryOther()
    {
        for (int i = 0; i < listDestroy.Count; i++)
        {
            Destroy(listDestroy[i]);
        }
    }

    public void Init(int content, EventDelegate.Callback callback = null)
    {
        listDestroy = new List<UnityEngine.Object>();
        // BrushUI doubles as the click handler, so each tap on this object advances the sequence.
        UIEventListener.Get(this.gameObject).onClick += BrushUI;
        index = 0;
        writingArray = StaticInfo.ModelGuideance[content].copywritingArray;
        destroyCallback = callback;
        isNewTip = true;
        BrushUI(null);
    }

    public void BrushUI(GameObject go)
    {
        if (index >= writingArray.Length)
        {
            SetButton();
            return;
        }
        guidanceCopywriting = StaticInfo.GuidanceCopywriting[writingArray[index]];
        // Marks the voice as the Conf type. SetButton later waits on isConfOver.
        if (guidanceCopywriting.music.Trim() != string.Empty) { StaticInfo.GamingMusicSource.PlayVoiceConf(guidanceCopywriting.music, VoiceType.Conf); StaticInfo.GamingMusicSource.voiceType = VoiceType.Conf; }
        if (guidanceCopywriting.oneText.Trim() == string.Empty)
        {
            SetButton();
            return;
        }

        if (guidanceCopywriting.type > -1)
        {//新指引类型
            // Removes every click handler on this object, so taps no longer reach BrushUI.
            UIEventListener.Get(this.gameObject).onClick = null;
            labelGuide.SetActive(false);
            pictureGuide.Init(guidanceCopywriting);
        }
        else
        { //文字类型
            pictureGuide.gameObject.SetActive(false);
            labelGuide.SetActive(true);
            // The first line is raised 20 units only when a second line exists. Otherwise it stays
            // centered.
            tipLineArray[0].transform.localPosition = guidanceCopywriting.twoText == null || guidanceCopywriting.twoText.Trim() == string.Empty ? Vector3.zero : new Vector3(0f, 20f, 0f);
            tipLineArray[0].Init(guidanceCopywriting.oneText);
            tipLineArray[1].Init(guidanceCopywriting.twoText == null ? string.Empty : guidanceCopywriting.twoText);
        }
        // Only a shown entry advances index. The SetButton paths return without it, so a later tap
        // re-enters SetButton.
        index++;
    }

    public void SetButton()
    {
        // Text entries wait for the voice to end. A tap after that retries through BrushUI.
        // Picture entries do not wait.
        if ((!StaticInfo.GamingMusicSource.isConfOver) && guidanceCopywriting.type <= -1)
        {
            return;
        }
        labelGuide.SetActive(false);
        pictureGuide.gameObject.SetActive(false);
        //按钮
        if (guidanceCopywriting.button != null && guidanceCopywriting.button.Trim() != string.Empty && guidanceCopywriting.button.Trim() != "0")
        {
            clickBtn = GameObject.Find(guidanceCopywriting.button.Trim());
            // A named button missing from the scene also ends the guide.
            if (clickBtn == null)
            {
                Exit();
                return;
            }
            //气泡特效
            CreateEffect(clickBtn);
            AddHide(clickBtn);
            NewbieTool.CreateIndicate(clickBtn, (gi) =>
            {
                listDestroy.Add(gi);
                if (clickBtn.GetComponent<UIEventListener>() != null)
                {
                    if (guidanceCopywriting.button.Trim() == "QTEBtn")
                        UIEventListener.Get(clickBtn).onPress += ListenerPressCallBack;
                    else
                        UIEventListener.Get(clickBtn).onClick += ListenerCallBack;
                }
            }, "UI/NewbieGuideFile/TipArrows");
        }
        else
        {
            Exit();
        }
    }

    /// <summary>
    ///add Mask
    /// </summary>
    /// <param name="go"></param>
    public void AddHide(GameObject go)
    {
        // Depth 50 keeps the button above the cover, which is drawn at depth 0.
        UIPanel uiPanel = go.AddComponent<UIPanel>();
        uiPanel.depth = 50;

        NetWorkTool.LoadPrefab("CoverCollider", go.transform.parent, (hideGo) =>
        {
            var sprite = hideGo.GetComponent<UISprite>();
            var boxCollider = hideGo.GetComponent<BoxCollider>();
            sprite.alpha = 1;
            // The cover's sprite and box collider span a 5000-unit square under the button's
            // parent.
            sprite.width = 5000;
            sprite.height = 5000;
            sprite.depth = 0;
            boxCollider.size = new Vector3(5000f, 5000f);
            listDestroy.Add(hideGo);
            listDestroy.Add(uiPanel);
            go.gameObject.SetActive(false);
            go.gameObject.SetActive(true);
        });
    }

    public void ListenerPressCallBack(GameObject go, bool isPress)
    {
        if (isPress)
        {
            UIEventListener.Get(clickBtn).onPress -= ListenerPressCallBack;
            ListenerCallBack(go);
        }
    }
    public void Exit()
    {//结束
        if (StaticInfo.GamingMusicSource.voiceType == VoiceType.Conf) { }
        StaticInfo.GamingMusicSource.StopVoice();
        StaticInfo.GamingMusicSource.isConfOver = true;

        DestoryOther();
        isNewTip = false;
        StaticInfo.IsPauseGame = false;
        Destroy(this.gameObject);
        if (destroyCallback != null)
            destroyCallback();
    }

    public void CreateEffect(GameObject btn)
    {
        switch (btn.name)
        {
            case "leftButton":
            case "rightButton":
                {
                    // Scales the effect to 605 x 390 under the button's parent and records it for
                    // cleanup.
                    NetWorkTool.LoadPrefab("LEqualPrefabs", btn.transform.parent, (go) =>
                    {
                        go.transform.localScale = new Vector3(605f, 390f, 1f);

                        listDestroy.Add(go);
                    });

                    // Only the left and right buttons are moved and relayered. ListenerCallBack
                    // moves them back.
                    SetBtnRenderingCamera(btn, 30, "UIPrefabs", "PlayerGuide");
                }
                break;
        }
    }

    public void SetBtnRenderingCamera(GameObject go, int layer, string current, string later)
    {
        NGUITools.SetLayer(go, layer);
        // Shifts the button by the offset between the two roots. Example: current at x = 0 and
        // later at x = 100 moves it +100 in x.
        go.transform.position -= GameObject.Find(current).transform.position - GameObject.Find(later).transform.position;
    }

    public void ListenerCallBack(GameObject go)
    {
        StaticInfo.IsPauseGame = false;
        UIEventListener.Get(clickBtn).onClick -= ListenerCallBack;
        // Only the left and right buttons are returned to layer 0 and their original position.
        switch (go.name)
        {
            case "leftButton":
                StaticInfo.brain.carContorl.OnlyTurnLeft();
                SetBtnRenderingCamera(go, 0, "PlayerGuide", "UIPrefabs");
                break;
            case "rightButton":
                StaticInfo.brain.carContorl.OnlyTurnRight();
                SetBtnRenderingCamera(go, 0, "PlayerGuide", "UIPrefabs");
                break;
            case "danQiBtn":
                StaticInfo.brain.carContorl.ClickAccelerationBtn();
                break;
            case "WeapBtn":
                StaticInfo.brain.carContorl.ClickWeaponBtn();
                break;
        }
        Exit();
    }
    void Update()
    {
        // The progress marker shows only once the voice line is over, when a tap can advance.
        lblGo.SetActive(StaticInfo.GamingMusicSource.isConfOver);
        if (StaticInfo.brain.carContorl.continuousPressWheel)
            StaticInfo.brain.carContorl.continuousPressWheel = false;
    }
}
