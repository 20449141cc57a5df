/*
 * Drives the staged move into a game: Start adds initial progress and, when isBeginInGame is set,
 * runs loadStep1, which clears cached UI, textures and asset bundles, picks the music and raises
 * orderID to 1. From then on FixedUpdate starts each of three steps once: the prefab batch load,
 * the loadGamingPrefab coroutine and polling of the shared LoadingInGameRes. Each step, on
 * finishing, adds to dynamicCount and to the progress bar, by amounts that depend on
 * UISkipScript.isAgainGame. At a count of 3 it sets isCanLoadBrain, starts loading scene M_S_D
 * asynchronously and clears isBeginInGame so this happens once.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine;

public class LoadingController : MonoBehaviour
{
    public bool isBeginInGame = false;

    /// <summary>
    /// Gate for FixedUpdate: 0 until loadStep1 finishes, then 1; any value other than 1 makes
    /// FixedUpdate return early.
    /// </summary>
    private int orderID = 0;

    /// <summary>
    /// Static, so Start reuses a loader left by an earlier instance and only creates one when it is
    /// null.
    /// </summary>
    public static LoadingInGameRes loadGameRes { get; set; }
    public static bool isCanLoadBrain { get; set; }   

    private int callBackCount = 0;
    /// <summary>
    /// Finished steps out of three: prefab batch (or the Hurricane skip), gaming prefabs and
    /// loadGameRes; reaching 3 triggers the scene load.
    /// </summary>
    private int dynamicCount = 0;
    

    /// <summary>
    /// One-shot flags, so each step is started only on the first FixedUpdate where orderID is 1.
    /// </summary>
    private bool isLoadGameLoading1 = true;
    private bool isLoadGameLoading2 = true;
    private bool isLoadGameLoading3 = true;
    
    void Start()
    {
        if (loadGameRes == null) loadGameRes = new LoadingInGameRes();

        if (UISkipScript.isAgainGame)
            LoadingLogic.AddProgressValue(10f);
        else
            LoadingLogic.AddProgressValue(4f);
          

        if (isBeginInGame)
            StartCoroutine(loadStep1());
    }

    void FixedUpdate()
    {
        if (isBeginInGame)
        {
            if (orderID != 1) return;
            
            if (isLoadGameLoading1)
            {
                switch (StaticInfo.GameModel)
                {
                    // Hurricane mode loads none of these prefabs, so its step is counted at once.
                    // The scene load at 3 then still happens in that mode.
                    case StaticInfo.ModelType.Hurricane:
                        dynamicCount++;
                        break;
                    default:
                        string[] prefabs = new string[] { "LoadingFantasyInGame", "BallonTipContainer", "SpringTip", "CoverCollider", "WarnDialog_New" };
                        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs, (e, x2) =>
                            {
                                StaticInfo.GamingLoadingPrefabs = UIPrefabManager.share.DontCreatePrefabs("LoadingFantasyInGame");
                                dynamicCount++;                                
                                if (UISkipScript.isAgainGame)
                                    LoadingLogic.AddProgressValue(10f);
                                else
                                    LoadingLogic.AddProgressValue(20f);  

                                foreach (string p in prefabs)
                                      ResourceReference.instance.Add(UIPrefabManager.share.GetAssetbundleCacher(p));
                            });
                        break;
                }
                // Cleared right after issuing the request; the count for this step arrives later
                // from the callback, so the three increments may come in any order.
                isLoadGameLoading1 = false;
            }

            if (isLoadGameLoading2)
            {
                StartCoroutine(loadGamingPrefab());
                isLoadGameLoading2 = false;

            }

            if (isLoadGameLoading3)
            {
                // Polled every physics step until true; clearing the flag below makes sure this
                // step is counted only once.
                if (loadGameRes.LoadingUpdate(this))
                {
                    if (UISkipScript.isAgainGame)
                        LoadingLogic.AddProgressValue(5f);
                    else
                        LoadingLogic.AddProgressValue(15f); 
                    
                    dynamicCount++;
                    isLoadGameLoading3 = false;
                }
            }
                
            if (dynamicCount >= 3)
            {
                isCanLoadBrain = true;
                Application.LoadLevelAsync("M_S_D");                
                isBeginInGame = false;
            }
        }
    }



    IEnumerator loadStep1()
    {
        string loadingPrefab = "LoadingFantasy";

        List<string> nl = null;
        foreach (KeyValuePair<string, UIPrefabDependence> kvp in UIPrefabLoad.share.Prefabs)
        {
            // Finds the LoadingFantasy dependency list so those textures are spared by the texture
            // clear below.
            if (string.Compare(kvp.Key, loadingPrefab) == 0)
            { nl = kvp.Value.Dependence; break; }
        }

        if (nl != null && nl.Count > 0)
            TextureManager.ShareTextureManager.ClearWithout(nl.ToArray());

        // Keeps only the loading prefab cached while every other UI prefab is released.
        UIPrefabManager.share.ClearWithout(new string[] { loadingPrefab });
        UIPrefabManager.share.ClearGarage();
        UIPrefabManager.share.ClearCarsWithoutCurrent();

        UISkipScript.ClearSmartDestoryHandlers();

        GamePrefabsLoad.Clear();
        GamePrefabsLoad.ClearPrefabsAsset(true);
        GamePrefabsLoad.ClearTextureAssets(true);

        UISkipScript.UncacheAllUIs();

        ABLoader.instance.ClearCache();

        // Waits for unused resources to be released before reporting progress and choosing music.
        yield return StartCoroutine(ABLoader.instance.ClearUnusedResourceCoroutine());
        if (UISkipScript.isAgainGame) LoadingLogic.AddProgressValue(15f);
        else LoadingLogic.AddProgressValue(6f);


        switch (StaticInfo.GameModel)
        {
            
            case StaticInfo.ModelType.Boss:
                // Integer Range excludes the upper bound, so rand is 0 or 1 and each Boss track is
                // chosen half the time.
                int rand=UnityEngine.Random.Range(0,2);
                if(rand==0)
                    StaticInfo.GamingPlayMusicName = "level music3";
                else
                    StaticInfo.GamingPlayMusicName = "boss1";   
                break;
            
            default:
                string[] music = new string[] { "level music1", "level music2", "boss2" };
                // Upper bound excluded, so the index is 0, 1 or 2, one of the three tracks.
                int randMusic = UnityEngine.Random.Range(0, music.Length);
                StaticInfo.GamingPlayMusicName = music[randMusic];
                break;
        }

        StaticInfo.GameSceneType = StaticInfo.SceneType.Sugarbush;
        // Raises orderID from 0 to 1, which lets FixedUpdate begin its steps.
        orderID++;
    }




    IEnumerator loadGamingPrefab()
    {
        // Waits for GamingPrefab.Load to finish before this step is counted.
        yield return StartCoroutine(GamingPrefab.Load(this));
        
        if (UISkipScript.isAgainGame)
            LoadingLogic.AddProgressValue(20f);
        else
            LoadingLogic.AddProgressValue(25f);
        
        dynamicCount++;
    }
}
