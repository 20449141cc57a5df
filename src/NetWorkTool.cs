/*
 * Static helpers shared by the online game screens. Window and input control go through the
 * TopMessageControl object, which is found by scene path. The tween helpers set the from, to and
 * duration of NGUI tweens, with rotation reduced to a y angle. The schedule and rank helpers turn
 * server time and rank lists into a game stage, a countdown and the player's own entry. The prefab
 * and JSON loaders hand their results to callbacks once UIPrefabManager, Resources or an asset
 * bundle has supplied the data, and the class keeps no state of its own beyond the avatar name
 * table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;
using SmoothMoves;
/// <summary>
/// One reward entry: the prop's type record, a display label and the amount.
/// </summary>
public class CW_Gift {
    public ModelPropType mpy;
    public string type;
    public int count;
    public CW_Gift(ModelPropType mpy, string type, int count) {
        this.mpy = mpy;
        this.type = type;
        this.count = count;
    }
}
/// <summary>
/// 此类用来存储一些网游的工具函数
/// </summary>
public class NetWorkTool : MonoBehaviour {
    public static TopMessageControl TopMessage {
        get {
            // The object is searched by path on every access, so each OpenSubLayer or
            // CloseSubLayer call repeats the scene lookup and throws if the object is absent.
            return GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        }
    }
    public static void OpenSubLayer(string tag) {
        TopMessage.windowncontrol.openSubWindown(tag, TopMessageControl.camera);
    }
    public static void CloseSubLayer(string tag) {
        TopMessage.windowncontrol.closeWindown(tag, TopMessageControl.camera);
    }

    public static void CloseEventLayer(string tag = "") {
        if (TopMessageControl.camera != null) {
            // A mask of 0 makes the UI camera deliver events to no layer, blocking input until
            // OpenEventLayer sets it back. Nothing happens if no camera is registered.
            TopMessageControl.camera.GetComponent<UICamera>().eventReceiverMask = 0;

        }
    }
    public static void OpenEventLayer(string tag = "") {
        if (TopMessageControl.camera != null) {
            // ~1 enables every layer except layer 0.
            TopMessageControl.camera.GetComponent<UICamera>().eventReceiverMask = ~1;
        }
    }
    public const int NUMBER = 5;
    /// <summary>
    /// HResult.result of a request the server carried out.
    /// </summary>
    public const int SUCCESS_RESULT_CODE = 0;
    /// <summary>
    /// 设置TweenPosition的from 和to
    /// </summary>
    /// <param name="tp"></param>
    /// <param name="target"></param>
    /// <param name="duration"></param>
    /// <param name="isStart"></param>
    public static void SetTweenPosition(TweenPosition tp, Vector3 target, float duration, bool isStart = false, EventDelegate.Callback cb = null) {
        // The vector is an offset, not a destination: from a local position of (10,0,0) with
        // target (5,0,0), the tween runs from (10,0,0) to (15,0,0).
        tp.from = tp.transform.localPosition;
        tp.to = tp.transform.localPosition + target;
        // The callback is added to onFinished, so it stays on this component's list for later
        // runs.
        if (cb != null)
            EventDelegate.Add(tp.onFinished, cb);
        tp.duration = duration;
        // Without isStart the tween is only configured, and it starts only when something else
        // plays it.
        if (isStart)
            tp.Play(isStart);
    }
    /// <summary>
    /// 设置TweenPosition的from 和to
    /// </summary>
    /// <param name="tp"></param>
    /// <param name="target"></param>
    /// <param name="duration"></param>
    /// <param name="isStart"></param>
    public static void SetTweenPosition(GameObject go, Vector3 target, float duration, bool isStart = false, EventDelegate.Callback cb = null) {
        // The object must already carry a TweenPosition; this overload does not add one.
        SetTweenPosition(go.GetComponent<TweenPosition>(), target, duration, isStart, cb);
    }
    /// <summary>
    /// 设置转角的旋转角度
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="target"></param>
    /// <param name="duration"></param>
    /// <param name="isStart"></param>
    public static void SetEulerAngles(TweenRotation tr, Vector3 target, float duration, bool isStart = false, EventDelegate.Callback cb = null) {
        // Both ends are reduced to a y-only angle in -180..180, so any x or z rotation is dropped.
        // From y 350 turning by 20, the tween runs from -10 to 10, crossing 0 instead of sweeping
        // back through 180.
        tr.from = ConvertEulerAngles(tr.transform.localEulerAngles);
        tr.to = ConvertEulerAngles(tr.transform.localEulerAngles + target);
        if (cb != null)
            EventDelegate.Add(tr.onFinished, cb);
        tr.duration = duration;
        if (isStart)
            tr.Play(isStart);
    }

    /// <summary>
    /// 由于unity中的转身角度旋转几周后很大，该方法将数值转为-180到180度
    /// </summary>
    /// <param name="v3"></param>
    /// <returns></returns>
    public static Vector3 ConvertEulerAngles(Vector3 v3) {
        // C# % keeps the sign of the dividend. With y 270 the remainder 270 exceeds 180 and
        // becomes -90, and with y 730 it becomes 10.
        v3 = new Vector3(0, v3.y % 360, 0);
        if (Mathf.Abs(v3.y % 360) > 180) {
            v3 = new Vector3(0, v3.y % 360 - 360, 0);
        }
        return v3;
    }

    /// <summary>
    /// 根据自己的ID寻找到该用户的信息
    /// </summary>
    /// <param name="RaceRank"></param>
    /// <returns></returns>
    public static MyRanking FindMySelfScore(NET_RACERANK RaceRank) {
        MyRanking MyRank = new MyRanking();
        // A missing list gives an entry with score "0" and no ranking set, the same result as not
        // finding the player.
        if (RaceRank == null || RaceRank.content == null) {
            MyRank.rank = new NET_RACERANK.UserRank();
            MyRank.rank.score = "0";
            return MyRank;
        }

        // Linear search by the player's Uid; ranking is 1-based, so the first entry gets 1.
        for (int i = 0; i < RaceRank.content.Length; i++) {
            if (RaceRank.content[i].id == StaticInfo.Setting.Uid) {
                MyRank.rank = RaceRank.content[i];
                MyRank.ranking = i + 1;
                return MyRank;
            }
        }
        MyRank.rank = new NET_RACERANK.UserRank();
        MyRank.rank.score = "0";
        return MyRank;
    }
    /// <summary>
    /// 获取时间段
    /// </summary>
    /// <param name="koRaceLevel"></param>
    /// <param name="gs"></param>
    /// <param name="timeLong"></param>
    public static void GetTimeSpan(ref int koRaceLevel, out GameStage gs, ref double timeLong, StringPair[] timeConfig) {
        // Windows are checked in order, and koRaceLevel ends as the 1-based number of the window
        // found. It is the window count when all windows have passed, and 0 for an empty config.
        koRaceLevel = 0;
        for (int i = 0; i < timeConfig.Length; i++) {
            // Each start and end string is placed after the server date with ":00" appended and
            // then parsed, so a string DateTime.Parse cannot read throws.
            DateTime dtStart = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i].start + ":00");
            DateTime dtEnd = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i].end + ":00");
            int KsStart = DateTime.Compare(StaticInfo.ServerTime, dtStart);
            int KsEnd = DateTime.Compare(StaticInfo.ServerTime, dtEnd);
            koRaceLevel = i + 1;
            // The first window not yet started gives noStart with the seconds until its start. One
            // already started but not ended gives underway with the seconds until its end, and
            // both subtract 1. Example: windows 10:00-11:00 and 14:00-15:00 at 12:30 skip the
            // first and return koRaceLevel 2, noStart and 5399.
            if (KsStart < 0) {
                timeLong = Math.Abs(dtStart.Subtract(StaticInfo.ServerTime).TotalSeconds) - 1;
                gs = GameStage.noStart;
                return;
            }

            else if (KsEnd < 0) {
                timeLong = Math.Abs(StaticInfo.ServerTime.Subtract(dtEnd).TotalSeconds) - 1;
                gs = GameStage.underway;
                return;
            }
        }
        // timeLong is left unchanged in this case.
        gs = GameStage.end;
    }
    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="ta"></param>
    /// <param name="isAction"></param>
    /// <param name="duration"></param>
    public static void SetAlpha(TweenAlpha ta, bool isAction, float duration) {
        // false fades from transparent to opaque, and true fades from opaque to transparent.
        if (isAction == false) {
            ta.from = 0;
            ta.to = 1;
        }
        else {
            ta.from = 1;
            ta.to = 0;
        }
        ta.duration = duration;
        ta.PlayForward();
    }
    public static void Play(UITweener tween) {
    }
    /// <summary>
    /// 转化为字符串
    /// </summary>
    /// <param name="coutnSecond"></param>
    /// <returns></returns>    
    public static string ConvertSecond(double coutnSecond, Action callback = null) {
        return ConvertSecond(coutnSecond, string.Empty, string.Empty, callback);
    }
    /// <summary>
    /// 转化为字符串
    /// </summary>
    /// <param name="coutnSecond"></param>
    /// <returns></returns>    
    public static string ConvertSecond(double coutnSecond, string strLeft = "", string right = "", Action callback = null) {
        // Zero or negative time fires the callback once and returns an empty string.
        if (coutnSecond <= 0) {
            if (callback != null) {
                callback();
            }
            return string.Empty;
        }
        // Fractions are truncated and minutes are not wrapped into hours: 125.7 gives "2分05秒" and
        // 3700 gives "61分40秒", with strLeft and right placed around the text.
        int m = (int)(coutnSecond / 60);
        int s = (int)(coutnSecond - 60 * m);
        string strS = s < 10 ? "0" + s : string.Empty + s;
        return strLeft + m + "分" + strS + "秒" + right;
    }
    /// <summary>
    /// 此方法用来判断属于哪个游戏阶段。
    /// </summary>
    /// <param name="koRaceLevel"></param>
    /// <returns></returns>
    public static GameStage IsGameStage(int koRaceLevel, StringPair[] timeconfig) {
        // Only 0 means no game today; 1 up to the window count is underway, and anything larger is
        // end.
        if (koRaceLevel == 0) {
            return GameStage.noDay;
        }
        else if (koRaceLevel <= timeconfig.Length) {
            return GameStage.underway;
        }
        else {
            return GameStage.end;
        }
    }
    /// <summary>
    /// 根据游戏状态来判断要调用哪个虚方法。
    /// </summary>
    /// <param name="gs"></param>
    /// <param name="igs"></param>
    public static void IsGameState(GameStage gs, InterfaceGameState igs) {
        // Each stage logs itself and calls one method of igs; a value outside these four calls
        // nothing.
        if (gs == global::GameStage.noDay) {
            Debug.Log(gs);
            igs.NOGame();
        }
        else if (gs == GameStage.noStart) {
            Debug.Log(gs);
            igs.GameNOStart();
        }
        else if (gs == global::GameStage.underway) {
            Debug.Log(gs);
            igs.GameCenter();
        }
        else if (gs == global::GameStage.end) {
            Debug.Log(gs);
            igs.GameOver();
        }
    }

    /// <summary>
    /// 此方法用来创建气泡提示。
    /// 气泡移动到目标位置后销毁。
    /// </summary>
    /// <param name="tfParent"></param>
    /// <param name="targetPoint"></param>
    /// <param name="continueTime"></param>
    /// <param name="text"></param>
    public static void CreateTipFactory(GameObject tfParent, Vector3 targetPoint, float continueTime, EventDelegate.Callback callback, string text) {
        // The balloon is built from the "BalloonTip" asset bundle prefab, and its first child's
        // label gets the text. Its own TweenScale is switched off, and AddTweenPosition moves it
        // from where it spawned to targetPoint and destroys it on arrival after callback runs.
        GameObject balloon = UITool.CreatGameObjectAssetBundle("BalloonTip", tfParent);
        balloon.transform.GetChild(0).GetComponent<UILabel>().text = text;
        balloon.GetComponent<TweenScale>().enabled = false;
        AddTweenPosition(balloon, balloon.transform.localPosition, targetPoint, continueTime, 0, UITweener.Style.Once, callback);
    }

    public static void AddCommonTip(GameObject tfParent, string tip, int layer) {
        AddCommonTip(tfParent, tip);
        // The container is found by its instance name in the scene after it has been created, and
        // SetLayer applies the layer to it and its children.
        NGUITools.SetLayer(GameObject.Find("BallonTipContainer(Clone)"), layer);
    }
    public static void AddCommonTip(GameObject tfParent, List<string> listTip) {
        BalloonTipContainer BT = new BalloonTipContainer(tfParent);
        // The collider is closed before any balloon is added. Every tip goes into one container,
        // which opens after all tips are added.
        BT.CloseBoxCollider();
        foreach (string tip in listTip) {
            BT.AddBalloon(tip);
        }
        BT.Open();
    }
    /// <summary>
    /// 添加弹窗
    /// </summary>
    /// <param name="tfParent"></param>
    /// <param name="tip"></param>
    public static void AddCommonTip(GameObject tfParent, string strTip) {
        BalloonTipContainer BT = new BalloonTipContainer(tfParent);
        BT.AddBalloon(strTip);
        BT.Open();
        // The layer is applied after Open and is taken from the parent's layer name.
        BT.SetLayer(LayerMask.LayerToName(tfParent.layer));
    }
    /// <summary>
    /// 获取奖励种类总数
    /// </summary>
    /// <param name="attach"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetAwardTypeNumber(Attachment attach, int type) {
        int num = 0;
        // A null list counts as 0.
        if (attach.list == null) {
            return num;
        }

        // Sums userValue rather than counting entries: two matching entries with values 3 and 5
        // give 8.
        for (int i = 0; i < attach.list.Count; i++) {
            if (StaticInfo.ModelPropType[attach.list[i].OtherID].BigType == type) {
                num += attach.list[i].userValue;
            }
        }
        return num;
    }
    /// <summary>
    /// 为一个gameObject创建一个动画
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="objFrom"></param>
    /// <param name="objTo"></param>
    /// <param name="objDuration"></param>
    /// <param name="objDelay"></param>
    /// <param name="objStyle"></param>
    public static void AddTweenPosition(GameObject obj, Vector3 objFrom, Vector3 objTo, float objDuration, float objDelay, UITweener.Style objStyle, EventDelegate.Callback callback) {
        // A new TweenPosition is added on each call, and Destroy(obj) is appended to the callback,
        // so the object is removed when the tween finishes, after the caller's callback. Using +=
        // on a null callback leaves just the destroy step.
        TweenPosition tp = obj.AddComponent<TweenPosition>();
        tp.from = objFrom;
        tp.to = objTo;
        tp.duration = objDuration;
        tp.delay = objDelay;
        tp.style = objStyle;
        callback += delegate ()
        {
            Destroy(obj);
        };
        EventDelegate.Add(tp.onFinished, callback);
        tp.PlayForward();
    }
    /// <summary>
    /// 为一个gameObject创建一个动画
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="objFrom"></param>
    /// <param name="objTo"></param>
    /// <param name="objDuration"></param>
    /// <param name="objDelay"></param>
    /// <param name="objStyle"></param>
    public static void AddTweenScale(GameObject obj, Vector3 objFrom, Vector3 objTo, float objDuration, EventDelegate.Callback callback = null, float objDelay = 0, UITweener.Style objStyle = UITweener.Style.Once) {
        // An existing TweenScale is reused, so a second call retargets the same component instead
        // of stacking another.
        TweenScale ts = obj.GetComponent<TweenScale>();
        if (ts == null) { ts = obj.AddComponent<TweenScale>(); }
        ts.from = objFrom;
        ts.to = objTo;
        ts.duration = objDuration;
        ts.delay = objDelay;
        ts.style = objStyle;
        if (callback != null) {
            EventDelegate.Add(ts.onFinished, callback);
        }
        ts.PlayForward();
    }
    /// <summary>
    /// 工厂方法，在指定的位置创建预制件，并且返回内部的script组件。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static T CreateFactory<T>(string path, GameObject parent) where T : Component {
        // The new object and all its children take the parent's layer; the position overload below
        // does not set the layer.
        T obj=UITool.CreatGameObject(path, parent).GetComponent<T>();
        NGUITools.SetLayer(obj.gameObject, parent.layer);
        return obj;
    }
    /// <summary>
    /// 工厂方法，在指定的位置创建预制件，并且返回内部的script组件。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <param name="parent"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static T CreateFactory<T>(string path, GameObject parent,Vector3 position) where T : Component {
        return UITool.CreatGameObject(path, parent, position).GetComponent<T>();
    }
    /// <summary>
    /// 创建商城界面
    /// </summary>
    /// <param name="storeType"></param>
    /// <param name="parent"></param>
    public static GameObject CreateStore(StoreEnum storeType, GameObject parent) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // The selection is stored before loading starts, so it is in place when the store prefab
        // is created later in the load callback. The "store" sub layer opens from
        // StoreScript.Init's callback.
        StoreScript.CurrentSelected = storeType;
        LoadPrefab("Store", parent, (go) => {
            go.transform.FindChild("StoreScript").GetComponent<StoreScript>().Init(() => {
                OpenSubLayer("store");
            });
        });
        return null;
    }

    public static GameObject CreateStore(StoreEnum storeType, GameObject parent, EventDelegate.Callback callback) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        StoreScript.CurrentSelected = storeType;
        LoadPrefab("Store", parent, (go) => {
            // The caller's callback runs once the prefab exists, before StoreScript.Init.
            callback();
            go.transform.FindChild("StoreScript").GetComponent<StoreScript>().Init(() => {
                OpenSubLayer("store");
            });
        });
        return null;
    }


    /// <summary>
    /// 清除父节点下的所有子物体
    /// </summary>
    /// <param name="parent"></param>
    public static void DestoryChild(Transform parent) {
        // Destroy is deferred to the end of the frame, so childCount and the indices stay stable
        // while this loop walks forward.
        for (int i = 0; i < parent.childCount; i++) {
            GameObject.Destroy(parent.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// 清除父节点下的所有子物体
    /// </summary>
    /// <param name="parent"></param>
    public static void DestoryChildDestroyImmediateChild(Transform parent) {
        Debug.LogError("清除所有的：" + parent.childCount);
        // DestroyImmediate removes each child at once, so the loop walks backward to keep the
        // lower indices valid. The true argument also allows destroying assets.
        for (int i = parent.childCount - 1; i >= 0; i--) {
            GameObject.DestroyImmediate(parent.GetChild(i).gameObject,true);
        }
    }

    /// <summary>
    /// 转成string为对应类的对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="str"></param>
    /// <returns></returns>
    public static T LoadJson<T>(string str) {
        // LitJson fills T's public members from the matching JSON keys.
        return JsonMapper.ToObject<T>(str);
    }

    /// <summary>
    /// 性别字符转int
    /// </summary>
    /// <returns></returns>
    public static int GetSexInt(string sex) {
        // Only "girl" after trimming gives 0; any other string gives 1.
        if (sex.Trim() == "girl") {
            return 0;
        } else {
            return 1;
        }
    }
    public static Messages CreateMesage(NET_GETMSG tempList) {
        // Field-by-field copy from the network record into a new Messages.
        return new Messages() {
            mid = tempList.mid,
            avatar = tempList.avatar,
            chenghaolevel = tempList.chenghaolevel,
            gender = tempList.gender,
            localTime = tempList.localTime,
            rcpt = tempList.rcpt,
            sender = tempList.sender,
            sender_name = tempList.sender_name,
            title = tempList.title,
            type = tempList.type,
            body = tempList.body,
            strength = tempList.strength,
        };
    }


    public static List<CW_Gift> SelectGift(string id) {
        List<CW_Gift> lgs = new List<CW_Gift>();
        // The reward record is looked up by id. RewardType and RewardCount are read as parallel
        // arrays, so RewardCount must be at least as long as RewardType.
        ExcessiveRewardProp erp = StaticInfo.ExcessiveRewardProp[id];
        for (int i = 0; i < erp.RewardType.Length; i++) {
            ModelPropType mpt = StaticInfo.ModelPropType[erp.RewardType[i]];
            int num = erp.RewardCount[i];
            // Types "0" to "3" get a label, with "0" getting an empty one; any other type adds
            // nothing.
            switch (erp.RewardType[i]) {
                case "0": lgs.Add(new CW_Gift(mpt, string.Empty, num)); break;
                case "1": lgs.Add(new CW_Gift(mpt, "卡牌", num)); break;
                case "2": lgs.Add(new CW_Gift(mpt, "强化材料", num)); break;
                case "3": lgs.Add(new CW_Gift(mpt, "进阶材料", num)); break;
            }
        }
        return lgs;
    }

    static List<CW_Gift> SelectReward(int[] rewardType, Dictionary<int, ModelPropType> ModelProp, int[] rewardCount, string type) {
        List<CW_Gift> lsGift = new List<CW_Gift>();
        for (int i = 0; i < rewardType.Length; i++) {
            lsGift.Add(new CW_Gift(ModelProp[rewardType[i]], type, rewardCount[i]));
        }
        return lsGift;
    }


    /// <summary>
    /// 读静态数据文档
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string LoadResourceText(string path) {
        // The path is relative to a Resources folder and has no extension. A missing asset, or one
        // that is not a TextAsset, leaves text null.
        TextAsset text = (Resources.Load(path) as TextAsset);
        return text.text;
    }
    /// <summary>
    /// 读静态数据Json文件
    /// </summary>
    public static T JsonToObject<T>(string path) {
        TextAsset text = (Resources.Load(path) as TextAsset);
        // Logs the asset's name and length through the error channel before parsing.
        Debug.LogError("resource: " + text.name + "   " + text.text.Length);
        return JsonMapper.ToObject<T>(text.text);
    }
    public static void EditLevelUI(UISprite[] sprArray, int level) {
        // Levels above 10 split into two digit sprites: 15 shows "Vip1" and "Vip5". Levels of 10
        // or less use one sprite, so 7 shows "Vip7" with the second sprite hidden.
        sprArray[0].spriteName = level > 10 ? "Vip" + level / 10 : "Vip" + level;
        sprArray[1].gameObject.SetActive(level > 10 ? true : false); ;
        sprArray[1].spriteName = "Vip" + level % 10;
    }



    public static void ShopPower() {
        CreatePower(1);
    }


    public static void NotPower() {
        CreatePower(0);
    }

    public static void CreatePower(int i) {
        // The window is created under the object named "WindownAnchor". The "Title" sub layer
        // opens when the prefab is ready, and then Init receives 1 from ShopPower or 0 from
        // NotPower.
        LoadPrefab<ShopPower>("ShopPowerWindow", GameObject.Find("WindownAnchor"), (shopPower, array) => {
            OpenSubLayer("Title");
            shopPower.Init(i);
        });
    }

    /// <summary>
    /// 头像的名字从0 开始
    /// </summary>
    static string[] avatarArray = {
        "tx1","tx1","tx2","tx3","tx4","tx5","tx6","tx7","tx8","tx9","tx10",
        "tx11","tx12","tx13","tx14","tx15","tx16","tx17","tx18","tx19","tx20","21"
    };
    public static string GetAvatarString(int i) {
        // Indices 0 and 1 both hold "tx1", and any index outside 1..Length-1 falls back to index
        // 1.
        if (i >= avatarArray.Length || i <= 0) {
            return avatarArray[1];
        } else {
            return avatarArray[i];
        }

    }
    public static int GetAvatarInt(string index) {
        // The first match wins, so "tx1" returns 0, which GetAvatarString maps back to "tx1"; an
        // unknown name returns 1.
        for (int i = 0; i < avatarArray.Length; i++) {
            if (avatarArray[i] == index.Trim()) {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// 此方法用来等待i帧执行传入的Callback委托
    /// </summary>
    /// <param name="i"></param>
    /// <param name="callback"></param>
    public static void WaitExecute(int i, EventDelegate.Callback callback = null) {
        // Runs on the shared MonoContext, because a static method has no MonoBehaviour of its own
        // to start a coroutine.
        MonoContext.sharedMonoContext.StartCoroutine(IEWaitExecute(i, callback));
    }
    /// <summary>
    /// 此方法用来等待i帧执行传入的Callback委托
    /// </summary>
    /// <param name="i"></param>
    /// <param name="callback"></param>
    public static IEnumerator IEWaitExecute(int i, EventDelegate.Callback callback) {
        // Each yield of 0 waits one frame. With i of 0 or less, the callback runs inside
        // StartCoroutine before WaitExecute returns.
        for (int j=0;j<i;j++) {
            yield return 0;
        }
        if (callback != null) {
            callback();
        }
    }

    #region 创建预制件

    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, Action<GameObject> callback) {
        // With no parent, the instance stays at the scene root.
        LoadPrefab(name, null, Vector3.one, Vector3.zero, callback);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, GameObject parent, Action<GameObject> callback) {
        LoadPrefab(name, parent.transform, Vector3.one, Vector3.zero, callback);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, GameObject parent, Action<GameObject, object[]> callback, params object[] array) {
        LoadPrefab(name, parent.transform, Vector3.one, Vector3.zero, callback, array);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <param name="position"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, Transform parent, Vector3 scale, Vector3 position, Action<GameObject, object[]> callback, object[] array) {
        // The prefab is loaded as a one-name batch. When it is ready, an instance is created and
        // parented, and its localPosition and localScale are set to zero and one whatever scale
        // and position were passed.
        string[] nameks = {
            name
        };
        UIPrefabManager.share.LoadPrefabsAtOnce(nameks, (senderx3, ex3) => {
            var go = UIPrefabManager.share.Create(name).transform;
            go.parent = parent;
            go.localPosition = Vector3.zero;
            go.localScale = Vector3.one;
            if (callback != null)
                callback(go.gameObject, array);
        });
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <param name="position"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, Transform parent, Action<GameObject> callback) {
        LoadPrefab(name, parent, Vector3.one, Vector3.zero, callback);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <param name="position"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab(string name, Transform parent, Vector3 scale, Vector3 position, Action<GameObject> callback) {
        string[] nameks = {
            name
        };
        UIPrefabManager.share.LoadPrefabsAtOnce(nameks, (senderx, ex) => {
            var go = UIPrefabManager.share.Create(name).transform;
            // A null parent leaves the instance at the scene root.
            if (parent != null)
                go.parent = parent;
            go.localPosition = Vector3.zero;
            go.localScale = Vector3.one;
            if (callback != null)
                callback(go.gameObject);
        });
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab<T>(string name, GameObject parent, Action<T, object[]> callback, params object[] array) where T : Component {
        LoadPrefab<T>(name, parent.transform, Vector3.one, Vector3.zero, callback, array);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab<T>(string name, Transform parent, Action<T, object[]> callback, params object[] array) where T : Component {
        LoadPrefab<T>(name, parent, Vector3.one, Vector3.zero, callback, array);
    }
    /// <summary>
    /// 创建预制件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <param name="position"></param>
    /// <param name="callback"></param>
    public static void LoadPrefab<T>(string name, Transform parent, Vector3 scale, Vector3 position, Action<T, object[]> callback, object[] array) where T : Component {
        string[] nameks = {
            name
        };
        UIPrefabManager.share.LoadPrefabsAtOnce(nameks, (senderx3, ex3) => {
            // callback receives GetComponent<T> from the instance root, which is null when the
            // root lacks T.
            var go = UIPrefabManager.share.Create(name).transform;
            go.parent = parent;
            go.localPosition = Vector3.zero;
            go.localScale = Vector3.one;
            if (callback != null)
                callback(go.GetComponent<T>(), array);
        });
    }
    /// <summary>
    /// 创建一个空物体并挂载指定组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T CreateGameObject<T>() where T : Component {

        // The new GameObject is placed in the active scene with only a Transform and T.
        GameObject go = new GameObject();
        return go.AddComponent<T>();
    }


    /// <summary>
    /// 加载Json文件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="JsonName"></param>
    /// <param name="callback"></param>
    public static void LoadJsonData<T>(string JsonName, Action<T> callback) {
        MonoContext.sharedMonoContext.StartCoroutine(LoadJsonData_Private(JsonName, callback));
    }
    static IEnumerator LoadJsonData_Private<T>(string JsonName, Action<T> callback) {
        string TextureAssetBundlePath = string.Empty;
        if (Application.platform == RuntimePlatform.Android) {
            TextureAssetBundlePath = Application.streamingAssetsPath + "/JsonData/" + UITool.UrlEncode(JsonName) + ".assetbundle";
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            TextureAssetBundlePath = "file://" + Application.dataPath + "/Raw/JsonData/" + WWW.EscapeURL(JsonName) + ".assetbundle";
        } else {
            TextureAssetBundlePath = "file://" + Application.streamingAssetsPath + "/JsonData/" + UITool.UrlEncode(JsonName) + ".assetbundle";
        }
        WWW www = new WWW(TextureAssetBundlePath);
        yield return www;
        // The bundle's main asset must be a TextAsset. Only then is the callback called, the
        // bundle unloaded with its loaded objects, and the WWW disposed.
        TextAsset ta = www.assetBundle.mainAsset as TextAsset;
        if (ta != null) {
            callback(LoadJson<T>(ta.text));
            www.assetBundle.Unload(true);
            www.Dispose();
        }
    }
    #endregion
}
