/*
 * Builds jump buttons driven by configuration tables and sends each click to a scene-opening
 * method. Init resolves a button key to a ModelButtonType and then to its ButtonStyle, styles the
 * sprite, label and collider, and hooks BtnOnClick. On click, a Level target may first pick a
 * level id through GetLevelId. The SkipScene string then selects a static Open method from the
 * lazily built GetSkipMethod table, and the caller's callback runs last. Some Open methods ask
 * IsSkipCondition first, and the main-screen panels register a CoverInitOver handler before
 * switching to the Cover scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CW_Button : IInit_UI {
    /// <summary>
    /// Names here are turned into strings with ToString() and used as keys in GetSkipMethod, and
    /// SkipScene values must match them exactly; eight of them have a method.
    /// </summary>
    public enum OpenType{
        Login,
        Cover,
        Cards,
        CardsIntensify,
        BuyCards,
        Gril,
        Garage,
        Loading,
        LoadingLeague,
        Level,
        Networking,
        Boss,
        Promotion,
        Logo,
        Weapon,
        Endless,
        Underground,
        NetMode,
        EnhanceCar,
        EnhanceN2O,
        Gaming,
        UndergroundMatching,
        Arena,
        lottery,
        Everyday,
        Achievement,
        Snatch,
    }
    public UIButton btn;
    public UISprite spr;
    public UILabel lbl;

    /// <summary>
    /// Set by Init and read by BtnOnClick, so a click before Init would throw a
    /// NullReferenceException.
    /// </summary>
    private ModelButtonType mbt;

    /// <summary>
    /// UI跳转按钮示例获得
    /// </summary>
    /// <param name="onClickCallback">回调方法</param>
    public override void Init(EventDelegate.Callback onClickCallback,params object[] objArray)
    {
        // The optional second argument becomes the parent for the balloon tip that IsSkipCondition
        // shows when a jump is refused.
        if (objArray.Length > 1 && objArray[1] is GameObject) {
            tfParent = objArray[1] as GameObject;
        }
        // Two lookups in a row: the key passed as objArray[0] selects the button row, and that
        // row's ButtonType selects the style row.
        mbt = StaticInfo.DirModelButtonType[objArray[0].ToString()];
        ButtonStyle bs = StaticInfo.DirModelButtonSyle[mbt.ButtonType];
        
        spr.spriteName = bs.SpriteName;
        btn.normalSprite = bs.SpriteName;
        // Dimensions needs at least two entries, for example {200, 80} gives width 200 and height
        // 80, and any further entries are ignored; otherwise the sprite takes its native pixel
        // size.
        if (bs.Dimensions != null && bs.Dimensions.Length >= 2) {
            spr.width = bs.Dimensions[0];
            spr.height = bs.Dimensions[1];
        } else {
            spr.MakePixelPerfect();
        }
        lbl.fontSize = bs.FontSize;
        // The trimmed Color value is put in front of the button text, so whatever it holds applies
        // to the whole label.
        lbl.text = bs.Color.Trim() + mbt.Text;
        // The collider follows the sprite size set above, whichever branch sized it.
        GetComponent<BoxCollider>().size = new Vector3(spr.width, spr.height, 0);
        this.onClickCallback = onClickCallback;
        EventDelegate.Add(btn.onClick, BtnOnClick);
    }
    
    private EventDelegate.Callback onClickCallback;
    private GameObject tfParent;
    public void BtnOnClick()
    {
        // Level targets with a non-empty id list set the jump state before the skip method changes
        // scene; if GetLevelId finds nothing, the jump still happens without it.
        if (mbt.SkipScene.Trim() == "Level" && mbt.LevelIdArray != null && mbt.LevelIdArray.Count > 0) {
            string levelid = GetLevelId(mbt.LevelIdArray);
            if (levelid != null) {
                LevelDataHandler.IsAgain = true;
                LevelConfig.SetMainTaskJump(levelid);
            }
        }
        Debug.LogError(mbt.SkipScene);
        // SkipScene is used as stored here, so it must equal one of the eight registered OpenType
        // names, or the dictionary indexer throws KeyNotFoundException.
        GetSkipMethod[mbt.SkipScene](tfParent);
        if (onClickCallback != null)
        {
            onClickCallback();
        }
    }

    /// <summary>
    /// Each id packs a stage and a difficulty as stage*4 + difficulty. The list is walked from the
    /// end, and the first id whose stage has reached that difficulty is returned. For [41, 43] with
    /// stage 10 at Difficulty 2: 43 needs 3 and fails, 41 needs 1 and is returned as "41". The
    /// result is null for an empty list or when no id qualifies.
    /// </summary>
    public static string GetLevelId(List<int> listLevelId)
    {
        // The handler is re-initialised from the chapter config on every call, so Data reflects
        // the current config before StageDic is read.
        LevelDataHandler.Init(StaticInfo.MChapterConfig);
        for (int i = listLevelId.Count-1; i >= 0;i--) {
            LevelData.LevelStage levelStage = LevelDataHandler.Data.StageDic[listLevelId[i]/4];
            if (levelStage.Difficulty >= listLevelId[i] % 4) {
                return listLevelId[i].ToString();
            }
        }
        return null;
    }



    /// <summary>
    /// 完成新手运营按钮工厂
    /// </summary>
    public static void CreateButtonFactory(EventDelegate.Callback onClickCallback,List<string> listButton,GameObject goParent,EventDelegate.Callback callback,GameObject tipParent = null)
    {
        // Every key gets its own asynchronous prefab load, and the same callback is passed to each
        // button, so it fires once per loaded button and a caller can count those calls.
        for (int i = 0; i < listButton.Count; i++) {
            if (i != listButton.Count - 1) {
                CreateButtonFactory(onClickCallback, listButton[i], goParent, tipParent, callback);
            } else {
                CreateButtonFactory(onClickCallback, listButton[i], goParent, tipParent, callback);
            }
        }
    }

    public static void CreateButtonFactory(EventDelegate.Callback onClickCallback, string button ,GameObject goParent,GameObject tipParent = null,EventDelegate.Callback callback = null)
    {
        
        // The prefab arrives asynchronously, so Init and the callback run only inside this lambda,
        // after loading.
        NetWorkTool.LoadPrefab("CW_Button", goParent, (go) =>
        {
            // The button first takes the layer of the object it was placed under, and is then
            // forced onto goParent's layer if the two differ.
            NGUITools.SetLayer(go, go.transform.parent.gameObject.layer);

            if (go.layer != goParent.gameObject.layer) {
                NGUITools.SetLayer(go, goParent.layer);
            }
            // A tipParent is passed on as Init's second argument, where it becomes tfParent.
            if (tipParent != null) {
                go.GetComponent<CW_Button>().Init(onClickCallback,button, tipParent);
            } else {
                go.GetComponent<CW_Button>().Init(onClickCallback,button);
            }
            
            if (callback != null) {
                callback();
            }
        }
        );
    }

    public static void OpenLevel(EventDelegate.Callback callback)
    {
    }

    public static void OpenMain(GameObject go = null)
    {
       
        UISkipScript.ChangeScene(UISkipScript.Type.Cover);
    }

    public static void OpenHurricane(GameObject go = null)
    {
        if (IsSkipCondition(UISkipScript.Type.Boss.ToString(), go)) {
            
           UISkipScript.ChangeScene(UISkipScript.Type.Underground);
        }
        
    }

    public static void OpenEndless(GameObject go = null)
    {
         if (IsSkipCondition(UISkipScript.Type.Endless.ToString(), go)) {
           
           UISkipScript.ChangeScene(UISkipScript.Type.Endless);
        }
       
    }

    /// <summary>
    /// The handler is registered before OpenMain requests the Cover scene, and it opens the daily
    /// task panel only if an active MainwindownBehaviour is found.
    /// </summary>
    public static void OpenEveryday(GameObject go = null)
    {
        MainLineTaskStatic.CoverInitOver += () => {
            MainwindownBehaviour mb = FindObjectOfType(typeof(MainwindownBehaviour)) as MainwindownBehaviour;
            if (mb != null && mb.gameObject.activeSelf) {
                mb.everyTaskBtnEvent(mb.everyTaskBtn);
            }

        };
        OpenMain();
    }

    public static void OpenLevel(GameObject go = null)
    {
        UISkipScript.ChangeScene(UISkipScript.Type.Level);
    }


    /// <summary>
    /// Same pattern as OpenEveryday, but it opens the achievement panel.
    /// </summary>
    public static void OpenAchievement(GameObject go = null)
    {
          MainLineTaskStatic.CoverInitOver += () => {
            MainwindownBehaviour mb = FindObjectOfType(typeof(MainwindownBehaviour)) as MainwindownBehaviour;
            if (mb != null && mb.gameObject.activeSelf) {
                mb.AchievementBtnEvent(null);
            }
        };
        OpenMain();

    }

    public static void OpenSnatch(GameObject go = null)
    {
         MainLineTaskStatic.CoverInitOver += () => {
            MainwindownBehaviour mb = FindObjectOfType(typeof(MainwindownBehaviour)) as MainwindownBehaviour;
            if (mb != null && mb.gameObject.activeSelf) {
                mb.RogueBtnEvent(null);
            }
        };
        OpenMain();
    }

    public static void OpenBoss(GameObject goParent)
    {
        if (IsSkipCondition(UISkipScript.Type.Boss.ToString(), goParent)) {
            UISkipScript.ChangeScene(UISkipScript.Type.Boss);
        }
    }

        
    /// <summary>
    /// Checks every UIOpenConfig entry whose ParentObj contains sceneName. The first failing
    /// GuideConditions check shows that entry's Tips and returns false, with no tip when goParent
    /// is null. The result is true when no entry matches or all checks pass.
    /// </summary>
    public static bool IsSkipCondition(string sceneName,GameObject goParent)
    {
        
        for (int i = 0; i < StaticInfo.PlayerUIOpenConfig.UIOpenConfig.Length; i++) {
            if (StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].ParentObj.Contains(sceneName)) {
                foreach (GuideConditions gc in StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].GuideConditions) {
                    if (!gc.Check()) {
                        BalloonTip balloonTip = new BalloonTip(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].Tips);
                        // The tip is shown only when a parent is given.
                        if (goParent != null) {
                            balloonTip.Open(goParent, goParent.layer);
                        }
                        return false;
                    }
                }
            }
        }
        return true;
    }
//center 打开对应页面
    public static Dictionary<string,UIEventListener.VoidDelegate>GetSkipMethod {
        // Built once on first access. The null check keeps Add from running again and throwing on
        // a duplicate key.
        get {
            if (DirSkipMethod == null) {
                DirSkipMethod = new Dictionary<string, UIEventListener.VoidDelegate>();
                DirSkipMethod.Add(OpenType.Boss.ToString(), OpenBoss);
                DirSkipMethod.Add(OpenType.Cover.ToString(), OpenMain);
                DirSkipMethod.Add(OpenType.Underground.ToString(), OpenHurricane);
                DirSkipMethod.Add(OpenType.Endless.ToString(), OpenEndless);
                DirSkipMethod.Add(OpenType.Achievement.ToString(), OpenAchievement);
                DirSkipMethod.Add(OpenType.Everyday.ToString(), OpenEveryday);
                DirSkipMethod.Add(OpenType.Level.ToString(), OpenLevel);
                    
                DirSkipMethod.Add(OpenType.Snatch.ToString(), OpenSnatch);
                
            }
            return DirSkipMethod;
        }
    }
        
    /// <summary>
    /// Public and static, so anything assigned here before the first access is returned unchanged
    /// by GetSkipMethod.
    /// </summary>
    public static Dictionary<string, UIEventListener.VoidDelegate>DirSkipMethod;
}

/// <summary>
/// Style row chosen by ModelButtonType.ButtonType; Dimensions holds width then height.
/// </summary>
public class ButtonStyle {   
    public string SpriteName
    {
        get;
        set;
    }
    public string ButtonId
    {
        get;
        set;
    }
    public int[] Dimensions {
        get;
        set;
    }
    public int FontSize
    {
        get;
        set;
    }
    public string Color
    {
        get;
        set;
    }
}

/// <summary>
/// Button row keyed by the string given to Init; LevelIdArray holds packed stage/difficulty ids and
/// is read only when the trimmed SkipScene is "Level".
/// </summary>
public class ModelButtonType {
    public string Id;
    public string SkipScene;
    public string ButtonType;
    public string Text;
    public List<int> LevelIdArray;
}
/// <summary>
/// Maps a material id to the list of button keys that a popup creates.
/// </summary>
public class ModelMaterialMapScene {
    public string MaterialId;
    public List<string> ArrayButton;
}
