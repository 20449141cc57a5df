/*
 * Static scene switcher for a UI where each scene is a set of prefabs and textures described by a
 * SceneDetail. ModelSceneDetail registers the details and widens each one with the textures and
 * prefabs of the other scenes it lists. Init starts a switch, LoadPrefabCallback creates the
 * scene's first prefab, and DelayLastSceneChanged destroys prefabs the new scene does not share
 * and releases its unneeded textures. isSkip blocks a new Init until LoadOther_callback completes
 * the switch. Left scenes go onto sceneStack for ReturnLastScene. The two callback fields build up
 * across calls, and each fires once and is then cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SceneManage
{
    public static string currentScene;

    public static string laterScene;

    public static string frontScene;

    private static Dictionary<string, SceneDetail> dirSceneDetail;

    public static GameObject curSceneObj;

    private static EventDelegate.Callback create_Callback;

    public static EventDelegate.Callback loadOther_callback;

    public static bool isTempLoginWindow = false;

    public static int loginType = 1;

    private static bool isSkip = true;

    public static Stack<string> sceneStack;

    public static bool isReturnLastScene = false;

    public static bool Unisdklogin = true;

    public static bool IsDestroy = false;

    /// <summary>
    /// Pushes any non-empty name, except when the switch came from ReturnLastScene. The flag is
    /// then cleared so the next switch pushes again.
    /// </summary>
    public static string Push_LaterScene
    {
        set
        {
            if (sceneStack == null)
            {
                sceneStack = new Stack<string>();
            }
            if (!isReturnLastScene && value != null && value != string.Empty)
            {
                sceneStack.Push(value);
            }
            isReturnLastScene = false;
        }
    }

    public static List<SceneDetail> ModelSceneDetail
    {
        set
        {
            if (dirSceneDetail == null)
            {
                dirSceneDetail = new Dictionary<string, SceneDetail>();
            }
            // Two passes are needed: every scene must have its own listTexture before
            // FindSceneAllTexture merges in other scenes' lists. A duplicate sceneName makes
            // Dictionary.Add throw.
            for (int i = 0; i != value.Count; i++)
            {
                value[i].listTexture = FindSceneTexture(value[i]);
                dirSceneDetail.Add(value[i].sceneName, value[i]);
            }
            string[] keyArray = new string[dirSceneDetail.Keys.Count];
            dirSceneDetail.Keys.CopyTo(keyArray, 0);
            for (int i = 0; i != keyArray.Length; ++i)
            {
                SceneDetail sceneDetail = dirSceneDetail[keyArray[i]];
                FindSceneAllTexture(sceneDetail);
            }
            // LoginType requires a registered "Login" scene.
            LoginType();
        }
    }

    public static void LoginType()
    {
        // At index 0 this prefab becomes the one LoadPrefabCallback creates for the Login scene.
        // Each run of the setter inserts it again.
        dirSceneDetail["Login"].listPrefab.Insert(0, "LoginPrefabs_Adam");
    }

    /// <summary>
    /// Unions the dependencies of every prefab, without duplicates and in first-seen order. A
    /// prefab that fails the lookup is logged by name and skipped.
    /// </summary>
    public static List<string> FindSceneTexture(SceneDetail sceneDetail)
    {
        List<string> listTexturName = new List<string>();
        for (int index = 0; index != sceneDetail.listPrefab.Count; index++)
        {
            try
            {
                foreach (var texturePath in UIPrefabLoad.share.Prefabs[sceneDetail.listPrefab[index]].Dependence)
                {
                    if (!listTexturName.Contains(texturePath))
                    {
                        listTexturName.Add(texturePath);
                    }
                }
            }
            catch (Exception)
            {
                Debug.LogError(sceneDetail.listPrefab[index]);
            }
        }
        return listTexturName;
    }

    /// <summary>
    /// Adds other scenes' textures to this scene's listTexture, and records in listOtherPrefab
    /// their prefabs that are not in this scene's own listPrefab. A prefab shared by two other
    /// scenes is recorded once for each. Every listed scene must be registered, or the lookup
    /// throws.
    /// </summary>
    public static void FindSceneAllTexture(SceneDetail sceneDetail)
    {
        sceneDetail.listOtherPrefab = new List<string>();
        if (sceneDetail.listOtherScene == null
            || sceneDetail.listOtherScene.Count <= 0)
        {
            return;
        }
        //找出其他界面中所有的资源
        foreach (var otherScene in sceneDetail.listOtherScene)
        {
            foreach (var otherTexturePath in dirSceneDetail[otherScene].listTexture)
            {
                if (!sceneDetail.listTexture.Contains(otherTexturePath))
                {
                    sceneDetail.listTexture.Add(otherTexturePath);
                }
            }
            foreach (var otherPrefabsName in dirSceneDetail[otherScene].listPrefab)
            {
                if (!sceneDetail.listPrefab.Contains(otherPrefabsName))
                {
                    sceneDetail.listOtherPrefab.Add(otherPrefabsName);
                }
            }
        }
    }

    /// <summary>
    /// 在前一个场景中加载现在场景所需要的资源
    /// </summary>
    /// <param name="frontSceneDetail"></param>
    public static List<string> FindSceneLoadAllPrefab(SceneDetail frontSceneDetail)
    {
        // Own prefabs come first, then the other scenes' prefabs. Duplicates are kept.
        List<string> list = new List<string>();
        list.AddRange(frontSceneDetail.listPrefab);
        list.AddRange(frontSceneDetail.listOtherPrefab);
        return list; ;
    }

    public static void LoadOtherPrefabCallback(System.Object obj, System.EventArgs arg)
    {

    }

    /// <summary>
    /// Completes a switch: the old current scene goes onto the stack, laterScene becomes current
    /// and Init is allowed again. The stored callback fires once and is cleared.
    /// </summary>
    private static void LoadOther_callback()
    {
        Push_LaterScene = currentScene;
        currentScene = laterScene;
        isSkip = true;
        if (loadOther_callback != null)
        {
            loadOther_callback();
            loadOther_callback = null;
        }
        else
        {
            Debug.LogError("loadOther_callback======================nulllllllll");
        }
    }

    public static void Create_Callback()
    {
        if (create_Callback != null)
        {
            create_Callback();
            create_Callback = null;
        }
    }

    public static void LoadPrefab(string[] var)
    {
        // With nothing to load, the switch finishes at once.
        if (var == null || var.Length <= 0)
        {
            LoadOther_callback();
            return;
        }
    }

    /// <summary>
    /// The flag stops the switch it triggers from pushing the scene back. The name is parsed
    /// case-insensitively into UISkipScript.Type, and an unknown name throws. Returns false when
    /// the stack is empty.
    /// </summary>
    public static bool ReturnLastScene()
    {
        if (sceneStack != null && sceneStack.Count > 0)
        {
            string sceneName = sceneStack.Pop();
            isReturnLastScene = true;
            UISkipScript.ChangeScene((UISkipScript.Type)Enum.Parse(typeof(UISkipScript.Type), sceneName, true));
            return true;
        }
        return false;
    }
    public static void DelayLastSceneChanged(string frontScene, string laterScene, EventDelegate.Callback callback)
    {
        // Both parameters are overwritten with the static values, so the arguments passed in are
        // ignored.
        frontScene = SceneManage.currentScene;
        laterScene = SceneManage.laterScene;
        // Same scene, or an unregistered target or current scene, skips all loading and freeing.
        if (frontScene == laterScene || !dirSceneDetail.ContainsKey(laterScene) || !dirSceneDetail.ContainsKey(frontScene))
        {
            LoadOther_callback();
            return;
        }
        SceneDetail laterSceneDetail = dirSceneDetail[laterScene];
        List<string> laterPrefabs = FindSceneLoadAllPrefab(laterSceneDetail);
        SceneDetail frontSceneDetail = dirSceneDetail[frontScene];
        List<string> frontPrefabs = FindSceneLoadAllPrefab(frontSceneDetail);
        // Shared prefabs are dropped from the load list, and prefabs only the old scene uses are
        // destroyed. With front {A, B} and later {B, C}, A is destroyed and only C is left to
        // load.
        foreach (var prefab in frontPrefabs)
        {
            if (laterPrefabs.Contains(prefab))
            {
                laterPrefabs.Remove(prefab);
            }
            else
            {
                UIPrefabManager.share.DestoryPrefab(prefab, null);
            }
        }
        loadOther_callback += callback;
        if (laterPrefabs.Count > 0)
        {
            LoadPrefab(laterPrefabs.ToArray());
        }
        else
        {
            LoadOther_callback();
        }
        #region 释放无用资源
        // Textures are released after the switch callback has already run. A texture is kept if
        // the new scene or the "Global" scene uses it, so "Global" must be registered.
        foreach (string texturePath in frontSceneDetail.listTexture)
        {
            if (!laterSceneDetail.listTexture.Contains(texturePath) && !dirSceneDetail["Global"].listTexture.Contains(texturePath))
            {
                TextureManager.ShareTextureManager.RemoveTexture(texturePath);
            }
        }
        #endregion
    }

    public static void LoadPrefabs(string scene)
    {
        // Only an unregistered scene is handled here: the switch completes and the create callback
        // fires straight away.
        if (!dirSceneDetail.ContainsKey(scene))
        {
            LoadOther_callback();
            Create_Callback();
        }
    }

    public static void LoadPrefabCallback()
    {
        if (curSceneObj != null)
        {
            GameObject.Destroy(curSceneObj);
        }
        // Replaces the previous scene object with the first prefab of the target scene. IsDestroy,
        // set by GameSkipUI, keeps this one object across Unity scene loads once.
        curSceneObj = UIPrefabManager.share.Create(dirSceneDetail[laterScene].listPrefab[0]);
        Create_Callback();
        if (IsDestroy)
        {
            GameObject.DontDestroyOnLoad(curSceneObj);
            IsDestroy = false;
        }
        // After a 0.2 delay on the main thread, a first scene (no current scene) loads its other
        // prefabs, and a later scene runs the prefab and texture swap.
        MonoContext.sharedMonoContext.RunOnMainThread(() =>
        {
            if (currentScene == null || currentScene == string.Empty)
            {
                LoadPrefab(dirSceneDetail[laterScene].listOtherPrefab.ToArray());
            }
            else
            {
                DelayLastSceneChanged(currentScene, laterScene, null);
            }
        }, 0.2f);
    }

    public static void Init(string type, EventDelegate.Callback create = null, EventDelegate.Callback loadOther = null)
    {
        // Callbacks are added even when the switch is skipped, so they wait for the next
        // completion.
        create_Callback += create;
        loadOther_callback += loadOther;
        // A switch starts only when none is in progress and the target differs from the current
        // scene. The previous target is recorded as LastSceneType.
        if (isSkip == true && currentScene != type)
        {
            isSkip = false;
            if (laterScene != null && laterScene.Trim() != string.Empty)
            {
                UISkipScript.LastSceneType = (UISkipScript.Type)Enum.Parse(typeof(UISkipScript.Type), laterScene, true);
            }
            laterScene = type;
            UISkipScript.curSceneType = (UISkipScript.Type)Enum.Parse(typeof(UISkipScript.Type), laterScene, true);
            LoadPrefabs(laterScene);
        }
    }

    static Action anf = null;

    public static void GameSkipUI(EventDelegate.Callback create = null, EventDelegate.Callback loadOther = null, string scene = "")
    {
        IsDestroy = true;
        currentScene = null;
        // This discards the top of the stack. It throws if the stack was never created or is
        // empty. Clearing currentScene lets Init proceed and sends LoadPrefabCallback down the
        // first-scene path.
        sceneStack.Pop();
        // In NewBie mode the target is always Cover, whatever scene was passed.
        if (StaticInfo.GameModel == StaticInfo.ModelType.NewBie)
        {
            scene = UISkipScript.Type.Cover.ToString();
            loadOther_callback += loadOther;
            create_Callback += create;
            UISkipScript.ChangeScene((UISkipScript.Type)Enum.Parse(typeof(UISkipScript.Type), scene, true));
        }
        else
        {
            if (scene != string.Empty)
            {
                Init(scene, create, loadOther);
            }
            else
            {
                // With no scene given, a second pop supplies the target.
                Init(sceneStack.Pop(), create, loadOther);
            }
        }
    }
    public static void LoadGamePrefab(EventDelegate.Callback loadGameCallback)
    {
    }
}

/// <summary>
/// listTexture is filled by FindSceneTexture and then widened, and listOtherPrefab is set by
/// FindSceneAllTexture.
/// </summary>
public class SceneDetail
{
    public string sceneName;

    public List<string> listPrefab;//场景中需要用到的Prefabs

    public List<string> listOtherScene;//场景中需要的其他的界面的Prefabs

    public List<string> listOtherPrefab;//其他界面的资源Prefabs

    public List<string> listTexture;
}
