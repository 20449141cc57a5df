/*
 * Runs Hurricane-mode matchmaking. Start registers this object for socket replies and either sends
 * a matching request or, when isBeginInGame is set, replays the stored speedRespone. The reply is
 * padded with random opponents plus the local player and pushed into the UndergroundMatching
 * slots. Once the AddIndex counter reaches the player count, a five-player lineup sends an enter
 * request and a smaller one returns to the Underground scene. A successful enter reply starts
 * FixedUpdate's staged unload and load, ending in the "M_S_D" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UndergroundMatchingManager : MonoBehaviour,INetworkProcessor {

    /// <summary>
    /// Slot i shows rank i, so this needs as many elements as the largest lineup, which is five.
    /// </summary>
    public UndergroundMatching[] array;
    [HideInInspector]
    public int index = 0;
    /// <summary>
    /// Static so that a later instance started with isBeginInGame can rebuild the same lineup.
    /// </summary>
    public static SpeedRespone speedRespone;
    public bool isBeginInGame = false;
    /// <summary>
    /// Stays -1 until a reply arrives; index only climbs from 0, so AddIndex can't match it before
    /// then.
    /// </summary>
    private int playerCount = -1;
    [HideInInspector]
    private bool isEnabled = true;
    /// <summary>
    /// One value from 0 to 2 per slot, kept static so the values survive into the in-game instance.
    /// </summary>
    private static int[] networkArray = new int[] { 0, 0, 0, 0, 0 };
    public static int randomState = 0;
    /// <summary>
    /// Stage of the FixedUpdate sequence: 0 unloads and creates the loading screen, 1 loads
    /// prefabs, and 2 does nothing further.
    /// </summary>
    int orderID = 0;
    /// <summary>
    /// Completed loads; stage 1 waits for two, one from the prefab callback and one from
    /// loadGamingPrefab.
    /// </summary>
    int dynamicCount = 0;
    private bool isStartUpdate = false;
    /// <summary>
    /// Flags that make each stage-1 load start only once, since FixedUpdate runs repeatedly.
    /// </summary>
    bool isLoadGameLoading1 = true, isLoadGameLoading2 = true;

	// Use this for initialization
	void Start () {
        Debug.LogError("地下狂飙匹配");
        // Registration must precede the request so the reply reaches Process.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        StaticInfo.GameModel = StaticInfo.ModelType.Hurricane;
        StaticInfo.SelectLevelIndex = 5100;
       
        if (!isBeginInGame)
        {
            RandomNetWork();
            // Mask 0 blocks UI input on this camera until GetUnderGroundCallback restores it to
            // -1.
            GameObject.Find("UndergroundMatching").GetComponent<UICamera>().eventReceiverMask = 0;
            MatchingPlayer(StaticInfo.Setting.Uid);
        }
        else 
        {
            GetUnderGroundCallback(speedRespone);
        }
	}

    public bool Enabled
    {
        get
        {
            return isEnabled;
        }
        set
        {
            isEnabled = value;
        }
    }


    /// <summary>
    /// Handles the two matching replies and returns true for them; any other command returns false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        Debug.LogError("服务器返回" + msg.Header.Cmd);
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_ENTERUNDERGROUND:
              Debug.LogError("返回");
              SpeedRespone response =  msg.ToObject<SpeedRespone>();
              EnterCallBack(response);
              return true;
            case CMD.CMD_MATCHINGPLAYER:
              Debug.LogError("返回");
              SpeedRespone respone =  msg.ToObject<SpeedRespone>();
              GetUnderGroundCallback(respone);
              return true;
        }
        return false;
    }

    void OnDestroy()
    {
        // Pairs with the registration in Start so a destroyed object no longer gets replies.
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    /// <summary>
    /// 随机网络状态
    /// </summary>
    public void RandomNetWork() {
        for (int i = 0; i < networkArray.Length; i++)
        {
            // The int overload excludes the maximum, so each value is 0, 1 or 2.
            networkArray[i] = UnityEngine.Random.Range(0, 3);
        }
    }

    public Rank CrteatePlayerRank() {
        Rank rank = new Rank();
        rank.name = StaticInfo.Setting.pn.nickName;
        rank.avatar = StaticInfo.Setting.pn.avatar;
        rank.uid = StaticInfo.Setting.Uid;
        return rank;
    }

    /// <summary>
    /// On success it pads the reply to four other players with random ones (uid "-1") and inserts
    /// the local player at index 2 when fewer than five are present. One server rank gets three
    /// random ones plus the player, making five; four ranks get only the player; five stay as they
    /// are. On failure it builds a lineup of one or two random players with the player at index 1
    /// or 2, so AddIndex later returns to the Underground scene.
    /// </summary>
    public void GetUnderGroundCallback(object data) {
        GameObject.Find("UndergroundMatching").GetComponent<UICamera>().eventReceiverMask = -1;
        SpeedRespone response = (SpeedRespone)data;
        speedRespone = response;
        if (response.result.result == 0)
        {
            if (response.ranks == null)
            {
                response.ranks = new System.Collections.Generic.List<Rank>();
            }
            int randomCount = 4 - response.ranks.Count;
            for (int i = 0; i < randomCount; i++)
            {
                Rank rank = RandomPlayer();
                rank.uid = "-1";
                speedRespone.ranks.Add(rank);
                response = speedRespone;
            }
            if (response.ranks.Count < 5)
            {
                response.ranks.Insert(2, CrteatePlayerRank());
            }
            playerCount = response.ranks.Count;
            for (int i = 0; i < response.ranks.Count; i++)
            {
                // Slot i also gets network value i, which networkArray provides for up to five
                // slots.
                array[i].Init(response.ranks[i], this, isBeginInGame, networkArray[i]);
            }
        }
        else
        {

            int randomCount = UnityEngine.Random.Range(1, 3);
            response.ranks = new System.Collections.Generic.List<Rank>();
            for (int i = 0; i < randomCount; i++)
            {
                response.ranks.Add(RandomPlayer());
            }

            response.ranks.Insert(response.ranks.Count >= 2 ? 2 : 1, CrteatePlayerRank());
            playerCount = response.ranks.Count;
            for (int i = 0; i < response.ranks.Count; i++)
            {
                array[i].Init(response.ranks[i], this, isBeginInGame, networkArray[i]);
            }
        }
    }

    public Rank RandomPlayer()
    {
        Rank rank = new Rank();
        // The int overload excludes the maximum, so avatars run from 0 to 20; uid stays unset
        // here.
        rank.avatar = UnityEngine.Random.Range(0, 21);
        rank.name = RandomNameManager.DiceName;
        return rank;
    }

    /// <summary>
    /// The assigned value is ignored, and each assignment counts one.
    /// </summary>
    public int AddIndex
    {
        set
        {
            index++;
            if (index == playerCount && !isBeginInGame)
            {
                index = -9;
                // Fewer than five players can't start a match, so randomState is set to -1 and the
                // scene changes back.
                if (playerCount != 5)
                {
                    randomState = -1;
                    UISkipScript.ChangeScene(UISkipScript.Type.Underground);


                }
                else if (playerCount == 5)
                {
                    // If the bottom button exists, it is hidden and the label beside it gets a
                    // loading message.
                    if (GameObject.Find("UndergroundMatching(Clone)/ButtomAnchor/Bottom/Button") != null)
                    {
                        GameObject.Find("UndergroundMatching(Clone)/ButtomAnchor/Bottom/Button").gameObject.SetActive(false);
                        GameObject.Find("UndergroundMatching(Clone)/ButtomAnchor/Bottom/lbl").GetComponent<UILabel>().text = "正在加载中";

                    }
                    StaticInfo.UIMusicSource.PlayEffect(58);
                    // 请求进入地狱狂飙室
                    EnterUnderground(StaticInfo.Setting.Uid);
                }
            }
        }
    }

    /// <summary>
    /// Success stores result.text as StaticInfo.HurricaneVerify and starts FixedUpdate's loading;
    /// failure shows a confirm window for the result code.
    /// </summary>
    public void EnterCallBack(object data) { 
        SpeedRespone response = (SpeedRespone)data;
        if (response.result.result == 0)
        {
            isStartUpdate = true;
            StaticInfo.HurricaneVerify = response.result.text;
        }
        else
        {
            CommonConfirm.ShowWindow(response.result.result, this.gameObject);
        }
    }

    void FixedUpdate()
    {
        // Nothing runs until the enter request succeeds, and nothing runs once isBeginInGame is
        // true.
        if (!isStartUpdate) {
            return;
        }
        if (!isBeginInGame)
        {
            if (LoadingController.loadGameRes == null)
            {
                LoadingController.loadGameRes = new LoadingInGameRes();
            }
            switch (orderID)
            {
                case 0:
                    //卸载匹配窗口
                    string tempUI = "UndergroundMatching";
                    List<string> tmpDepend = null;
                    // Finds the dependency list of the UndergroundMatching prefab, so its textures
                    // survive the clear below while other prefabs, garage and car assets go.
                    foreach (KeyValuePair<string, UIPrefabDependence> kv in UIPrefabLoad.share.Prefabs)
                    {
                        if (string.Compare(kv.Key, tempUI) == 0)
                        {
                            tmpDepend = kv.Value.Dependence;
                            break;
                        }
                    }
                    if (tmpDepend != null && tmpDepend.Count > 0)
                    {
                        TextureManager.ShareTextureManager.ClearWithout(tmpDepend.ToArray());
                    }
                    UIPrefabManager.share.ClearWithout(new string[] { tempUI });
                    UIPrefabManager.share.ClearGarage();
                    UIPrefabManager.share.ClearCarsWithoutCurrent();
                    UISkipScript.ClearSmartDestoryHandlers();
                    GamePrefabsLoad.Clear();
                    GamePrefabsLoad.ClearPrefabsAsset(true);
                    GamePrefabsLoad.ClearTextureAssets(true);
                    ABLoader.instance.ClearUnusedResource();
                    System.GC.Collect();
                    LoadingController.isCanLoadBrain = false;

                    //-------------并加载比赛窗口
                    GameObject obj = Instantiate(Resources.Load("Game/InSceneLoadingGame")) as GameObject;
                    obj.GetComponent<InSceneLoadingGame>().Init(LoadingController.loadGameRes);
                    DontDestroyOnLoad(obj);
                    switch (StaticInfo.GameModel)
                    {
                        // Any mode other than Boss draws one of three tracks; Boss draws between
                        // two.
                        default:
                            string[] array = new string[] { "level music1", "level music2" ,"boss2"};
                            int idx = Random.Range(0, array.Length);
                            StaticInfo.GamingPlayMusicName = array[idx];
                            break;
                        case StaticInfo.ModelType.Boss:
                            int randomIdx = Random.Range(0, 2);
                            if (randomIdx == 0)
                            {
                                StaticInfo.GamingPlayMusicName = "level music3";
                            }
                            else {
                                StaticInfo.GamingPlayMusicName = "boss1";
                            }
                            break;
                    }
                    StaticInfo.GameSceneType = StaticInfo.SceneType.Sugarbush;
                    orderID++;
                    break;
                case 1:
                    if (isLoadGameLoading1)
                    {
                        string[] arrayPrefabs = { "UndergroundMatchingGame","BallonTipContainer","BalloonTip","CoverCollider" };

                        // The callback stores the result of DontCreatePrefabs in
                        // StaticInfo.GamingLoadingPrefabs and counts one completion.
                        UIPrefabManager.share.LoadPrefabsAtOnce(arrayPrefabs, (sender, ex) =>
                        {
                            StaticInfo.GamingLoadingPrefabs = UIPrefabManager.share.DontCreatePrefabs("UndergroundMatchingGame");
                            dynamicCount++;
                        }
                        );
                        isLoadGameLoading1 = false;
                    }
                    if (isLoadGameLoading2)
                    {

                        StartCoroutine(loadGamingPrefab());

                        isLoadGameLoading2 = false;
                    }
                    // After both completions the scene loads asynchronously. isBeginInGame becomes
                    // true, which stops FixedUpdate and makes AddIndex ignore later counts.
                    if (dynamicCount >= 2)
                    {
                        Application.LoadLevelAsync("M_S_D");
                        dynamicCount = 0;
                        orderID++;
                        isBeginInGame = true;
                    }
                    break;
            }
        }

    }

    IEnumerator loadGamingPrefab()
    {

        // Counts one completion only after GamingPrefab.Load has finished.
        yield return StartCoroutine(GamingPrefab.Load(this));
        dynamicCount++;
    }

    /// <summary>
    ///  返回
    /// </summary>
    public void Return() {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Records this screen as the current scene before returning to Underground.
        SceneManage.currentScene = UISkipScript.Type.UndergroundMatching.ToString();
        UISkipScript.ChangeScene(UISkipScript.Type.Underground);
    }

    /// <summary>
    /// 请求进入匹配室
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool EnterUnderground(string uid)
    {
        // Always returns true; the reply arrives later through Process as CMD_ENTERUNDERGROUND.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENTERUNDERGROUND, req);
        return true;
    }

    /// <summary>
    /// Reply arrives through Process as CMD_MATCHINGPLAYER and is handled by
    /// GetUnderGroundCallback.
    /// </summary>
    public bool MatchingPlayer(string uid)
    {
        Debug.LogError("发送网络协议");
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_MATCHINGPLAYER, req);
        return true;
    }
}
