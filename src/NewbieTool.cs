/*
 * Static helpers that drive the newbie guide: they load guide arrows, skin-unlock tips, dialogue
 * windows and in-game tip panels through asynchronous prefab loaders, and hand the results back
 * through callbacks rather than return values. Guide steps are gated by IsOpenGameGuide, which
 * keeps per-step "0"/"1" flags in a string array on StaticInfo.gs and can mark a step as seen.
 * Dialogue text comes from DialogueStatic config lookups and is built into NPC and player Drama
 * objects, which are then passed to DialogueManage or DialogueItem. Other helpers set the UI
 * camera's event mask, apply a button and command string to the gaming panel, and run a coroutine
 * that drains the car's HP. Two static fields cache the weapon-guide object and the UI camera
 * across calls.
 */
using UnityEngine;
using System.Collections;
using System;

public class NewbieTool
{
    /// <summary>
    /// Instance spawned by CreatePutWeaponTipFactory; while it is non-null, later calls do not
    /// spawn it again.
    /// </summary>
    private static GameObject triggerWeaponGuideObj;

    /// <summary>
    /// UICamera found by path on the first OpenMask call and reused on later calls.
    /// </summary>
    private static UICamera camera;

    /// <summary>
    /// The arrow is created inside LoadEffect's completion callback, so callback runs later. It
    /// runs only if an object named GuidePanel exists at that moment; otherwise the arrow stays
    /// under parent on parent's layer and callback is never invoked.
    /// </summary>
    public static void CreateIndicate(GameObject parent, Action<GameObject> callback, string path = "UI/NewbieGuideFile/TipArrows")
    {
        UIPrefabManager.share.LoadEffect("TipArrows", (object sender, EventArgs e) =>
        {
            GameObject indicateArrow = UITool.CreatGameObjectAssetBundle("TipArrows", parent, new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f));
            // Puts the arrow and its children on the parent's layer, so they render with the same
            // UI as parent until the GuidePanel check below.
            NGUITools.SetLayer(indicateArrow.gameObject, parent.layer);
            if (GameObject.Find("GuidePanel") != null)
            {
                // Reparents the arrow under GuidePanel and moves it to layer 30 before handing it
                // to callback.
                indicateArrow.transform.parent = GameObject.Find("GuidePanel").transform;
                NGUITools.SetLayer(indicateArrow.gameObject, 30);
                callback(indicateArrow);
            }
        });
    }

    /// <summary>
    /// 在UI父物体创建指向牌.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="direction"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static void CreateIndicate(GameObject parent, Action<GameObject> callback, IndicateDirection direction = IndicateDirection.left, string path = "UI/NewbieGuideFile/TipArrows")
    {
        // The third argument is a string, so overload resolution picks the three-parameter
        // overload above rather than this one, and the call does not recurse.
        CreateIndicate(parent, callback, path);
    }

    /// <summary>
    /// 创建皮肤解锁获得提示.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="type"></param>
    public static void CreateNewPatternTip(GameObject parent, int type)
    {
        // The prefab loads asynchronously. Its first child must carry a NewPatternOpen component,
        // which receives type once loading finishes.
        NetWorkTool.LoadPrefab("NewPatternOpenScene", parent, (GameObject go) =>
       {
           NGUITools.SetLayer(go, go.gameObject.layer);
           go.transform.GetChild(0).GetComponent<NewPatternOpen>().Init(type);
       });
    }

    /// <summary>
    /// 创建对话框的工厂.
    /// </summary>
    /// <param name="i">对话ID(如: 10,1,1(只有整数))</param>
    /// <param name="strParent"></param>
    /// <param name="callback">对话结束后回调.</param>
    /// <param name="createCallback"></param>
    /// <param name="isDestroy">是否删除对话.</param>
    public static GameObject CreateDialogueItemFactory(string i, string strParent, Action<GameObject> createCallback, EventDelegate.Callback callback = null, bool isDestroy = false, Camera camera = null)
    {
        // A comma-separated id is read as "npc,player,order"; for example "10,1,1" gives npc 10,
        // player 1 and order 1, takes the two-speaker path and returns null. Any string with more
        // than one field must have at least three, because array[2] is read. A single field such
        // as "10" goes to the int overload. Non-integer parts make int.Parse throw.
        string[] array = i.Split(',');
        if (array.Length > 1)
        {
            CreateDialogueItemFacory(int.Parse(array[0]), int.Parse(array[1]), GameObject.Find(strParent), createCallback, callback, int.Parse(array[2]));
            return null;
        }
        else
            return CreateDialogueItemFactory(int.Parse(array[0]), GameObject.Find(strParent), createCallback, callback, isDestroy, camera);

    }
    /// <summary>
    /// 创建对话框的工厂.
    /// </summary>
    /// <param name="i"></param>
    /// <param name="goParent"></param>
    /// <param name="callback"></param>
    /// <param name="isDestroy">是否删除对话.</param>
    public static GameObject CreateDialogueItemFactory(int i, GameObject goParent, Action<GameObject> createCallback, EventDelegate.Callback callback = null, bool isDestroy = false, Camera camera = null)
    {
        // The LeftDialogue prefab is loaded under goParent, and its DialogueItem is initialised
        // with the captured arguments only after the load completes.
        NetWorkTool.LoadPrefab<DialogueItem>(DialoguePrefab.LeftDialogue.ToString(), goParent, (DialogueItem dialogueItem, object[] array) =>
        {
            dialogueItem.Init(i, createCallback, callback, isDestroy, camera);
        });

        // The item does not exist yet at this point, so the method always returns null; callers
        // receive the object through createCallback.
        return null;
    }

    /// <summary>
    /// 对话工厂.
    /// </summary>
    /// <param name="npc">对话ID.</param>
    /// <param name="player"></param>
    /// <param name="parent"></param>
    /// <param name="overCallback"></param>
    public static void CreateDialogueItemFacory(int npc, int player, GameObject parent, Action<GameObject> createCallback = null, EventDelegate.Callback overCallback = null, int order = 0)
    {
        // Either id may be missing from the copywriting table. The matching Drama then stays null
        // and is passed to Init as null.
        COPYWRITINGCONFIG npcConfig = DialogueStatic.FindCopyWriting(npc);
        COPYWRITINGCONFIG PlayerConfig = DialogueStatic.FindCopyWriting(player);

        Drama npcDrama = null, PlayerDrama = null;

        if (npcConfig != null)
        {
            // The NPC's display name and sprite come from the NPC table via the copywriting
            // entry's NPCID; the player's name and avatar come from the stored settings.
            DIALOGUENPCCONFIG npcConfig3 = DialogueStatic.FindDialogueNpc(npcConfig.NPCID);
            npcDrama = new Drama(npcConfig3.name, npcConfig3.spriteName, npcConfig.Content);
        }

        if (PlayerConfig != null)
        {
            PlayerDrama = new Drama(StaticInfo.Setting.pn.nickName, UITool.GetAvatarString(StaticInfo.Setting.pn.avatar), PlayerConfig.Content);
        }

        NetWorkTool.LoadPrefab<DialogueManage>(DialoguePrefab.DialogueManage.ToString(), parent, (DialogueManage dialoguemanage, object[] array) =>
        {
            dialoguemanage.Init(PlayerDrama, npcDrama, order, overCallback);

            // createCallback receives the manager's GameObject only after Init has run.
            if (createCallback != null) { createCallback(dialoguemanage.gameObject); }
        });
    }

    /// <summary>
    /// 对话系统工厂.
    /// </summary>
    /// <param name="active">读取关卡前 ，进行游戏时，游戏结束.</param>
    /// <param name="path"></param>
    public static void CreateDialogueFactory(string levelID, DialogueStatic.GameState active, EventDelegate.Callback overCallback = null, bool isPauseGame = true, string path = "NewbiePoint")
    {
        //防止链接关卡.
        if (levelID != StaticInfo.GuideLevelIndex.ToString().Trim() && levelID != "2001" && !StaticInfo.IsFirstPassLevel)
        {
            // The dialogue is skipped unless levelID is the guide level, the literal "2001", or
            // IsFirstPassLevel is set. overCallback still fires, so the caller's flow continues.
            if (overCallback != null) overCallback();
            return;
        }

        // The pause flag is set before the config lookup, so it stays set even when no pass config
        // exists and the method returns early below.
        StaticInfo.IsPauseGame = isPauseGame;
        PASSDRAMACONFIG passConfig = DialogueStatic.FindPassDrama(levelID);
        Drama playerDrama = null, npcDrama = null; int order = 0;

        if (passConfig != null)
        {
            // Each state chooses its own pair of copywriting ids and its order. Any other
            // GameState leaves both dramas null and ends at the plain overCallback call.
            switch (active)
            {
                case DialogueStatic.GameState.gameFront:
                    FindContent(passConfig.FrontPlayer, passConfig.FrontNPC, ref playerDrama, ref npcDrama);
                    order = passConfig.FrontOrder;
                    break;
                case DialogueStatic.GameState.gameSucceed:
                    FindContent(passConfig.SucceedPlayer, passConfig.SucceedNPC, ref playerDrama, ref npcDrama);
                    order = passConfig.SucceedOrder;
                    break;
                case DialogueStatic.GameState.gameFailure:
                    FindContent(passConfig.FailurePlayer, passConfig.FailureNPC, ref playerDrama, ref npcDrama);
                    order = passConfig.FailureOrder;
                    break;
            }
        }
        else
        {
            if (overCallback != null) overCallback();
            return;
        }

        // With both speakers, the ordered two-person Init is used. With one speaker, the
        // single-speaker overload is used. With none, only overCallback runs.
        if (npcDrama != null && playerDrama != null)
        {
            GameObject dialogue = GameObject.Find(path);

            // The lambda captures playerDrama, npcDrama and order, and Init runs when the prefab
            // finishes loading under the object found by path.
            NetWorkTool.LoadPrefab<DialogueManage>(DialoguePrefab.DialogueManage.ToString(), dialogue, (DialogueManage dialoguemanage, object[] array) =>
            {
                dialoguemanage.Init(playerDrama, npcDrama, order, overCallback);
            });
        }
        else if (npcDrama != null)
        {
            GameObject dialogue = GameObject.Find(path);

            NetWorkTool.LoadPrefab<DialogueManage>(DialoguePrefab.DialogueManage.ToString(), dialogue, (DialogueManage dialoguemanage, object[] array) =>
            {
                dialoguemanage.Init(npcDrama, overCallback);
            });
        }
        else if (playerDrama != null)
        {
            GameObject dialogue = GameObject.Find(path);

            NetWorkTool.LoadPrefab<DialogueManage>(DialoguePrefab.DialogueManage.ToString(), dialogue, (DialogueManage dialoguemanage, object[] array) =>
            {
                dialoguemanage.Init(playerDrama, overCallback);
            });
        }
        else if (overCallback != null)
        {
            overCallback();
        }
    }


    /// <summary>
    /// 查找对话.
    /// </summary>
    /// <param name="player"></param>
    /// <param name="npc"></param>
    /// <param name="playerDrama">返回玩家对话</param>
    /// <param name="npcDrama">返回Npc对话</param>
    public static void FindContent(int player, int npc, ref Drama playerDrama, ref Drama npcDrama)
    {
        // A ref output is assigned only when its config is found, so otherwise the caller's
        // previous value (null in CreateDialogueFactory) remains.
        COPYWRITINGCONFIG PlayerConfig = DialogueStatic.FindCopyWriting(player);
        COPYWRITINGCONFIG npcConfig = DialogueStatic.FindCopyWriting(npc);
        if (npcConfig != null)
        {
            DIALOGUENPCCONFIG npcConfig3 = DialogueStatic.FindDialogueNpc(npcConfig.NPCID);
            npcDrama = new Drama(npcConfig3.name, npcConfig3.spriteName, npcConfig.Content);
        }

        if (PlayerConfig != null)
        {
            playerDrama = new Drama(StaticInfo.Setting.pn.nickName, UITool.GetAvatarString(StaticInfo.Setting.pn.avatar), PlayerConfig.Content);
        }
    }

    /// <summary>
    /// 引导系统开关.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsOpenGameGuide(int id, bool isUpdate = true)
    {
        // On first use, builds the flag array sized to ModelGuideance with every step set to "0",
        // meaning unseen.
        if (StaticInfo.gs.FirstGuidecondition == null)
        {
            StaticInfo.gs.FirstGuidecondition = new string[StaticInfo.ModelGuideance.Length];
            for (int i = 0; i < StaticInfo.ModelGuideance.Length; i++)
            {
                StaticInfo.gs.FirstGuidecondition[i] = "0";
            }
        }

        // Ids past the end of the array report closed; a negative id would throw on the index
        // below.
        if (id > StaticInfo.gs.FirstGuidecondition.Length - 1)
        {
            return false;
        }

        // A step opens only if unseen, the player is not in the guide level, the mode is Common (career)
        // or AloneBoss, and the game has not ended.
        if (StaticInfo.gs.FirstGuidecondition[id].Equals("0") && StaticInfo.SelectLevelIndex != StaticInfo.GuideLevelIndex)
        {
            if (StaticInfo.GameModel == StaticInfo.ModelType.Common || StaticInfo.GameModel == StaticInfo.ModelType.AloneBoss)
            {
                if (!StaticInfo.brain.isGameEnd)
                {
                    // With isUpdate false, the step is only checked, not consumed. With true, it
                    // is marked "1" and the progress is uploaded when a guide manager exists. For
                    // example, CreatePutWeaponTipFactory peeks with false, while
                    // CreatePlayingMethodTipFactory consumes with true.
                    if (isUpdate)
                    {
                        StaticInfo.gs.FirstGuidecondition[id] = "1";
                        if (StaticInfo.playerguideManage != null)
                        {
                            StaticInfo.playerguideManage.playerguideNet.UPLoadStep();
                        }
                    }
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 丢弃武器.
    /// </summary>
    /// <param name="i"></param>
    public static void CreatePutWeaponTipFactory(int i)
    {
        // Only checks whether the step is open; the flag is not changed here.
        if (!IsOpenGameGuide(i, false)) return;

        // Unity's overloaded == treats a destroyed object as null, so if the spawned guide is
        // destroyed, a later call spawns it again.
        if (triggerWeaponGuideObj == null)
        {
            triggerWeaponGuideObj = Resources.Load("Game/TriggerWeaponGuide") as GameObject;

            // The loaded prefab reference is replaced with its scene clone, which is the object
            // cached in the field.
            triggerWeaponGuideObj = UnityEngine.Object.Instantiate(triggerWeaponGuideObj) as GameObject;
            triggerWeaponGuideObj.transform.position = StaticInfo.brain.carContorl.transform.position;
            // Parenting after placing at the car's position keeps the guide at the car and makes
            // it follow the car.
            triggerWeaponGuideObj.transform.parent = StaticInfo.brain.carContorl.transform;
            triggerWeaponGuideObj.GetComponent<TriggerWeaponGuide>().carControl = StaticInfo.brain.carContorl;

            // Spawns a bus NPC on the car's wheelID, 100 units ahead of the car along z.
            StaticInfo.brain.CreateNpc("NpcContorl_Bus", 100, StaticInfo.brain.carContorl.wheelID, StaticInfo.brain.carContorl.transform.position.z + 100, null, 0);
        }
    }

    /// <summary>
    ///  在InGame中触发的事件.
    /// </summary>
    /// <param name="content"></param>
    public static void CreateInGameNewTipFactory(string content, string path = "NewbiePoint", EventDelegate.Callback callback = null)
    {
        // content must be integer text, or int.Parse throws. The tip is parented to NewbiePoint.
        CreatePlayTipFactory(int.Parse(content), "NewbiePoint", callback);
    }

    /// <summary>
    /// 队伍图标.
    /// </summary>
    /// <param name="i"></param>
    public static void CreatePlayingMethodTipFactory(int i, EventDelegate.Callback callback = null)
    {
        if (!IsOpenGameGuide(i, true))
        {
            // When the step is closed, the callback runs immediately so the caller proceeds
            // without a tip; when it is open, the step is marked seen before the tip appears.
            if (callback != null) callback();
            return;
        }

        CreatePlayTipFactory(i, "NewbiePoint", callback);
    }

    /// <summary>
    /// 关卡引导提示.
    /// </summary>
    /// <param name="i"></param>
    public static void CreateGuideMethodTipFactory(int i, EventDelegate.Callback callback = null)
    {
        // Outside the guide level the method returns without invoking callback.
        if (StaticInfo.SelectLevelIndex != StaticInfo.GuideLevelIndex) return;

        CreatePlayTipFactory(i, "NewbiePoint", callback);

    }

    /// <summary>
    ///剧情工厂 .
    /// </summary>
    /// <param name="i"></param>
    public static void CreatePlayTipFactory(int i, string parentName, EventDelegate.Callback callback = null)
    {
        GameObject parent = GameObject.Find(parentName);
        // Pauses the game before the tip loads; InGameNewTipManager receives the step id and
        // callback once loading finishes.
        StaticInfo.IsPauseGame = true;

        NetWorkTool.LoadPrefab<InGameNewTipManager>("InGameNewTip", parent, (InGameNewTipManager gamenewTip, object[] array) =>
        {
            gamenewTip.Init(i, callback);
        });
    }

    /// <summary>
    /// 掉血.
    /// </summary>
    /// <param name="speed"></param>
    /// <param name="callback">回调 当时5000时.</param>
    public static void SubtractHP(float speed, EventDelegate.Callback callback = null)
    {
        GameObject parent = GameObject.Find("NewbiePoint");
        // Requires a NewbiePoint object carrying EditHP in the scene; otherwise GetComponent is
        // called on null.
        parent.GetComponent<EditHP>().Init(speed, callback);
    }

    /// <summary>
    ///  商店遮罩.
    /// </summary>
    /// <param name="go"></param>
    /// <param name="acitve">打开时候布尔false</param>
    /// <param name="layer">遮罩的层</param>
    public static bool OpenMask(GameObject go, bool acitve, int layer = -1)
    {
        if (camera == null)
        {
            // Returns false without changing any layer when the UI camera path is not in the
            // scene.
            if (GameObject.Find("UIPrefabs/UI Root (2D)/Camera") == null)
                return false;
            camera = GameObject.Find("UIPrefabs/UI Root (2D)/Camera").GetComponent<UICamera>();
        }


        // The default of -1 keeps go on its current layer.
        if (layer != -1) NGUITools.SetLayer(go, layer);
        if (!acitve)
        {
            camera.eventReceiverMask |= 1 << (go.layer & 0x1F);
            // The final assignment replaces the mask, so every layer except layer 0 receives
            // events.
            camera.eventReceiverMask = ~1;//false,去掉背景遮罩
        }
        else
        {
            camera.eventReceiverMask |= 1;
            // Events go to every layer except go's. Masking with 0x1F keeps the shift within 0 to
            // 31.
            camera.eventReceiverMask = ~(1 << (go.layer & 0x1F));
        }
        return true;
    }

    /// <summary>
    /// 隐藏按钮.
    /// </summary>
    /// <param name="str"></param>
    public static void HideButton(string str)
    {
        // Commands take the form "Name&bool|Name&bool"; for example
        // "Decelerate&false|BtnPause&true" turns off car deceleration and then activates BtnPause
        // under GamingPanel. Convert.ToBoolean accepts "true" or "false" in any case and throws on
        // other text.
        string[] btnStr = str.Split('|');
        for (int i = 0; i < btnStr.Length; i++)
        {
            string[] strArrayItem = btnStr[i].Split('&');
            if (strArrayItem[0] == "Decelerate")
            {
                StaticInfo.brain.carContorl.isOpenDecelerate = Convert.ToBoolean(strArrayItem[1]);
            }
            else if (strArrayItem[0] == "BackMain")
            {
                StaticInfo.IsFirstPassLevel = true;
                // Setting IsFirstPassLevel first lets the level gate in CreateDialogueFactory
                // pass. After the guide level's success dialogue ends, IsBackMain receives
                // "BackMain". strArrayItem is declared inside the loop, so the lambda holds this
                // iteration's array.
                NewbieTool.CreateDialogueFactory(StaticInfo.GuideLevelIndex.ToString(), DialogueStatic.GameState.gameSucceed, () => { InGameNewTip.IsBackMain(strArrayItem[0]); }, true, "NewbiePoint");
            }
            else if (strArrayItem[0] == "SubHp")
            {
                // A static method cannot start a coroutine, so the UIPanel on UIPrefabs hosts it.
                // The second field gives the HP removed per step, and the sprite blinks 10 times.
                GameObject.Find("UIPrefabs").GetComponent<UIPanel>().StartCoroutine(SubHp(int.Parse(strArrayItem[1]), 10));
            }
            else
            {
                GameObject a = null;
                FindTransform(GameObject.Find("GamingPanel").transform, strArrayItem[0], ref a);
                if (a != null)
                {
                    a.SetActive(Convert.ToBoolean(strArrayItem[1]));
                }
            }
        }
    }

    /// <summary>
    /// Removes i HP every 0.1 s until HP is at or below half of max, then toggles SprRight count
    /// times at 0.5 s intervals. For example, with max 100, HP 100 and i 10, five steps bring HP to
    /// 50, then 10 toggles over 5 s leave the sprite as it started.
    /// </summary>
    public static IEnumerator SubHp(int i, int count)
    {
        // SprRight is looked up once, before the HP loop, and must exist when the blinking starts.
        GameObject sprRight = GameObject.Find("SprRight");
        while (StaticInfo.brain.carContorl.carHp > StaticInfo.brain.carContorl.carMaxHp / 2f)
        {
            yield return new WaitForSeconds(0.1f);
            StaticInfo.brain.carContorl.carHp -= i;
        }
        while (count > 0)
        {
            count--;
            yield return new WaitForSeconds(0.5f);
            sprRight.SetActive(!sprRight.activeSelf);
        }
        yield return 0;
    }

    /// <summary>
    /// Depth-first search that checks parent's own name first; children that have children are
    /// searched recursively, and leaves are compared by name. go is left unchanged when nothing
    /// matches, so callers set it to null beforehand.
    /// </summary>
    public static void FindTransform(Transform parent, string childName, ref GameObject go)
    {
        if (childName == parent.name)
        {
            go = parent.gameObject;
            return;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).childCount != 0)
            {
                FindTransform(parent.GetChild(i), childName, ref go);
            }
            else if (childName == parent.GetChild(i).name)
            {
                go = parent.GetChild(i).gameObject;
                return;
            }
        }

    }

}
