/*
 * Shows a stage's detail popup. Awake builds the cover, the background, six hidden reward slots
 * and four difficulty tabs. Init then fills the labels and tabs from the stage data, and tab
 * clicks re-render power, target and rewards for the chosen difficulty. _difficultyIndex,
 * _curSwitch and _rewardsIndex are shared by these methods. The Enter button sends a level request
 * and, on success, opens the power-use view, which switches to the loading scene when it finishes.
 */
using UnityEngine;

public class UILevelInfo : MonoBehaviour
{
	public UILabel LabLevelNum;
	public UILabel LabIntroduce;
	public UILabel LabTarget;
	public UILabel LabPower;
	public UILabel LabChallengeNum;
	public GameObject BtnEnter;
	public GameObject SwitchBtnContainer;

	public GameObject MainView;
	public TweenScale M_TweenScale;
 
	private UILevelInfoSwitchBtn[] _switchBtns;
	private UILevelReward[] _rewards;
	private UILevelInfoSwitchBtn _curSwitch;

	private int _difficultyIndex = 0;
	private int _rewardsIndex = 0;
	float m_LastClickTime;
    void   Awake()
    {
        
		// TweenScale calls the method named in callWhenFinished on eventReceiver when the open
		// tween finishes, so that string must match checkguide exactly.
		MainView.GetComponent<TweenScale>().eventReceiver=gameObject;
		MainView.GetComponent<TweenScale>().callWhenFinished="checkguide";
		new CommonCover (gameObject).Open (1900, 900, "store", CloseCallback);
		new CommonBgController (CommonBgFactory.CreateBg ("PlayerInfoBg", MainView)).SetCommonBgInfo (780, 450, 1, "store", CloseCallback);
		// There are six fixed slots, 114 units apart starting at x = -298. SetReward fills
		// first-clear rewards and then repeat rewards into consecutive slots.
		_rewards=new UILevelReward[6];
		for (int n=0; n<_rewards.Length; n++) {
			_rewards[n]=UITool.CreatGameObjectAssetBundle<UILevelReward>("LevelReward", MainView, new Vector3(-298+114*n,-136f, 0f));
			_rewards[n].gameObject.SetActive(false);
		}
		_switchBtns = new UILevelInfoSwitchBtn[4]; 
		for(int n =0; n<_switchBtns.Length; n++){
			_switchBtns[n] = UITool.CreatGameObjectAssetBundle<UILevelInfoSwitchBtn>("SwitchLevelTypeBtn", SwitchBtnContainer, new Vector3(-273+182*n,5, 0f));
		}
		BtnCallBack.SetCallBack(BtnEnter, ClickEnterBtnCallback);
    }
 
	public void Init(int index){
		// Difficulty is how many difficulties are cleared. 4 is clamped to 3 because only tabs 0–3
		// exist. For example, Difficulty 2 selects tab 2, while tabs 0–1 stay clickable and gray.
		_difficultyIndex = LevelDataHandler.Data.StageDic[index].Difficulty==4?3:LevelDataHandler.Data.StageDic[index].Difficulty;
		LabLevelNum.text = LevelDataHandler.Data.StageDic[index].Title;
		LabIntroduce.text = LevelDataHandler.Data.StageDic[index].Describe;
		LabPower.text = LevelDataHandler.Data.StageDic[index].Power[_difficultyIndex].ToString();
		LabTarget.text = LevelDataHandler.Data.StageDic[index].Target[_difficultyIndex];
		int step = SwitchBtnContainer.GetComponent<UISprite>().depth; 
		for(int n =0; n<_switchBtns.Length; n++){
			_switchBtns[n].Init(step, n, _difficultyIndex);
			_switchBtns[n].SetCallback(ClickSwitchCallback);
		}
		_switchBtns[_switchBtns.Length-1].SetEliteBtn();
		// The tab matching the highest reachable difficulty starts as the selected one.
		// ClickSwitchCallback relies on _curSwitch never being null.
		_curSwitch = _switchBtns[_difficultyIndex];
		// SetReward reads LevelConfig.CurStage rather than index, so the caller must set CurStage
		// to the same stage first, as UILevelItem does.
		SetReward();
		M_TweenScale.PlayForward();
	}
    
	public void MainJumpInit(int index,int diff)
	{
		Init (index);
		// Only an unlocked difficulty is selected. ClickSwitchCallback ignores the call when diff
		// is already the current tab.
		if (diff <= _difficultyIndex) {
			ClickSwitchCallback(_switchBtns [diff].gameObject);
		}
	}

	public void SetChallengeNum(LevelItemStatus data){
        // A remaining count is only shown for the elite tab (index 3). It is the limit minus the
        // last challengetimes entry, where the limit comes from the stage data without VIP or from
        // eliteLevel with VIP. For example, a limit of 5 with 7 used displays 0.
        if (_difficultyIndex == 3){
			int num ;
			if(NewVipManage.GetCurrentVip == null){
				num = LevelDataHandler.Data.StageDic[LevelConfig.CurStage].LimitCount[_difficultyIndex]-data.challengetimes[data.challengetimes.Count-1];
			}
			else{
				num = NewVipManage.GetCurrentVip.eliteLevel - data.challengetimes[data.challengetimes.Count-1];
			}
				LabChallengeNum.gameObject.SetActive(true);
				LabChallengeNum.text = string.Format("[FBD129]今日剩余次数：[-]{0}", num<0?0.ToString():num.ToString());
		}
		else{
			LabChallengeNum.gameObject.SetActive(false);
		}
	}

	public void SetReward(){
		SetRewardInfo(LevelDataHandler.Data.StageDic[LevelConfig.CurStage].FirstRewardID[_difficultyIndex]);
		// First-clear rewards are marked as obtained when the shown difficulty is below the
		// stage's cleared count. For example, with Difficulty 2, tab 1 is marked and tab 2 is not.
		bool isActive = _curSwitch.Index<LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty;
		for(int n =0; n<_rewardsIndex; n++){
			_rewards[n].SetStateFirst();
			_rewards[n].SetHadGet(isActive);
			_rewards[n].gameObject.SetActive(true);
		}
		// temp marks where the repeat rewards start, right after the first-clear slots.
		int temp = _rewardsIndex;
		SetRewardInfo(LevelDataHandler.Data.StageDic[LevelConfig.CurStage].ReqeatRewardID[_difficultyIndex]);
		for(int n =temp; n<_rewardsIndex; n++){
			_rewards[n].SetStateRepeat();
			_rewards[n].gameObject.SetActive(true);
		}
		// The index is reset so the next SetReward fills from slot 0. Slots beyond the filled
		// count are not hidden here, which is why ClickSwitchCallback calls Init on every slot
		// first.
		_rewardsIndex=0;
	}

	void SetRewardInfo(string index){
		GiftHandler info = new GiftHandler(index);
		// Each gift takes the next slot and advances _rewardsIndex. Currency rewards get no click
		// tip, while other rewards store name, type and description for UILevelReward's tip.
		for(int n =0; n<info.GetGiftLength(); n++){
			_rewards[_rewardsIndex].SetInfo(info.GetCount(n), info.GetGift(n).PropIConName, info.GetGift(n).BigType);
			if(info.IsCurrency())
				_rewards[_rewardsIndex].SetClick(false);
			else{
				_rewards[_rewardsIndex].SetClick(true);
				_rewards[_rewardsIndex].SetTipInfo(info.GetGift(n).PropName, info.GetType(), info.GetGift(n).PropDescribe);
			}
			_rewardsIndex ++;
		}
	}

	void CloseCallback(GameObject obj){
		StaticInfo.UIMusicSource.PlayEffect (50);
		Destroy (gameObject);
	}

	void ClickSwitchCallback(GameObject obj){
		// A tap on the already selected tab does nothing. Tabs above the cleared difficulty have
		// their collider disabled, so they cannot reach this method.
		if(_curSwitch.gameObject==obj)
			return;
		StaticInfo.UIMusicSource.PlayEffect (49);
		UILevelInfoSwitchBtn tempSwitch= _curSwitch.GetComponent<UILevelInfoSwitchBtn>();
        tempSwitch.SetGray();
      	_curSwitch = obj.GetComponent<UILevelInfoSwitchBtn>();
		tempSwitch= _curSwitch;
		tempSwitch.SetWhite();
		_difficultyIndex = tempSwitch.Index;
		LabPower.text = LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Power[_difficultyIndex].ToString();
		LabTarget.text = LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Target[_difficultyIndex];
		for(int n =0; n<_rewards.Length; n++){
			_rewards[n].Init();
		}
		SetReward();
        // The remaining-count label only toggles visibility here. Its text was set once by
        // SetChallengeNum.
        LabChallengeNum.gameObject.SetActive(_difficultyIndex == _switchBtns.Length - 1);
	}

	void ClickEnterBtnCallback(GameObject obj){
        // Taps less than one second apart, measured with Time.time, are ignored.
        if (Time.time - m_LastClickTime < 1)
            return;
        m_LastClickTime = Time.time;
        if (CardsEIScriptManage.isCardStoreFull())
        {
            EnterGame(null);
        }
        else
        {
            StaticInfo.UIMusicSource.PlayEffect(49);
            UIWarnDialogNew tmpDialog = UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
            // The combined delegate first closes the dialog and then runs EnterGame when the
            // dialog's button is pressed.
            UIEventListener.VoidDelegate tmpEvent = tmpDialog.Close;
            tmpEvent += EnterGame;
            tmpDialog.Init("你的卡牌仓库已满，如果获得卡牌会通过消息形式发送给您！", "继续", tmpEvent);
            tmpDialog.SetLayer("store");
		}
	}

	void EnterGame(GameObject obj){
		// This is true when the chosen difficulty is not yet cleared (index ≥ Difficulty). For
		// example, Difficulty 2 with index 2 gives 2 > 1, so it is true.
		StaticInfo.IsFirstPassLevel = _difficultyIndex>LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty-1;
        StaticInfo.GameModel = StaticInfo.ModelType.Common;
		StaticInfo.SelectLevelIndex = int.Parse(LevelDataHandler.Data.StageDic[LevelConfig.CurStage].DiffID[_difficultyIndex]);
		ModelCreateMap tempMCM = StaticInfo.ModelCreateMap[StaticInfo.SelectLevelIndex.ToString()];
        StaticInfo.SceneType[] tem = new StaticInfo.SceneType[]{StaticInfo.SceneType.Seabed ,StaticInfo.SceneType.Outskirts, StaticInfo.SceneType.China, StaticInfo.SceneType.Sugarbush};
        // MapType indexes this four-entry array, so it must be in the range 0–3.
        StaticInfo.GameSceneType = tem[tempMCM.MapType];
		NetWorkLevel.DefaultCenter().LevelID = LevelDataHandler.Data.StageDic[LevelConfig.CurStage].DiffID[_difficultyIndex];
		NetWorkLevel.DefaultCenter().NetWorkingNew(56, NetWorkSuccessDoing);
	}

	void NetWorkSuccessDoing(object data){
		NET_SINGLE_LEVEL sl = data as NET_SINGLE_LEVEL;
        // Result 0 is success. Any other code is passed to CommonConfirm for display under the
        // parent object.
        if (sl.result ==0) {
            StaticInfo.UIMusicSource.PlayEffect(60);
			StaticInfo.Secret = sl.text;
			LevelConfig.CurDiffIndex = _difficultyIndex;
			string[] s={"UsePower"};
			// The UsePower prefab is loaded before the view is created inside the load callback.
			UIPrefabManager.share.LoadPrefabsAtOnce(s,delegate(System.Object sender3x,System.EventArgs ex3x){
			UIUsePowerView UsePower=UITool.CreatGameObjectAssetBundle<UIUsePowerView>("UsePower",GameObject.Find("WindownAnchor"));
			UsePower.FinishCallback = EnterGameCallback;
			UsePower.Open();
			});

        }
        else {
            CommonConfirm.ShowWindow(sl.result, gameObject.transform.parent.gameObject);
        }
    }

	void EnterGameCallback(){
		UISkipScript.ChangeScene (UISkipScript.Type.Loading);
	}
	
	public void checkguide(){
		StaticInfo.playerguideManage.CheckGuide();
	}
}
