/*
 * Runs the in-game revive flow. A GameReset is created on a parent object, given a GameResetInfo
 * that keeps a back-reference to it, and given success and failure actions. Open then sends the
 * info request. The response handler fills FreeCount, Cost and IsMax and calls GameReset.Init,
 * which opens the free dialog, opens the paid dialog, or reports failure. SetBtnCallBack must run
 * before Open, because Init and DoFailure use the stored actions. GameResetConfig supplies the
 * state codes, the free-revive text and the cost table indexed by revive count.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class GameReset {
    private GameResetInfo _info;
    private GameObject _parent;
    private UIFreeReset _uiFreeReset;
    public UICareerReset _uiCareerReset;

    private System.Action _resetSuccess;
    private System.Action _resetFailure;
    /// <summary>
    /// Passed as the spawn position of the paid dialog; the dialog is then moved onto the parent's
    /// world position.
    /// </summary>
    private Vector3 _position = Vector3.zero;

    public GameReset(GameObject parent)
    {
        _parent = parent;
    }

    public void AddInfo(GameResetInfo info)
    {
        // Links the info back to this object so that its network handlers can call Init or
        // DoFailure.
        _info = info;
        _info.NetWorkFinishDo(this);
    }

    public void Open()
    {
        // The request is asynchronous; no dialog appears until the response reaches GameResetInfo.
        _info.NetWork();
    }

    public void SetBtnCallBack(System.Action success, System.Action failure)
    {
        _resetSuccess = success;
        _resetFailure = failure;
    }

    public void DoFailure()
    {
        // Invoked without a null check, so SetBtnCallBack must have supplied a failure action.
        _resetFailure();
    }

    public GameObject GetParent()
    {
        return _parent;
    }

    /// <summary>
    /// Any free revive wins first, e.g. FreeCount 1 opens the free dialog in every state. With no
    /// free revive, career state (1) fails, and IsMax fails next. State 3 opens the paid dialog and
    /// state 4 opens it in hurricane mode. Any other state, such as boss level 2, fails.
    /// </summary>
    public void Init()
    {
        if (_info.FreeCount > 0)
        {
            _uiFreeReset = UITool.CreatGameObjectAssetBundle<UIFreeReset>("ResetFree", _parent);
            _uiFreeReset.gameObject.transform.position = _parent.transform.position;
            _uiFreeReset.SetCount(_info.FreeCount);
            // Level and state are copied into the shared NetWorkGaming center before the revive
            // request is sent from the dialog.
            NetWorkGaming.DefaultCenter().LevelID = _info.LevelID;
            NetWorkGaming.DefaultCenter().ResetState = _info.State;
            _uiFreeReset.SetResetEventHandle(_resetSuccess, _resetFailure);
        }
        else
        {
            // FreeCount <= 0 always holds in this branch, so only the career state is tested here.
            if (_info.FreeCount <= 0 && _info.State == GameResetConfig.STATE_CAREER)
            {
                DoFailure();
                return;
            }
            if (_info.IsMax)
            {
                DoFailure();
                return;
            }
            if (_info.State == GameResetConfig.STATE_CHALLENGE)
            {
                _uiCareerReset = UITool.CreatGameObjectAssetBundle<UICareerReset>("ResetCareer", _parent, _position);
                _uiCareerReset.gameObject.transform.position = _parent.transform.position;
                _uiCareerReset.SetInit(_info.Cost);
                NetWorkGaming.DefaultCenter().LevelID = _info.LevelID;
                NetWorkGaming.DefaultCenter().ResetState = _info.State;
                _uiCareerReset.SetResetEventHandle(_resetSuccess, _resetFailure);
            }
            else if (_info.State == GameResetConfig.STARE_HURRICANE)
            {
                _uiCareerReset = UITool.CreatGameObjectAssetBundle<UICareerReset>("ResetCareer", _parent, _position);
                _uiCareerReset.gameObject.transform.position = _parent.transform.position;
                // Only the hurricane path sets State, which makes UICareerReset send the hurricane
                // revive request. The challenge path leaves State at 0 and uses the regular
                // request.
                _uiCareerReset.State = _info.State;
                _uiCareerReset.SetInit(_info.Cost);
                _uiCareerReset.SetResetEventHandle(_resetSuccess, _resetFailure);
            }
            else
            {
                DoFailure();
            }

            
            
        }
    }
}

public class GameResetConfig {
    
    /// <summary>
    /// State codes stored in GameResetInfo.State and NetWorkGaming.ResetState.
    /// </summary>
    public const int STATE_CAREER = 1;
    public const int STATE_BOSSLEVEL = 2;
    public const int STATE_CHALLENGE = 3;
    public const int STARE_HURRICANE = 4;
    /// <summary>
    /// {0} receives the remaining free count, giving for example "…1/1…"; the bracketed hex codes
    /// are NGUI colour tags.
    /// </summary>
    public const string RESET_FREE_TIP = "[95F2FC]还能免费复活[FBD129]{0}/1[95F2FC]次";

    /// <summary>
    /// Created empty on first use. GetResetInfo indexes it with currentReviveCount + 1, so that key
    /// must be present or the indexer throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<int, string> _dic;

    public static Dictionary<int, string> GetDic() {

        if (_dic == null) {
            _dic = new Dictionary<int, string>();
        }
        return _dic;
    }

}

public class GameResetInfo {
    public int FreeCount = 0;
    public long CDTime = 0;
    public string Cost;
    public string LevelID;
    public int State;//1 生涯模式 2 BOSSLEVELSMODE 3 挑战建筑 4 飓风
    public bool IsMax = false;

    private GameReset _gameReset;
    //添加类型构造器
    public GameResetInfo(int state, string levelID = "") {
        // Besides storing its fields, the constructor pushes the state and level into the shared
        // NetWorkGaming center at once.
        State = state;
        LevelID = levelID;
        NetWorkGaming.DefaultCenter().ResetState = state;
        NetWorkGaming.DefaultCenter().LevelID = levelID;
        IsMax = false;
    }

    //网络请求
    public void NetWork() {
        // Hurricane uses request 2906 answered by GetResetInfoByOther; every other state uses 2700
        // answered by GetResetInfo.
        if (State == GameResetConfig.STARE_HURRICANE)
        {
            NetWorkGaming.DefaultCenter()
					.NetWorkingNew(2906, GetResetInfoByOther);
        }
        else
        {
            NetWorkGaming.DefaultCenter()
					.NetWorkingNew(2700, GetResetInfo);
        }
       
    }

    public void NetWorkFinishDo(GameReset reset) {
        // Stored so that the response handlers can call back into the GameReset.
        _gameReset = reset;
    }

    private void GetResetInfo(object obj) {

        // Example: current 1 and max 3 give Cost = dic[2] and IsMax false. When maxReviveCount is
        // 0, Cost stays unset and IsMax is true for any non-negative count. In that case Init
        // fails unless a free revive exists.
        ReviveInfo res = obj as ReviveInfo;
        if (res.result.result == 0) {
            FreeCount = res.feeReviveCount;
            CDTime = res.cdTime;
            if (res.maxReviveCount != 0) {
                if (res.currentReviveCount <= res.maxReviveCount)
                {
                    Cost = GameResetConfig.GetDic()[res.currentReviveCount + 1];
                }
            }
            IsMax = (res.currentReviveCount >= res.maxReviveCount);

            _gameReset.Init();

        } else {
            // On an error code the result window opens under "WindownAnchor" and the flow ends
            // through the failure action.
            CommonConfirm.ShowWindow(res.result.result, GameObject.Find("WindownAnchor"));
            _gameReset.DoFailure();
        }
    }
    private void GetResetInfoByOther(object obj)
    {

        // Hurricane revives have no free count and a fixed CDTime of 4.
        SpeedRespone response = obj as SpeedRespone;
        if (response.result.result == 0)
        {
            
            FreeCount = 0;
            CDTime = 4;
            // Below three revives, buyCost entries of the form "n=price" are searched for n =
            // reviveCount + 1. For example, with reviveCount 0 the entry "1=50" gives Cost "2=50".
            // If no entry matches, Init is never called.
            if (response.reviveCount < 3)
            {
                List<string> costs = UndergroundConfig.GetUndergroundConfig.undergroundSpeedConfig.buyCost;
                for (int i = 0; i < costs.Count; i++)
                {
                    string str = costs[i];
                    string[] one = str.Split('=');
                    if (one.Length == 2)
                    {
                        if (one[0].Equals((response.reviveCount + 1).ToString()))
                        {
                            // int.Parse throws FormatException if the price part is not an
                            // integer.
                            int cost = int.Parse(one[1]);
                            Cost = "2" + "=" + cost;
                            _gameReset.Init();
                            break;
                        }
                    }
                }
                
            }
            else
            {
                // With three or more revives the game is ended and a "revives used up" tip is
                // shown.
                StaticInfo.brain.isGameEnd = true;
                NetWorkTool.AddCommonTip(StaticInfo.brain.uiLogic.uiPrefabsAnchor, "复活次数已满!");
            }

        }
        else if (response.result.result == 168)
        {
            // Code 168 and every other error both just end the game.
            StaticInfo.brain.isGameEnd = true;
        }
        else
        {
            StaticInfo.brain.isGameEnd = true;
        }
    }
}
