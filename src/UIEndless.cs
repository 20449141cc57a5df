/*
 * Drives the endless-mode lobby screen. On Start it registers the network processor, builds hidden
 * Help and Tool panels under RightBarAnchor, requests the rank and wires the bottom bar buttons.
 * The rank reply fills MyEndless and shows Help. Continue moves from Help to Tool, and from Tool
 * it asks to enter; a successful reply opens the power window, whose finish loads the game. Back
 * returns from Tool to Help or from Help to the cover scene. EndlessConfig.isClick acts as a
 * shared guard: Continue clears it, and it is set again when a panel shows, entering fails or the
 * game starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEndless : MonoBehaviour
{
    public GameObject RightBarAnchor;
    public UIBottomBar BottomBar;


    public UIMyEndless MyEndless;

    public ContinueBtn continueBtn;

    /// <summary>
    /// Holds one panel per State; SetSubView keeps only the panel for _curState active.
    /// </summary>
    private Dictionary<State, UIEndlessBase> _subView;

    private State _curState;
    /// <summary>
    /// The panel shown last, so that SetSubView can hide it when the state changes.
    /// </summary>
    private State _preState;

    private enum State
    { 
        Help,
        Tool,
    }

    /// <summary>
    /// Unregisters so that the shared NetWorkEndless stops delivering replies to this destroyed
    /// screen.
    /// </summary>
    private void OnDestroy()
    {
        NetWorkEndless.DefaultCenter().NetWorkUnregister();
    }

    private void Start()
    {
        NetWorkEndless.DefaultCenter().NetWorkRegister();
        _subView = new Dictionary<State, UIEndlessBase>();
        _subView.Add(State.Help, UITool.CreatGameObjectAssetBundle<UIEndlessHelp>("EndlessHelp", RightBarAnchor, new Vector2(-582, 10)));
        _subView.Add(State.Tool, UITool.CreatGameObjectAssetBundle<UIEndlessUseTool>("EndlessTool",RightBarAnchor,new Vector2(-582,10)));
        // Casts the loop counter to State, which works because Help and Tool are 0 and 1; any new
        // State value needs a panel added above.
        for (int i = 0; i < _subView.Count; i++)
        {
            _subView[(State)i].gameObject.SetActive(false);
        }
        // NetWorkGetRank handles the reply and is what first shows the Help panel.
        NetWorkEndless.DefaultCenter().NetWorkingNew(2502, NetWorkGetRank);
        EndlessConfig.isClick = true;

        BottomBar.Init(UISkipScript.Type.Endless);
        BottomBar.SetContinuAndStart(true);

        // Continue and Start share one handler, which branches on _curState.
        BottomBar.SetContinueBtnCallback(ClickContinueCallback);
        BottomBar.SetSarteGame(ClickContinueCallback);
        BottomBar.SetBackCallback(ClickBackCallback);

        GameObject msg = Instantiate(UISkipScript.TopMessage) as GameObject;
        msg.SetActive(true);
        msg.name = "TopMessage";
        // The parent is found by its path name, so this screen's instance must exist in the scene
        // as EndlessView(Clone).
        msg.transform.parent = GameObject.Find("EndlessView(Clone)/Panel/TopBarAnchor").transform;
        msg.transform.localScale = Vector3.one;
        msg.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("EndlessCamera");
    }

    private void ClickContinueCallback(GameObject obj)
    {
        // Blocks repeated presses until isClick is set again. The Help branch sets it again inside
        // SetSubView. The Tool branch waits for NetWorkSuccess to fail or for EnterGameCallback.
        if (EndlessConfig.isClick)
        {
            EndlessConfig.isClick = false;
            switch (_curState)
            {
                case State.Help:
                        BottomBar.SetContinuAndStart(false);
                        SetSubView(State.Tool);
                        StaticInfo.UIMusicSource.PlayEffect(49);
                    break;
                case State.Tool:
                    NetWorkEndless.DefaultCenter().NetWorkingNew(2501, NetWorkSuccess);
                    break;
            }
        }
    }

    //返回按钮添加回调
    private void ClickBackCallback(GameObject obj)
    {
        switch (_curState)
        {
            case State.Help:
                UISkipScript.ChangeScene(UISkipScript.Type.Cover);
                StaticInfo.UIMusicSource.PlayEffect(50);
                break;
            case State.Tool:
                SetSubView(State.Help);
                BottomBar.SetContinuAndStart(true);
                StaticInfo.UIMusicSource.PlayEffect(49);
                break;
        }
    }

    /// <summary>
    /// Hides the previous panel only when the state changes, shows the new one, and calls its Init
    /// only while IsInit is true; base Init clears that flag. Example: the rank reply sets both
    /// states to Help, so nothing is hidden and the Help Init runs. Tool then shows, Help hides and
    /// the Tool Init runs. Going back to Help skips Init.
    /// </summary>
    private void SetSubView(State state)
    {
        _curState = state;
		if(_preState != _curState){
			_subView[_preState].gameObject.SetActive(false);
		    _preState = _curState;
		}
        _subView[_curState].gameObject.SetActive(true);
		
        if (_subView[_curState].IsInit)
        {
            _subView[_curState].Init();
        }
        
        EndlessConfig.isClick = true;
    }

    private void SetBtnContinueText(int size,string text)
    {
        UILabel lab = BottomBar.BtnContinue.GetComponentInChildren<UILabel>();
        // Each call shifts the label 3 units further left, so repeated calls add up.
        lab.transform.localPosition -= new Vector3(3, 0, 0);
        lab.fontSize = size;
        lab.text = text;
    }

    private void NetWorkSuccess(object obj)
    {
        ChallengeRespone res = obj as ChallengeRespone;
        // A result of 0 means success; any other code is shown by CommonConfirm and re-enables
        // Continue.
        if (res.result.result == 0)
        {
            StaticInfo.UIMusicSource.PlayEffect(60);
            // Stores the verify value and the task ids for the game that the power window leads
            // into.
            StaticInfo.challengeVerify = res.verify;
            StaticInfo.ChallengeRandomTasks = res.taskIds;
            UIUsePowerView view = UITool.CreatGameObjectAssetBundle<UIUsePowerView>("UsePower", GameObject.Find("WindownAnchor"));
            view.FinishCallback = EnterGameCallback;
            view.Open();
        }
        else
        {
            CommonConfirm.ShowWindow(res.result.result, GameObject.Find("WindownAnchor"));
            EndlessConfig.isClick = true;
        }
    }

    private void EnterGameCallback()
    {
        EndlessConfig.isClick = true;
        UISkipScript.ChangeScene(UISkipScript.Type.Loading);
        StaticInfo.SetGameModel(StaticInfo.ModelType.EnduranceChallenge);
    }

    private void NetWorkGetRank(object obj)
    {
        ChallengeRespone res = obj as ChallengeRespone;
        if (res.result.result == 0)
        {
            MyEndless.Init(res);
            // Setting _preState to Help first means SetSubView finds no other panel to hide.
            _preState = State.Help;
            SetSubView(State.Help);
        }
        else
        {
            CommonConfirm.ShowWindow(res.result.result, GameObject.Find("WindownAnchor"));
        }
    }
}
