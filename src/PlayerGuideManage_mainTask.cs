/*
 * Runs the step-by-step new-player guide. CheckGuide walks
 * StaticInfo.PlayerGuideConfig.GuideConfig in array order and acts on one entry per call: an
 * unrecorded level-setup, tip or button-hide entry, or an entry whose guide conditions all pass,
 * which then shows a window, an NPC dialog or a highlighted button. Finished steps are kept as a
 * comma-joined ID string in StaticInfo.GuideStep. SavePlayerStep appends to that string, ReCheck
 * trims it and playerguideNet uploads it. Highlighted buttons are either moved onto GuidePanel or
 * copied there, and their click handlers put the original back, clear the mask panels, upload
 * progress and call CheckGuide again. DoLock, isNext and isupload hold the guide until the upload
 * click has run; Update then releases the lock and rechecks, while "TopOption" steps are deferred
 * to Waitcheck through waitstep.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;


//新手引导管理类
public class PlayerGuideManage_mainTask : MonoBehaviour
{
    /// <summary>
    /// Cleared at the end of CheckGuide only when the scan finds no entry to act on. isCheckGuide
    /// sets it to true before the scan and returns it afterwards.
    /// </summary>
    private bool isCKG = true;
    /// <summary>
    /// 控制赠送道具场景的枚举
    /// </summary>
    private UISkipScript.Type skipType;
    //新手引导网路更新
    public PlayerGuideNet playerguideNet;
    //引导阶段存储
    private string[] StepArray;
    //蒙版脚本
    public PlayerGuideUIMask playerGuideUIMask;
    /// <summary>
    /// 关卡引导条件刷新
    /// </summary>
    public GuideLevelConditoons[] LevelConditions;
    /// <summary>
    /// 动画脚本保存
    /// </summary>
    public LevelAnimationConfig levelAnmationConfig;
    //箭头
    public GameObject arrows;
    //是否跳出循环
    private bool isbreake = false;
    //蒙版摄像机
    public Camera PlayerGuideCamera;
    //备份按钮
    public GameObject Cloneobj;
    /// <summary>
    /// Copy of a non-list target, created on GuidePanel. Hint arrows for copied buttons are looked
    /// up under this copy.
    /// </summary>
    private GameObject ButtonClone;

    /// <summary>
    /// Parent that Cloneobj had before it was moved onto GuidePanel. Both reset handlers put
    /// Cloneobj back under it.
    /// </summary>
    private Transform TempParent;
    //UI 备份
    private GameObject ButtonObj;
    //备份层
    private int TempParentlayer;
    /// <summary>
    /// 刷下
    /// </summary>
    public static float intervalTime = 0.5f;

    /// <summary>
    /// Index into GuideConfig of a "TopOption" step. CheckGuide stores it, and Waitcheck later
    /// builds that step's highlight from it.
    /// </summary>
    private int waitstep;

    //对话creat开启判断
    private bool isNpcDialogCreate = false;
    /// <summary>
    /// 按钮 followIcon 是否己经创建
    /// </summary>
    private bool isClickButtonCreate = false;

    //下一步是否锁
    public bool DoLock = false;

    /// <summary>
    /// Set to 1 when the current highlighted step runs the next check on click. Together with
    /// isupload it decides whether CheckGuide sets DoLock.
    /// </summary>
    private int isNext = 0;

    /// <summary>
    /// Set to 1 when the current highlighted step uploads on click. UpLoadStepNow zeroes it and
    /// isNext, but only while DoLock is set.
    /// </summary>
    private int isupload = 0;

    /// <summary>
    /// Static counter, raised once for each matched step that has a non-zero ClickButtonNun. Being
    /// static, it keeps its value across instances and scene loads for the rest of the run.
    /// </summary>
    public static int ClickStepNum = 0;

    /// <summary>
    /// Stays 999 until a matched step has a non-zero AllClickButtonNun, which then overwrites it.
    /// </summary>
    public static int ALLClickStep = 999;

    /// <summary>
    /// Raised by Topcheck. Nothing in this class lowers it.
    /// </summary>
    public static bool isTopcheck = false;

    /// <summary>
    /// Scans the config entries from index 0 and acts on at most one entry per call, returning as
    /// soon as something is shown or scheduled. Level-setup entries, and entries that have a DoWhat
    /// but no OnFinish, are skipped once their StepID is in the step string. Entries that carry
    /// GuideConditions are chosen by their Check() results. It is re-entered from click handlers,
    /// dialog callbacks, Update and a delayed Invoke, so each pass recomputes its choice from
    /// StaticInfo.
    /// </summary>
    public void CheckGuide()
    {
        if (StaticInfo.GuideStep != null)
        {
            // StepArray is only reassigned here, so it keeps its earlier contents whenever
            // GuideStep is null. "3,5,12" splits into ["3","5","12"]; a string built from null
            // such as ",5" splits into ["","5"].
            StepArray = StaticInfo.GuideStep.Split(',');
        }

        // A null step string means no recorded progress, so the open login prefab is hidden and
        // then destroyed. UISkipScript.isTempLoginWindow chooses between the temporary window and
        // the regular one. SetActive is called directly on the Find result, so the named object
        // has to be active at this point.
        if (StaticInfo.GuideStep == null)
        {
            if (UISkipScript.isTempLoginWindow)
            {
                GameObject.Find("LoginTempWindow(Clone)").SetActive(false);
                UIPrefabManager.share.DestoryPrefab("LoginTempWindow(Clone)");
            }
            else
            {
                GameObject.Find("LoginPrefabs_Adam(Clone)").SetActive(false);
                UIPrefabManager.share.DestoryPrefab("LoginPrefabs_Adam(Clone)");
            }
        }

        // Entries are visited in array order, so the config array order is the order in which the
        // guide runs.
        for (int i = 0; i < StaticInfo.PlayerGuideConfig.GuideConfig.Length; i++)
        {
            // Level-setup entry. The first one whose StepID is not yet recorded has its level
            // conditions and animation config copied into the public fields, is recorded, and ends
            // the scan.
            if (StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideLevelConditoons != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideLevelConditoons.Length != 0)
            {
                if (StepArray != null)
                {
                    for (int j = 0; j < StepArray.Length; j++)
                    {
                        string StepStr = StepArray[j];
                        // Matching compares exact strings: StepID 5 matches the entry "5" but not
                        // "15" or "51".
                        if (StepStr.Equals(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID.ToString()))
                        {
                            isbreake = true;
                            break;
                        }
                    }
                    // isbreake is a member flag that lets the inner loop skip this outer entry. It
                    // is reset before continuing so that the next entry starts clean.
                    if (isbreake)
                    {
                        isbreake = false;
                        continue;
                    }
                }

                LevelConditions = StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideLevelConditoons;
                levelAnmationConfig = StaticInfo.PlayerGuideConfig.GuideConfig[i].levelAnmationConfig;
                // Recording the StepID is what makes the next pass skip this entry and move on.
                SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                return;
            }


            else if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].OnFinish == null)
            {
                // One-shot action entry (a tip or a hidden button), skipped once its StepID is
                // recorded. If its DoWhat has neither a DialogMessage nor a ButtonActivity,
                // control falls through to the GuideConditions check below.
                if (StepArray != null)
                {
                    for (int j = 0; j < StepArray.Length; j++)
                    {
                        string StepStr = StepArray[j];
                        if (StepStr.Equals(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID.ToString()))
                        {
                            isbreake = true;
                            break;
                        }
                    }
                    if (isbreake)
                    {
                        isbreake = false;
                        continue;
                    }
                }


                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DialogMessage != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DialogMessage != string.Empty)
                {
                    // A non-zero EnterStep makes sure DefultEnterStep is recorded once. The log is
                    // sent only the first time, and log ID "1" skips the upload. Splitting
                    // StaticInfo.GuideStep here treats a null list as empty.
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.EnterStep != 0)
                    {
                        string[] Stepmessage = (StaticInfo.GuideStep ?? string.Empty).Split(',');
                        Debug.Log("新的新手日志记载" + StaticInfo.GuideStep);
                        bool isAdd = true;
                        string EnterID = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DefultEnterStep.ToString();
                        for (int j = 0; j < Stepmessage.Length; j++)
                        {
                            string StepStr = Stepmessage[j];
                            if (isAdd && StepStr.Equals(EnterID))
                            {
                                isAdd = false;
                                break;
                            }
                        }
                        if (isAdd)
                        {
                            // With GuideStep "3,5" and DefultEnterStep 100 the string becomes
                            // "3,5,100". On a later pass the search above finds "100", so the log
                            // is not sent again.
                            StaticInfo.GuideStep = StaticInfo.GuideStep + "," + EnterID;
                            string LogStr = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.LogID.ToString();
                            // GuideStartTime is reset to the current local time each time a new
                            // enter step is recorded.
                            StaticInfo.Setting.GuideStartTime = System.DateTime.Now;
                            playerguideNet.GetLog(LogStr);
                            if (LogStr == "1")
                            {
                            }
                            else
                            {
                                playerguideNet.UPLoadStep();
                            }

                        }
                    }
                   
                    // The step is recorded before the tip is created, so any later CheckGuide pass
                    // skips this entry.
                    SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].OnFinish != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].OnFinish.SetGuide)
                    {
                        playerguideNet.UPLoadStep();
                    }
                    Debug.Log(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);

                    // The tip shows DialogMessage at the "NewbiePoint" anchor. Nothing is attached
                    // to a click here, so advancing depends on whatever next calls CheckGuide.
                    NewbieTool.CreateInGameNewTipFactory(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DialogMessage ,"NewbiePoint");
                    return;
                }


                else if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ButtonActivity != string.Empty && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ButtonActivity != null) //要先把之前的按钮秀去
                {
                    //保存引导Log
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.EnterStep != 0)
                    {
                        // Unlike the tip branch, the step string is split directly. This path
                        // therefore needs GuideStep to be non-null whenever EnterStep is set.
                        string[] Stepmessage = StaticInfo.GuideStep.Split(',');
                        Debug.Log("新的新手日志记载" + StaticInfo.GuideStep);
                        bool isAdd = true;
                        string EnterID = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DefultEnterStep.ToString();
                        for (int j = 0; j < Stepmessage.Length; j++)
                        {
                            string StepStr = Stepmessage[j];
                            if (isAdd && StepStr.Equals(EnterID))
                            {
                                isAdd = false;
                                break;
                            }
                        }
                        if (isAdd)
                        {
                            StaticInfo.GuideStep = StaticInfo.GuideStep + "," + EnterID;
                            string LogStr = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.LogID.ToString();
                            StaticInfo.Setting.GuideStartTime = System.DateTime.Now;
                            playerguideNet.GetLog(LogStr);
                            if (LogStr == "1")
                            {
                            }
                            else
                            {
                                playerguideNet.UPLoadStep();
                            }

                        }
                    }
                  
                    SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].OnFinish != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].OnFinish.SetGuide)
                    {
                        playerguideNet.UPLoadStep();
                    }
                    // ButtonActivity names the button that NewbieTool hides. As in the tip branch,
                    // the step is recorded before the action and the scan then ends.
                    NewbieTool.HideButton(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ButtonActivity);
                    return;
                }
            }


            // Conditional entry. Every GuideConditions[j].Check() must return true; the first
            // false ends the inner loop and this entry is passed over. For entries that reach here
            // without the StepID lookup above, the conditions alone decide whether the entry is
            // chosen.
            if (StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideConditions != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideConditions.Length != 0)
            {


                for (int j = 0; j < StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideConditions.Length; j++)
                {
                    if (!StaticInfo.PlayerGuideConfig.GuideConfig[i].GuideConditions[j].Check())
                    {
                        isbreake = true;
                        break;
                    }
                }
                if (isbreake)
                {
                    isbreake = false;
                }
                else
                {
                    // While DoLock is set, the previous highlighted step has not finished its
                    // upload click, so no new step starts. Update calls CheckGuide again once the
                    // lock is released.
                    if (DoLock)
                    {
                        return;
                    }





                    // Same one-time enter-step log as the earlier branches, except that the upload
                    // runs for every LogID, including "1".
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.EnterStep != 0)
                    {

                        string[] Stepmessage = (StaticInfo.GuideStep ?? string.Empty).Split(',');
                        Debug.Log("新的新手日志记载" + StaticInfo.GuideStep);
                        bool isAdd = true;
                        string EnterID = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.DefultEnterStep.ToString();
                        for (int j = 0; j < Stepmessage.Length; j++)
                        {
                            string StepStr = Stepmessage[j];
                            if (isAdd && StepStr.Equals(EnterID))
                            {
                                isAdd = false;
                                break;
                            }

                        }
                        if (isAdd)
                        {
                            StaticInfo.GuideStep = StaticInfo.GuideStep + "," + EnterID;
                            string LogStr = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.LogID.ToString();
                            StaticInfo.Setting.GuideStartTime = System.DateTime.Now;
                            playerguideNet.GetLog(LogStr);
                            playerguideNet.UPLoadStep();

                        }
                    }

                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonNun != 0)
                    {
                        // ClickStepNum grows by one for each chosen step with a non-zero
                        // ClickButtonNun, including a step chosen again on a later pass.
                        ClickStepNum += 1;
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.AllClickButtonNun != 0)
                    {
                        ALLClickStep = StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.AllClickButtonNun;
                    }
                    Debug.Log(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);

                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.Opengwindow != string.Empty && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.Opengwindow != null)
                    {

                        // Opengwindow selects a window-specific path. Any other value falls
                        // through to the generic dialog and button handling below.
                        switch (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.Opengwindow)
                        {
                            // GuideEditWindow: sets cancelDestoryResource, starts loading the
                            // prefab and returns at once. The step is recorded only inside the
                            // load callback, after the window is parented under
                            // PlayerGuide/GuidePanel with zero position and unit scale. The
                            // callback reads i through the closure; it still holds this entry's
                            // index because the method returns right after, so the loop never
                            // advances it.
                            case ("GuideEditWindow"):
                                { UISkipScript.cancelDestoryResource = true;
                                    string[] waitForDestoryPrefabs = { "GuidePlayerMessage" };
                                    UIPrefabManager.share.LoadPrefabsAtOnce(waitForDestoryPrefabs, delegate (object senderx3, System.EventArgs ex3)
                                    {

                                        GameObject obj = UIPrefabManager.share.Create("GuidePlayerMessage");
                                        obj.transform.parent = GameObject.Find("PlayerGuide/GuidePanel").transform;
                                        obj.transform.localPosition = Vector3.zero;
                                        obj.transform.localScale = Vector3.one;
                                        StaticInfo.UIMusicSource.PlayEffect(54);
                                        SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);

                                    });

                                    return;

                                }
                            case ("MainLinWindow"):
                               { GameObject targetWindow = GameObject.Find("WindownAnchor").gameObject;
                                    NewbieTool.CreateNewPatternTip(targetWindow, StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MainLineOpenID);
                                    SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                                    playerguideNet.UPLoadStep();
                                    return;
                                }
                        }
                    }
                    // Generic path. The step is recorded before any UI is built, which ReCheck
                    // depends on: it trims this just-appended ID when the target button cannot be
                    // found yet.
                    SavePlayerStep(StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID);
                    // Reset for every step and set again only when this step opens an NPC dialog.
                    // DestroyGuidePanel_Component reads it to leave the panel alone while a dialog
                    // is up.
                    isNpcDialogCreate = false;


                    //backgroud
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isCreateBG)
                    {
                        // BGAlpha goes straight to the mask script, which builds the background
                        // layer on GUideBGPannel.
                        CreateGuideBackgroud(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.BGAlpha);
                    }

                    // Filled in by the creation delegate below and later read by the second
                    // delegate; both closures share this local.
                    GameObject DialogMessage = null;

                    //Create Npc dialogbox
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageID_NPC != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageID_NPC != string.Empty)
                    {
                        isNpcDialogCreate = true;
                        //防止二初次进入引导
                        if (isClickButtonCreate)
                        {
                            // A button highlight from an earlier step may still be on the guide
                            // panel. Its children are destroyed, except DialogMessageanchor,
                            // before the dialog is built.
                            if (playerGuideUIMask.GUidePannel.transform.childCount != 0)
                            {
                                // Destroy takes effect only at the end of the frame, so childCount
                                // stays the same during the loop and indexing by f reaches every
                                // child.
                                for (int f = 0; f < playerGuideUIMask.GUidePannel.transform.childCount; f++)
                                {
                                    if (playerGuideUIMask.GUidePannel.transform.GetChild(f).gameObject.name.Equals("DialogMessageanchor"))
                                    {
                                        continue;
                                    }
                                    Destroy(playerGuideUIMask.GUidePannel.transform.GetChild(f).gameObject);

                                }
                            }
                            isClickButtonCreate = false;
                        }

                        // Builds the dialogue for MessageID_NPC under MessageParentPoint_NPC with
                        // PlayerGuideCamera. The first delegate receives the created object; the
                        // second does the follow-up work of rechecking, locking the collider and
                        // clearing the background.
                        NewbieTool.CreateDialogueItemFactory(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageID_NPC, StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageParentPoint_NPC,
                            delegate (GameObject go)
                            {
                                DialogMessage = go;
                                // Layer 30 is set on the dialog root and on two levels of
                                // children. Deeper descendants keep whatever layer they already
                                // had.
                                DialogMessage.layer = 30;
                                for (int j = 0; j < DialogMessage.transform.childCount; j++)
                                {
                                    DialogMessage.transform.GetChild(j).gameObject.layer = 30;
                                    for (int a = 0; a < DialogMessage.transform.GetChild(j).childCount; a++)
                                    {
                                        DialogMessage.transform.GetChild(j).GetChild(a).gameObject.layer = 30;

                                    }
                                }

                            },
                            delegate ()
                            {
                                // With isNextStep the guide moves on first, then the dialog's
                                // BoxCollider is disabled. The collider stays enabled when
                                // MessageID_NPC is exactly "18,19,1" or "1101".
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)
                                {
                                    CheckGuide();
                                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageID_NPC.Equals("18,19,1"))
                                    {

                                    }
                                    else if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.MessageID_NPC.Equals("1101"))
                                    {

                                    }
                                    else
                                    {
                                        DialogMessage.GetComponent<BoxCollider>().enabled = false;
                                    }


                                }

                                // Removes every child of the background panel, which is where
                                // CreateGuideBackgroud places the mask.
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    for (int j = 0; j < playerGuideUIMask.GUideBGPannel.transform.childCount; j++)
                                    {
                                        Destroy(playerGuideUIMask.GUideBGPannel.transform.GetChild(j).gameObject);

                                    }

                                }
                            },
                            StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isclearNPCMessage,
                            PlayerGuideCamera);


                        // Returning here means a step with an NPC dialog does not also build a
                        // button highlight in the same pass.
                        return;
                    }

                    // Steps targeting "TopOption" only store the step index and raise a flag.
                    // Waitcheck is later expected to build the highlight from waitstep.
                    // A null ClickButtonName does not match here.
                    if ("TopOption".Equals(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName))//UI引导  需保存
                    {
                        isClickButtonCreate = true;
                        waitstep = i;
                        TopMessageControl.isWaitCheck = true;
                        return;
                    }

                    //Create 按钮
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName != null && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName != string.Empty)
                    {
                        // Marks that a highlight is on the panel, so that a later NPC-dialog step
                        // clears the panel first.
                        isClickButtonCreate = true;
                        // List items, and entries with iscardsBox1 set to 1, are moved rather than
                        // copied. The found object's parent is taken, and its child at
                        // LevelItemNum is reparented to GuidePanel. With LevelItemNum 2, for
                        // example, the third sibling under that parent is highlighted, which need
                        // not be the found item itself.
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName.Equals("LevelItem(Clone)") || StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName.Equals("Item-Card1") || StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName.Equals("CardItem(Clone)")|| StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.iscardsBox1==1)
                        {
                            //创建副本
                            if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName) == null)
                            {
                                // The target is not in the scene yet. ReCheck drops this step from
                                // the string and retries CheckGuide after one second.
                                ReCheck(i);
                                return;
                            }

                            var cloneTarget = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).gameObject.transform.parent.gameObject;







                            // LevelItemNum must be below the parent's child count, or GetChild
                            // throws.
                            Cloneobj = cloneTarget.transform.GetChild(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.LevelItemNum).gameObject;

                            // The original parent and layer are saved before the move, so the
                            // reset handlers can put the item back after the click.
                            TempParent = Cloneobj.transform.parent;
                            TempParentlayer = Cloneobj.layer;
                            // Moving the item under GuidePanel and taking that object's layer
                            // makes the real item draw as part of the guide panel.
                            Cloneobj.transform.parent = GameObject.Find("GuidePanel").transform;
                            Cloneobj.layer = GameObject.Find("GuidePanel").layer;
                            //copy相关信息


                            if (Cloneobj.GetComponent<UIEventListener>() != null)
                            {

                                // Handlers run in the order they are added, after the item's own
                                // handlers. The item goes back to its list, the guide panel is
                                // cleared and the click time is recorded; only then does
                                // CheckAgain start the next step, which therefore sees the item in
                                // its original place.
                                Cloneobj.GetComponent<UIEventListener>().onClick += GameOojectParentReset;
                                Cloneobj.GetComponent<UIEventListener>().onClick += ClearPanel;
                                Cloneobj.GetComponent<UIEventListener>().onClick += ButtonCD;
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)
                                {
                                    // Setting isNext here, together with isupload below, makes
                                    // CheckGuide set DoLock at the end of this pass.
                                    isNext = 1;
                                    Cloneobj.GetComponent<UIEventListener>().onClick += CheckAgain;
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isUpLoadStep)
                                {
                                    isupload = 1;
                                    Cloneobj.GetComponent<UIEventListener>().onClick += UpLoadStepNow;
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    Cloneobj.GetComponent<UIEventListener>().onClick += ClearBGPanel;
                                }
                            }
                            else if (Cloneobj.GetComponent<UIButton>() != null)
                            {
                                // UIButton path. The same handlers are added through NGUI's
                                // EventDelegate list, without the ButtonCD time record, and
                                // CheckGuide is added directly because these handlers take no
                                // argument.
                                EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
                                EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)
                                {
                                    isNext = 1;
                                    EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, CheckGuide);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isUpLoadStep)
                                {
                                    isupload = 1;
                                    EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                                }

                            }

                            // Item-Card1 also has a child named "Button" that gets the same
                            // handlers. That child's layer is copied from the Item-Card1 object as
                            // it is at this moment.
                            if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).name.Equals("Item-Card1"))
                            {
                                ButtonObj = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).transform.FindChild("Button").gameObject;
                                ButtonObj.layer = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).layer;
                                EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
                                EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)
                                {
                                    isNext = 1;
                                    EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, CheckGuide);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isUpLoadStep)
                                {
                                    isupload = 1;
                                    EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                                }

                            }

                        }
                        else
                        {


                            //创建副本
                            if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName) == null)
                            {

                                ReCheck(i);
                                return;
                            }
                            // Other targets stay in place. A copy is made at the original's world
                            // position and rotation, and the copy takes the clicks on the guide
                            // panel.
                            Cloneobj = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).gameObject;
                            if (ButtonClone == null)
                            {
                                ButtonClone = new GameObject();
                            }

                            ButtonClone = Instantiate(Cloneobj, Cloneobj.transform.position, Cloneobj.transform.rotation) as GameObject;
                            // The copy is first parented next to the original and given its
                            // localScale, so that it has the original's size. Unity's parent
                            // setter keeps world position, so the move to GuidePanel leaves the
                            // copy where the original is.
                            ButtonClone.transform.parent = Cloneobj.transform.parent.transform;
                            ButtonClone.transform.localScale = Cloneobj.transform.localScale;
                            ButtonClone.transform.parent = GameObject.Find("GuidePanel").transform;
                            ButtonClone.layer = 30;
                            if (ButtonClone.GetComponent<UIEventListener>() != null)
                            {
                                // The original's listener delegates are appended to the copy's. A
                                // click on the copy then runs the real button's logic, followed by
                                // the guide cleanup, the time record, and the optional advance,
                                // upload and background clear.
                                ButtonClone.GetComponent<UIEventListener>().onClick += Cloneobj.GetComponent<UIEventListener>().onClick;
                                ButtonClone.GetComponent<UIEventListener>().onClick += ClearPanel;
                                ButtonClone.GetComponent<UIEventListener>().onClick += ButtonCD;
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)
                                {
                                    isNext = 1;
                                    ButtonClone.GetComponent<UIEventListener>().onClick += CheckAgain;
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isUpLoadStep)
                                {
                                    isupload = 1;
                                    ButtonClone.GetComponent<UIEventListener>().onClick += UpLoadStepNow;
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    ButtonClone.GetComponent<UIEventListener>().onClick += ClearBGPanel;
                                }
                            }
                            else if (ButtonClone.GetComponent<UIButton>() != null)
                            {


                                // No parent-reset handler is added on this path because the
                                // original was never moved.
                                EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);

                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isNextStep)

                                {
                                    isNext = 1;
                                    EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, CheckGuide);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isUpLoadStep)
                                {
                                    isupload = 1;
                                    EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                                }
                                if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.isDestroyBackgroud)
                                {
                                    EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                                }
                            }
                        }


                        //arrows 箭头功能
                        if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.hintprefab != string.Empty && StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.hintprefab != null)
                        {
                            // The arrow hangs on the child named hintprefab of the highlighted
                            // object. That object is the moved Cloneobj for list items, the copy
                            // itself for a "TopOption" hint, and otherwise a child of the copy.
                            // Each test here calls GameObject.Find again on the configured name.
                            if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).name.Equals("LevelItem(Clone)") || GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).name.Equals("Item-Card1") || GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.ClickButtonName).name.Equals("CardItem(Clone)") || StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.iscardsBox1 == 1)
                            {
                                NewbieTool.CreateIndicate(Cloneobj.transform.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.hintprefab).gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                            }
                            else if (StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.hintprefab.Equals("TopOption"))
                            {
                                NewbieTool.CreateIndicate(ButtonClone.gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                            }
                            else
                            {
                                NewbieTool.CreateIndicate(ButtonClone.transform.Find(StaticInfo.PlayerGuideConfig.GuideConfig[i].DoWhat.hintprefab).gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                            }

                        }

                    }



                    else
                    {

                    }


                    // NGUI is told that GuidePanel's children changed, so the moved or copied
                    // widgets are attached to the right panel.
                    NGUITools.MarkParentAsChanged(GameObject.Find("GuidePanel"));


                    //按钮没按下
                    if (isNext == 1 && isupload == 1)
                    {
                        // The lock holds only when the step both advances and uploads on click.
                        // UpLoadStepNow then zeroes both flags, and Update releases the lock and
                        // rechecks. In every other case both flags are cleared, so they cannot
                        // carry over into the next step.
                        DoLock = true;
                    }
                    else
                    {
                        isNext = 0;
                        isupload = 0;

                    }

                    return;
                }

            }
        }
        // Reached only when no entry was acted on; isCheckGuide reports this as false.
        isCKG = false;
    }
    //创建箭头回调
    public void CreateArrowCallback(GameObject go)
    {
        // Keeps the most recent arrow object; each new indicator replaces the reference.
        arrows = go;
    }

    /// <summary>
    /// Returns true when the CheckGuide pass acted on some entry, including one that only started
    /// an asynchronous load or a ReCheck retry. Returns false when no entry applied.
    /// </summary>
    public bool isCheckGuide()
    {
        isCKG = true;
        CheckGuide();
        return isCKG;

    }

    /// <summary>
    /// Appends StepID to the comma-joined step string unless an identical entry is already there.
    /// "3,5" with 7 gives "3,5,7", and with 5 it stays "3,5". A null string with 7 gives ",7",
    /// whose first entry is empty.
    /// </summary>
    public void SavePlayerStep(int StepID)
    {
        bool isAdd = false;
        if (StaticInfo.GuideStep != null)
        {
            string[] Stepmessage = StaticInfo.GuideStep.Split(',');
            for (int i = 0; i < Stepmessage.Length; i++)
            {
                if (Stepmessage[i].Equals(StepID.ToString()))
                {
                    isAdd = true;
                    return;
                }
            }
            if (!isAdd)
            {
                isAdd = false;
                StaticInfo.GuideStep = StaticInfo.GuideStep + "," + StepID;

            }
        }
        else
        {
            StaticInfo.GuideStep = StaticInfo.GuideStep + "," + StepID;
        }
    }

    /// <summary>
    /// 再次检查
    /// </summary>
    public void CheckAgain(GameObject g)
    {
        // Takes a GameObject argument so that CheckGuide can be added to a UIEventListener click
        // delegate.
        CheckGuide();
    }

    /// <summary>
    /// 创建背后蒙版
    /// </summary>
    private void CreateGuideBackgroud(float alpha)
    {
        // Used both for a step's isCreateBG background and, with alpha 1, by topcheck_do.
        playerGuideUIMask.CreateButtonMask(alpha);
    }

    /// <summary>
    /// 把上一步创建的 子集都清除
    /// </summary>
    private void ClearPanel(GameObject g)
    {
        DestroyGuidePanel_Component();
    }
    private void ClearPanel_UIbuttonEvent()
    {
        DestroyGuidePanel_Component();
    }
    /// <summary>
    /// Clears the previous highlight from the guide panel, except the DialogMessageanchor child.
    /// While an NPC dialog is up, the panel is left untouched. isClickButtonCreate is cleared in
    /// both cases.
    /// </summary>
    private void DestroyGuidePanel_Component()
    {
        if (!isNpcDialogCreate)
        {
            for (int i = 0; i < playerGuideUIMask.GUidePannel.transform.childCount; i++)
            {
                if (playerGuideUIMask.GUidePannel.transform.GetChild(i).gameObject.name.Equals("DialogMessageanchor"))
                {
                    continue;
                }

                Destroy(playerGuideUIMask.GUidePannel.transform.GetChild(i).gameObject);

            }
        }


        isClickButtonCreate = false;

    }
    /// <summary>
    /// 把下一步连接放进网络
    /// </summary>
    public void UpLoadStepNow(GameObject g)
    {
        
        // Under DoLock, zeroing isupload and isNext lets Update release the lock within five
        // frames and call CheckGuide. Without the lock, both flags keep their values.
        playerguideNet.UPLoadStep();
        if (DoLock)
        {
            isupload = 0;
            isNext = 0;
        }
    }
    public void UpLoadStepNow_UIbuttonEvent()
    {
        
        playerguideNet.UPLoadStep();
        if (DoLock)
        {
            isupload = 0;
            isNext = 0;
        }
    }

    /// <summary>
    /// Uploads the step string while the mode is still Common, then selects the guide level,
    /// switches to NewBie mode and loads the Loading scene. The "1" is appended with no comma in
    /// front of it.
    /// </summary>
    public void GuideSence()
    {
        StaticInfo.GameModel = StaticInfo.ModelType.Common;

        StaticInfo.GuideStep += "1";
        playerguideNet.UPLoadStep();
        StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;

        StaticInfo.GameModel = StaticInfo.ModelType.NewBie;
        skipType = UISkipScript.Type.Loading;
        UISkipScript.ChangeScene(skipType);
    }



    /// <summary>
    /// 把背后蒙版清除
    /// </summary>
    private void ClearBGPanel_UIbuttonEvent()
    {
        // Destroy takes effect at the end of the frame, so the loop walks every original child of
        // the background panel.
        for (int i = 0; i < playerGuideUIMask.GUideBGPannel.transform.childCount; i++)
        {
            Destroy(playerGuideUIMask.GUideBGPannel.transform.GetChild(i).gameObject);

        }
    }
    private void ClearBGPanel(GameObject g)
    {

        for (int i = 0; i < playerGuideUIMask.GUideBGPannel.transform.childCount; i++)
        {
            Destroy(playerGuideUIMask.GUideBGPannel.transform.GetChild(i).gameObject);

        }

    }
    /// <summary>
    /// Puts the moved item back under its saved parent. The layer is taken from that parent, not
    /// from TempParentlayer, and MarkParentAsChanged lets NGUI reattach the widgets to the parent's
    /// panel.
    /// </summary>
    private void GameOojectParentReset(GameObject g)
    {
        Cloneobj.transform.parent = TempParent;
        Cloneobj.layer = TempParent.gameObject.layer;
        NGUITools.MarkParentAsChanged(Cloneobj);
    }

    private void GameOojectParentReset_UIbuttonEvent()
    {
        Cloneobj.transform.parent = TempParent;
        Cloneobj.layer = TempParent.gameObject.layer;
        NGUITools.MarkParentAsChanged(Cloneobj);
    }

    /// <summary>
    /// Unsubscribes the handlers that a moved-item highlight adds to its UIEventListener. Removing
    /// a delegate that was never added leaves the chain unchanged. ButtonCD is not in this list.
    /// </summary>
    private void ClearButtonEvent(GameObject g)
    {
        if (Cloneobj == null)
        {
            return;
        }
        Cloneobj.GetComponent<UIEventListener>().onClick -= GameOojectParentReset;
        Cloneobj.GetComponent<UIEventListener>().onClick -= ClearPanel;
        Cloneobj.GetComponent<UIEventListener>().onClick -= CheckAgain;
        Cloneobj.GetComponent<UIEventListener>().onClick -= UpLoadStepNow;
        Cloneobj.GetComponent<UIEventListener>().onClick -= ClearBGPanel;
    }
    /// <summary>
    /// EventDelegate twin of ClearButtonEvent, for a moved item that has a UIButton.
    /// </summary>
    private void ClearButtonEvent_UIbuttonEvent()
    {
        if (Cloneobj == null)
        {
            return;
        }

        EventDelegate.Remove(Cloneobj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
        EventDelegate.Remove(Cloneobj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
        EventDelegate.Remove(Cloneobj.GetComponent<UIButton>().onClick, CheckGuide);
        EventDelegate.Remove(Cloneobj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
        EventDelegate.Remove(Cloneobj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
    }

    /// <summary>
    /// For the inner "Button" of Item-Card1: removes the same handlers and gives the button
    /// TempParentlayer, the layer the moved item had before it was moved.
    /// </summary>
    private void ClearButtonEvent_CarUIbuttonEvent()
    {

        EventDelegate.Remove(ButtonObj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
        EventDelegate.Remove(ButtonObj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
        EventDelegate.Remove(ButtonObj.GetComponent<UIButton>().onClick, CheckGuide);
        EventDelegate.Remove(ButtonObj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
        EventDelegate.Remove(ButtonObj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
        ButtonObj.layer = TempParentlayer;
    }
    /// <summary>
    /// Only raises the static flag. In this class the V key in Update is what calls it.
    /// </summary>
    public void Topcheck()
    {
        isTopcheck = true;
    }

    public void Topcheck_do()
    {
        StartCoroutine(topcheck_do());
    }
    /// <summary>
    /// yield return 0 delays the work by one frame. TopOption is then moved, not copied, onto
    /// GuidePanel over a fully opaque background. It gets restore, clear and background-clear
    /// handlers but no advance or upload, so its click does not run CheckGuide.
    /// </summary>
    IEnumerator topcheck_do()
    {
        yield return 0;
        Debug.LogError("Topcheck");

        CreateGuideBackgroud(1f);
        // TopOption has to be active in the scene, because the Find result is used without a null
        // check.
        Cloneobj = GameObject.Find("TopOption").gameObject;
        TempParent = Cloneobj.transform.parent;
        TempParentlayer = Cloneobj.layer;
        Cloneobj.transform.parent = GameObject.Find("GuidePanel").transform;
        Cloneobj.layer = GameObject.Find("GuidePanel").layer;
        //copy相关信息
        if (Cloneobj.GetComponent<UIEventListener>() != null)
        {
            Cloneobj.GetComponent<UIEventListener>().onClick += GameOojectParentReset;
            Cloneobj.GetComponent<UIEventListener>().onClick += ClearPanel;
            Cloneobj.GetComponent<UIEventListener>().onClick += ClearBGPanel;
        }
        else if (Cloneobj.GetComponent<UIButton>() != null)
        {
            EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
            EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
            EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
        }
        //arrows 箭头功能
        NewbieTool.CreateIndicate(Cloneobj.gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
        NGUITools.MarkParentAsChanged(GameObject.Find("GuidePanel"));

        Debug.Log("刷行界面");
    }
    /// <summary>
    /// Builds the highlight for the entry saved in waitstep, following the button part of
    /// CheckGuide. Unlike CheckGuide, it treats "TopOption" as a moved item and does not test
    /// iscardsBox1 or CardItem(Clone). It also does not retry when the target is missing and leaves
    /// isNext, isupload and DoLock unchanged.
    /// </summary>
    public void Waitcheck()
    {
        Debug.LogError("Waitcheck");
        if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName != null && StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName != string.Empty)
        {
            if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("LevelItem(Clone)") || GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("Item-Card1") || GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("TopOption"))
            {
                //创建副本
                var cloneTarget = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).gameObject.transform.parent.gameObject;
                // For a TopOption target as well, LevelItemNum chooses which sibling under the
                // found object's parent is moved.
                Cloneobj = cloneTarget.transform.GetChild(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.LevelItemNum).gameObject;
                TempParent = Cloneobj.transform.parent;
                TempParentlayer = Cloneobj.layer;
                Cloneobj.transform.parent = GameObject.Find("GuidePanel").transform;
                Cloneobj.layer = GameObject.Find("GuidePanel").layer;
                //copy相关信息
                if (Cloneobj.GetComponent<UIEventListener>() != null)
                {

                    Cloneobj.GetComponent<UIEventListener>().onClick += GameOojectParentReset;
                    Cloneobj.GetComponent<UIEventListener>().onClick += ClearPanel;
                    Cloneobj.GetComponent<UIEventListener>().onClick += ButtonCD;
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isNextStep)
                    {
                        Cloneobj.GetComponent<UIEventListener>().onClick += CheckAgain;
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isUpLoadStep)
                    {
                        Cloneobj.GetComponent<UIEventListener>().onClick += UpLoadStepNow;
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isDestroyBackgroud)
                    {
                        Cloneobj.GetComponent<UIEventListener>().onClick += ClearBGPanel;
                    }
                }
                else if (Cloneobj.GetComponent<UIButton>() != null)
                {
                    EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
                    EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isNextStep)
                    {
                        EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, CheckGuide);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isUpLoadStep)
                    {
                        EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isDestroyBackgroud)
                    {
                        EventDelegate.Add(Cloneobj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                    }

                }

                if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("Item-Card1"))
                {
                    ButtonObj = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).transform.FindChild("Button").gameObject;
                    ButtonObj.layer = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).layer;
                    EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, GameOojectParentReset_UIbuttonEvent);
                    EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isNextStep)
                    {
                        EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, CheckGuide);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isUpLoadStep)
                    {
                        EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isDestroyBackgroud)
                    {
                        EventDelegate.Add(ButtonObj.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                    }

                }
            }
            else
            {
                //创建副本
                Cloneobj = GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).gameObject;
                // Same copy placement as in CheckGuide: same world position and size, then moved
                // onto GuidePanel on layer 30.
                ButtonClone = Instantiate(Cloneobj, Cloneobj.transform.position, Cloneobj.transform.rotation) as GameObject;
                ButtonClone.transform.parent = Cloneobj.transform.parent.transform;
                ButtonClone.transform.localScale = Cloneobj.transform.localScale;
                ButtonClone.transform.parent = GameObject.Find("GuidePanel").transform;
                ButtonClone.layer = 30;
                if (ButtonClone.GetComponent<UIEventListener>() != null)
                {
                    // The original's listener delegates run first on the copy, followed by the
                    // guide handlers.
                    ButtonClone.GetComponent<UIEventListener>().onClick += Cloneobj.GetComponent<UIEventListener>().onClick;
                    ButtonClone.GetComponent<UIEventListener>().onClick += ClearPanel;
                    ButtonClone.GetComponent<UIEventListener>().onClick += ButtonCD;
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isNextStep)
                    {
                        ButtonClone.GetComponent<UIEventListener>().onClick += CheckAgain;
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isUpLoadStep)
                    {
                        ButtonClone.GetComponent<UIEventListener>().onClick += UpLoadStepNow;
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isDestroyBackgroud)
                    {
                        ButtonClone.GetComponent<UIEventListener>().onClick += ClearBGPanel;
                    }
                }
                else if (ButtonClone.GetComponent<UIButton>() != null)
                {


                    EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, ClearPanel_UIbuttonEvent);


                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isNextStep)

                    {
                        EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, CheckGuide);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isUpLoadStep)
                    {
                        EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, UpLoadStepNow_UIbuttonEvent);
                    }
                    if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.isDestroyBackgroud)
                    {
                        EventDelegate.Add(ButtonClone.GetComponent<UIButton>().onClick, ClearBGPanel_UIbuttonEvent);
                    }
                }
            }

            //arrows 箭头功能
            if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.hintprefab != string.Empty && StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.hintprefab != null)
            {
                // Only LevelItem(Clone) and Item-Card1 hang the arrow on a child of Cloneobj here.
                // A "TopOption" hint uses Cloneobj itself, which for a TopOption target is the
                // moved object.
                if (GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("LevelItem(Clone)") || GameObject.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.ClickButtonName).name.Equals("Item-Card1"))
                {
                    NewbieTool.CreateIndicate(Cloneobj.transform.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.hintprefab).gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                }
                else if (StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.hintprefab.Equals("TopOption"))
                {
                    NewbieTool.CreateIndicate(Cloneobj.gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                }
                else
                {
                    NewbieTool.CreateIndicate(ButtonClone.transform.Find(StaticInfo.PlayerGuideConfig.GuideConfig[waitstep].DoWhat.hintprefab).gameObject, CreateArrowCallback, IndicateDirection.up, "UI/NewbieGuideFile/TipArrows");
                }

            }

        }

        //格挡显示


        NGUITools.MarkParentAsChanged(GameObject.Find("GuidePanel"));
    }


    void Update()
    {
        // On every fifth frame, a lock whose two flags have both been zeroed by UpLoadStepNow is
        // released and the guide is checked again. While either flag is still 1, the lock stays.
        if (Time.frameCount % 5 == 0 && DoLock && isupload == 0 && isNext == 0)
        {
            DoLock = false;
            CheckGuide();
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            Topcheck();
        }
    }



    /// <summary>
    /// Static, so one click time is shared by every highlighted button in all instances. It starts
    /// at 0, so a click passes once half a second of real time has gone by since startup.
    /// </summary>
    public static double lastInterval;
    /// <summary>
    /// Records the click time when at least intervalTime (0.5 s) of real time has passed since the
    /// last recorded click. With lastInterval at 10.2, a click at 10.5 is 0.3 later and is only
    /// logged; a click at 10.8 is 0.6 later and sets lastInterval to 10.8. Returning early does not
    /// stop the other handlers in the same onClick chain.
    /// </summary>
    private void ButtonCD(GameObject g)
    {
        float timer = Time.realtimeSinceStartup;
        if (timer - lastInterval >= intervalTime)
        {
            lastInterval = timer;
            Debug.Log("间隔两秒");
        }
        else
        {

            Debug.Log("间隔不到两秒");
            return;
        }
    }

    /// <summary>
    /// Argument-free twin of ButtonCD for EventDelegate lists, with the same interval rule.
    /// </summary>
    private void ButtonCDEvent()
    {
        float timer = Time.realtimeSinceStartup;
        if (timer - lastInterval >= intervalTime)
        {
            lastInterval = timer;
            Debug.Log("间隔两秒");
        }
        else
        {

            Debug.Log("间隔不到两秒");
            return;
        }
    }
    /// <summary>
    /// Cuts the last ",ID" from the step string, using the StepID's digit count plus one for its
    /// comma. For "3,5,12" and StepID 12 that is 6 − 2 − 1 = 3 characters, leaving "3,5". This
    /// relies on CheckGuide having just appended this ID; if the ID was already present, whatever
    /// entry is last gets cut.
    /// </summary>
    private void ReCheck(int i)
    {
        int InputStep = StaticInfo.PlayerGuideConfig.GuideConfig[i].StepID;
        string TinputStep = System.Convert.ToString(InputStep);
        StaticInfo.GuideStep = StaticInfo.GuideStep.Substring(0, StaticInfo.GuideStep.Length - TinputStep.Length - 1);
        // Invoke looks the method up by its string name, so renaming CheckGuide would silently
        // stop this one-second retry.
        Invoke("CheckGuide", 1f);
    }



    private static Dictionary<string, int> ait;
}
