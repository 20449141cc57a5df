/*
 * Handles the cover screen's buttons. Each handler plays a finger-feedback effect, and several
 * then set StaticInfo game state and switch scene through UISkipScript; the garage button switches
 * after a short delay counted in Update. Unless all four race configs are already loaded, the
 * networking button fetches them from the server one at a time before it switches, storing each by
 * networkingIndex. Update also finds the feedback object and the cover's colliders lazily and
 * quits on the Android back key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cs_cover_btnbegin : MonoBehaviour {
    public SmoothMoves.BoneAnimation bone;
    /// <summary>
    /// The scene the pending switch targets; each handler sets it before switching, and the
    /// coroutine, the garage delay and the config chain read it later.
    /// </summary>
    private UISkipScript.Type skipType;
    
    private CoverFingerFeedback fingerFB;
    private bool EnterCar;
    /// <summary>
    /// The index of the config request in flight; the reply is stored under this value, so it must
    /// still match the request.
    /// </summary>
    private int networkingIndex = 0;
    /// <summary>
    /// Garage delay counter, raised by 0.02 each frame.
    /// </summary>
    private float sTiem = 0;
    private BoxCollider[] boxs;
    public GameObject ShowTip;

    private IEnumerator SleepTime(string levelName) {
        // Queues the animation after the current ones finish, then waits 2.2 s before switching.
        bone.PlayQueued("Haixiu", QueueMode.CompleteOthers);
        yield return new WaitForSeconds(2.2f);
        UISkipScript.ChangeScene(skipType);
        NetworkMono.CloseWait();
    }
    
    private void ChangeScene(UISkipScript.Type skipType) {
        UISkipScript.ChangeScene(skipType);
    }

    public void StartBtn() {
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
        fingerFB.CreateEffect(true, "Start");
        StaticInfo.GameModel = StaticInfo.ModelType.Common;
		StaticInfo.SelectLevelIndex = StaticInfo.Setting.QuickStartLevelIndex;
		StaticInfo.GuideOrderIndex  = StaticInfo.Setting.QuickStartGuideOrderID;
		// Takes the first level whose OtherID equals the quick-start index; with no match,
		// curGameLevel keeps its old value.
		for (int i = 0; i < StaticInfo.LevelData.Length; i++) {
			if (StaticInfo.LevelData[i].OtherID.Equals(StaticInfo.SelectLevelIndex)) {
				StaticInfo.curGameLevel = StaticInfo.LevelData[i];
                break;
			}
        }
        ModelCreateMap createMap = StaticInfo.ModelCreateMap[StaticInfo.SelectLevelIndex.ToString()];
        // MapType 0 to 3 picks the scene set; any other value leaves GameSceneType unchanged.
        switch (createMap.MapType) {
        case 0:
            StaticInfo.GameSceneType = StaticInfo.SceneType.Seabed;
            break;
        case 1:
            StaticInfo.GameSceneType = StaticInfo.SceneType.Outskirts;
            break;
        case 2:
            StaticInfo.GameSceneType = StaticInfo.SceneType.China;
            break;
        case 3:
            StaticInfo.GameSceneType = StaticInfo.SceneType.Sugarbush;
            break;
        }
		skipType = UISkipScript.Type.Loading;
        ChangeScene(skipType);
        
    }
    private void CloseShowTip() {
        NetTip.DelegateHide();
    }

    public void EveryDayBtn() {
        fingerFB.CreateEffect(false, "EveryDay");
    }

    public void RankingBtn() {
        fingerFB.CreateEffect(false, "Ranking");
    }

    public void TopupBtn() {
        fingerFB.CreateEffect(false, "Topup");
    }

    public void HotBtn() {
        fingerFB.CreateEffect(false, "Hot");
    }

    public void AchievementBtn() {
        fingerFB.CreateEffect(true, "Achievement");
    }

    public void GarageBtn() {
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
        SelectCards.isSelectCards = true;
        fingerFB.CreateEffect(true, "Garage");
        skipType = UISkipScript.Type.Garage;
        StaticInfo.UIMusicSource.PlayEffect(49);
        EnterCar = true;

    }

    public void BossBtn() {
        fingerFB.CreateEffect(false, "Boss");
        // Boss needs a GuideOrderID of at least 6, and networking needs at least 7.
        if (StaticInfo.Setting.GuideOrderID < 6) {
            NetworkMono.Show("确定", "完成第6关开启", CloseShowTip);
        }
        else {
            skipType = UISkipScript.Type.Boss;
            ChangeScene(skipType);
            StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
            SelectCards.isSelectCards = true;
        }
    }

    public void LevelBtn() {
        fingerFB.CreateEffect(true, "Level");
        skipType = UISkipScript.Type.Level;
        ChangeScene(skipType);
        StaticInfo.GameModel = StaticInfo.ModelType.Common;
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
    }

    public void FriendBtn() {
        fingerFB.CreateEffect(true, "Friend");
    }

    public void NetworkingBtn() {
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
        fingerFB.CreateEffect(true, "Networking");
        if (StaticInfo.Setting.GuideOrderID < 7) {
            NetworkMono.Show("确定", "完成第7关开启", CloseShowTip);
        }
        else {
            skipType = UISkipScript.Type.Networking;
            StaticInfo.SetGameModel(StaticInfo.ModelType.Promotion);
            // If any config is missing, the chain starts from index 0 and fetches all four again.
            if (StaticInfo.KoConfig == null || StaticInfo.HonorConfig == null ||
                StaticInfo.UnionConfig == null || StaticInfo.BossConfig == null) {
                NetworkMono.StartWait();
                TheNet.CreateTheNet(CallBack).RaceConfig(networkingIndex);
            }
            else {
                ChangeScene(skipType);
            }
        }
    }

    /// <summary>
    /// On any failure the chain is reset to index 0 and the wait overlay closes, so the player can
    /// press the button again.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data) {
        if (code == NetState.ConnectionSuccess) {
            ConnectedSuccess(cmd, data);
        }
        else {
            networkingIndex = 0;
            NetworkMono.CloseWait();
        }
    }

    private void ConnectedSuccess(short cmd, object data) {
        switch (cmd) {
        case CMD.CMD_RACECONFIG:
            // Indexes 0 and 1 share one reply type, while 2 and 3 each have their own.
            if (networkingIndex == 0) {
                StaticInfo.KoConfig = (NET_RACECONFIG_0)data;
            }
            else if (networkingIndex == 1) {
                StaticInfo.HonorConfig = (NET_RACECONFIG_0)data;
            }
            else if (networkingIndex == 2) {
                StaticInfo.UnionConfig = (NET_RACECONFIG_1)data;
            }
            else if (networkingIndex == 3) {
                StaticInfo.BossConfig = (NET_RACECONFIG_2)data;
            }
            // Requests the next index until all four are stored; after index 3 the chain stops
            // and the scene is switched.
            if (++networkingIndex < 4) {
                TheNet.CreateTheNet(CallBack).RaceConfig(networkingIndex);
            }
            else {
                // Setting the index back to 0 lets the next press start a new chain.
                networkingIndex = 0;
                ChangeScene(skipType);
                NetworkMono.CloseWait();
            }
            break;
        }
    }

    void Update() {
        if(fingerFB==null){
            // Looked up by name once and cached; it is retried each frame while the object is
            // missing.
            fingerFB = GameObject.Find("FingerFeedback").GetComponent<CoverFingerFeedback>();
        }
        if (boxs == null) {
            // Includes inactive children; BoxColliderEnableFalse uses this array.
            boxs = GameObject.Find("Cover/Camera").GetComponentsInChildren<BoxCollider>(true);
        }
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
            NetworkMono.Quit();
        }
        if (EnterCar) {
            sourceTime();
        }
    }

    void sourceTime() {
        // Counts frames, not seconds: about 25 steps of 0.02 reach 0.5, so the delay depends on
        // the frame rate.
        if (sTiem < 0.5f) {
            sTiem += 0.02f;
        }
        else {
            ChangeScene(skipType);
            EnterCar = false;
        }
    }

    private void BoxColliderEnableFalse() {
        foreach (BoxCollider item in boxs) {
            item.enabled = false;
        }
    }

    private bool hasClick = false;

    public void ClickGril() {
        // hasClick blocks new taps until the 5.6 s coroutine clears it.
        if (!hasClick) {
            hasClick = true;
            StartCoroutine("ClickGirlStartCoroutine");
        }
    }

    IEnumerator ClickGirlStartCoroutine() {
        bone.PlayQueued("Haixiu", QueueMode.CompleteOthers);
        yield return new WaitForSeconds(5.6f);
        hasClick = false;
      }
}
