/*
 * Shows the achievement list as one row per entry in StaticInfo.AchievementData and handles
 * claiming rewards over the socket network. Start registers the component as a network processor
 * and builds rows through Initialize and CreateAchievementItem. A claim button click sends
 * CMD_GETACHIEVEMENTSAWARD through GetAchievementsAward, and Process handles the reply by removing
 * or replacing the row, updating AchievementData and lowering the shared counters.
 * StaticInfo.Achievement counts claimable rows and is subtracted from StaticInfo.DailyTaskNum, so
 * both counters are shared with the daily task panel. The global PlayerInfoConfig.IsClickGetReward
 * flag and the UIPlayerInfoRoot cover block further claims until SetCanClick runs 0.9 seconds
 * after a reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class AchievementScript : MonoBehaviour,INetworkProcessor 
{
	//任务容器
	public GameObject ParentPanel;
	
	//切换标签
	[HideInInspector]
	public UISwitchBtn[] SwithBtns;
	
	//单个成就预制体
	private GameObject m_Res;
	
	#region 完成成就,或领取奖励提示
	private List<string> _rewardName;
	
	private List<string> _rewardCount;
	
	/// <summary>
	/// Always reads true, and the setter discards its value.
	/// </summary>
	public bool Enabled{
		get{ return true; }	
		set{ }
	}
	
	/// <summary>
	/// Handles only CMD_GETACHIEVEMENTSAWARD and returns false for any other command.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		switch(msg.Header.Cmd)
		{
			case CMD.CMD_GETACHIEVEMENTSAWARD:
				AchievementResult ar = msg.ToObject<AchievementResult>();
				// A nonzero result skips every update, but SetCanClick is still scheduled below,
				// so claiming is re-enabled either way.
				if(ar.result.result == 0){
					StaticInfo.UIMusicSource.PlayEffect(55);
					// With no replacement item the row and its data entry are removed. Otherwise
					// the row is swapped in place for the returned item, and the data entry is
					// overwritten.
					if(ar.achievementItem == null){
						RemoveAchievementItem(ar.parentAchievementId);
						for(int i=0;i<StaticInfo.AchievementData.Count;i++){
							if(string.Compare(StaticInfo.AchievementData[i].achievementId, ar.parentAchievementId, true) == 0){
								// SetGetRewardTip runs before the entry is removed or overwritten,
								// because it looks up the reward by the old entry's id.
								SetGetRewardTip(StaticInfo.AchievementData[i].achievementId);
								StaticInfo.AchievementData.RemoveAt(i);
								break;
							}
						}
					}
					else{
						ReplaceAchievementItem(ar.parentAchievementId, ar.achievementItem.achievementId, ar.achievementItem.currentProgress, ar.achievementItem.status);
						for(int i=0;i<StaticInfo.AchievementData.Count;i++){
							if(string.Compare(StaticInfo.AchievementData[i].achievementId, ar.parentAchievementId, true) == 0){
								SetGetRewardTip(StaticInfo.AchievementData[i].achievementId);
								StaticInfo.AchievementData[i] = ar.achievementItem;
								break;
							}
						}
					}
					//完成一个每日任务,其余相关数据
					StaticInfo.DailyTaskNum--;
					
					// DailyTaskNum is lowered in every case, but the main-task tip is touched only
					// when UISkipScript.curSceneType is Cover.
					if(UISkipScript.curSceneType==UISkipScript.Type.Cover)
					{
						if(StaticInfo.DailyTaskNum <= 0)
						{
							CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK,false);
						}
						else
						{
							CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK,true);
							CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_MAIN_TASK,StaticInfo.DailyTaskNum);
						}
					}
					
					// At zero or below, the achievement tip is hidden instead of being given the
					// new count.
					StaticInfo.Achievement--;
					
					if(StaticInfo.Achievement <= 0)
					{
						CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_ACHIEVEMENT,false);
					}
					else
                    {
						CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_ACHIEVEMENT,StaticInfo.Achievement);
					}
				}
				// This runs by method name after every reply, success or not, so renaming
				// SetCanClick breaks it without a compile error.
				Invoke("SetCanClick",0.9f);
				return true;
		}
		return false;
	}
	#endregion
	
	#region 帮助方法.....
	private void OnDestroy(){
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
	/// <summary>
	/// Registration comes before Initialize so that replies reach Process, and OnDestroy undoes it.
	/// </summary>
	private void Start(){
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
		m_Res=null;	
		Initialize();
	}
    /// <summary>
    /// Achievement is reset to 0 first because CreateAchievementItem adds one for each claimable
    /// row, so after the loop it equals the claimable count that the two tip methods read. The
    /// switch buttons are looked up before those tip calls, which index them.
    /// </summary>
    public void Initialize()
    {
		//设置可完成提示
		StaticInfo.Achievement = 0;
		ClearPanel();
		// Sorting a copy leaves StaticInfo.AchievementData in its own order, and Process searches
		// that list by id.
		AchieveMementItem[] allAM = StaticInfo.AchievementData.ToArray();
		System.Array.Sort(allAM, new AchievementComparer());

		for(int i=0;i<allAM.Length;i++){
			CreateAchievementItem(allAM[i].achievementId, allAM[i].currentProgress, allAM[i].status);
		}
		
		//重新排序
		UIGrid grid = ParentPanel.GetComponent("UIGrid") as UIGrid;
		if(grid!=null){
			grid.repositionNow = true;
		}
		
		// SetCompleteTaskTip and SetAchievementTip index elements 0 and 1, so at least two
		// UISwitchBtn components must exist under the grandparent when their counts are positive.
		SwithBtns=gameObject.transform.parent.parent.GetComponentsInChildren<UISwitchBtn>();
		
		SetCompleteTaskTip();
		SetAchievementTip();
	}
	/// <summary>
	/// This releases the cached prefab and asks ABLoader to clear unused resources, but only if a
	/// prefab had been loaded.
	/// </summary>
	public void Close()
	{
		if(m_Res != null)
		{
			m_Res = null;
			ABLoader.instance.ClearUnusedResource();
		}
	}
	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount does not shrink during the loop
	/// and every child is visited.
	/// </summary>
	private void ClearPanel(){
		for(int i=0;i<ParentPanel.transform.childCount;i++){
			GameObject go = ParentPanel.transform.GetChild(i).gameObject;
			if(go != null){
				Destroy(go);
			}
		}
	}
	
	/// <summary>
	/// It applies the same award handling as Process to a callback-style delivery. It differs in
	/// that it updates the main-task tip in any scene, and it closes the network wait indicator for
	/// every command and connection state.
	/// </summary>
	private void onNetworkCallBack(short cmd, NetState code, object data)
	{
		if(code == NetState.ConnectionSuccess)
		{
			switch (cmd)
			{ 
				case CMD.CMD_GETACHIEVEMENTSAWARD:
		         AchievementResult ar = (AchievementResult)data;
		         if(ar.result.result == 0){
					StaticInfo.UIMusicSource.PlayEffect(49);
					if(ar.achievementItem == null){
						RemoveAchievementItem(ar.parentAchievementId);
						for(int i=0;i<StaticInfo.AchievementData.Count;i++){
							if(string.Compare(StaticInfo.AchievementData[i].achievementId, ar.parentAchievementId, true) == 0){
								SetGetRewardTip(StaticInfo.AchievementData[i].achievementId);
								StaticInfo.AchievementData.RemoveAt(i);
								break;
							}
						}
					}
					else{
						ReplaceAchievementItem(ar.parentAchievementId, ar.achievementItem.achievementId, ar.achievementItem.currentProgress, ar.achievementItem.status);
						for(int i=0;i<StaticInfo.AchievementData.Count;i++){
							if(string.Compare(StaticInfo.AchievementData[i].achievementId, ar.parentAchievementId, true) == 0){
								SetGetRewardTip(StaticInfo.AchievementData[i].achievementId);
								StaticInfo.AchievementData[i] = ar.achievementItem;
								break;
							}
						}
					}
					//完成一个每日任务
					StaticInfo.DailyTaskNum--;
					
					if(StaticInfo.DailyTaskNum <= 0)
					{
						CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK,false);
					}
					else
					{
						CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK,true);
						CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_MAIN_TASK,StaticInfo.DailyTaskNum);
					}
					StaticInfo.Achievement--;
					
					if(StaticInfo.Achievement <= 0)
					{
						CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_ACHIEVEMENT,false);
					}
					else
                    {
						CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_ACHIEVEMENT,StaticInfo.Achievement);
					}
				}
				Invoke("SetCanClick",0.9f);
				break;
			}
			NetworkMono.CloseWait();
		}
		else
		{
			NetworkMono.CloseWait();	
		}
	}
	/// <summary>
	/// Finds the row by id, slides it 800 units left and destroys it after 0.8 seconds, while each
	/// row below it springs up one slot after 0.45 seconds. An id with no matching row does
	/// nothing.
	/// </summary>
	private void RemoveAchievementItem(string achievementID){
		Transform t = null;
		for(int i=0;i<ParentPanel.transform.childCount;i++){
			Transform child = ParentPanel.transform.GetChild(i);
			// Strips the 18-character prefix. The "0-" and "1-" forms have the same length, so
			// rows in either state match. A child whose name is shorter than the prefix makes
			// Substring throw.
			string id = child.name.Substring("0-AchievementItem-".Length);
			if(string.Compare(id, achievementID, true) == 0){
				t = child;
				break;
			}
		}
		if(t == null){
			return;
		}
		float ypos = t.localPosition.y;
		Vector3 removeItempos = t.localPosition;
		Vector3 vPos = t.localPosition;
		
		System.Collections.ArrayList childList = new System.Collections.ArrayList();
		for(int i=0;i<ParentPanel.transform.childCount;i++){
			Transform child = ParentPanel.transform.GetChild(i);
			// Only rows with a strictly smaller local y move.
			if(child.localPosition.y < ypos){
				childList.Add(child);
			}
		}
		childList.Sort(new YPositionComparer());
		
		Vector3 v;
		// Each row springs to the position held by the entry before it in the sorted list, and the
		// first one takes the removed row's place. Example: the removed row is at y -100 and the
		// list holds rows at -200 and -300 in that order, so -200 moves to -100 and -300 moves to
		// -200.
		for(int i=0;i<childList.Count;i++){
			v = ((Transform)childList[i]).localPosition;
			StartCoroutine(DelaySpring((Transform)childList[i], vPos, 0.45f));
			vPos = v;
		}
		removeItempos.x -= 800f;
		SpringPosition.Begin(t.gameObject, removeItempos, 13f);
		Destroy(t.gameObject, 0.8f);
	}
	/// <summary>
	/// Waits fDelay seconds, then springs t toward pos with strength 13, the same strength used by
	/// every spring in this class.
	/// </summary>
	private IEnumerator DelaySpring(Transform t, Vector3 pos, float fDelay){
		yield return new WaitForSeconds(fDelay);
		SpringPosition.Begin(t.gameObject, pos, 13f);
	}
	/// <summary>
	/// Sets repositionNow so that the UIGrid lays out its children again.
	/// </summary>
	private void LateReposition(){
		UIGrid grid = ParentPanel.GetComponent("UIGrid") as UIGrid;
		if(grid != null){
			grid.repositionNow = true;
		}
	}
	/// <summary>
	/// Creates the new row 800 units to the right of the old row, springs it into the old position
	/// and destroys the old row at once. If creation fails, the old row is still removed. If no row
	/// matches the previous id, nothing is created.
	/// </summary>
	private void ReplaceAchievementItem(string prevAchievenementID, string achieventmentID, int progress, int nFlag){
		Transform t = null;
		for(int i=0;i<ParentPanel.transform.childCount;i++){
			Transform child = ParentPanel.transform.GetChild(i);
			string id = child.name.Substring("0-AchievementItem-".Length);
			if(string.Compare(id, prevAchievenementID, true) == 0){
				t = child;
				break;
			}
		}
		if(t == null){
			return;
		}
		Vector3 vPos = t.localPosition;
		// When nFlag is 1 this adds one to StaticInfo.Achievement, and Process then subtracts one,
		// so a replacement that is already claimable leaves the count unchanged.
		GameObject go = CreateAchievementItem(achieventmentID, progress, nFlag);
		if(go == null){
			Destroy(t.gameObject);
			return;
		}
		go.transform.localPosition = new Vector3(vPos.x+800f, vPos.y, vPos.z);
		SpringPosition.Begin(go, vPos, 13f);
		Destroy(t.gameObject);
	}
	/// <summary>
	/// Builds one row and returns null if the prefab, config entry or reward entry is missing or
	/// inconsistent. A null return can come after the row is already parented, and
	/// ReplaceAchievementItem then only removes the old row.
	/// </summary>
	private GameObject CreateAchievementItem(string achievementID, int progress, int nFlag){
		// The prefab is loaded once and cached. A failed load returns null before anything is
		// created.
		if(m_Res == null){
			m_Res = UIPrefabManager.share.DontCreatePrefabs("AchievementItem");
			if(m_Res == null){
				return null;
			}
		}
		//根据achievementID去找对应的文件
		ModelAchievement achievement = null;
		for(int i=0;i<StaticInfo.AchievementConfig.achievementConfigs.Length;i++){
			// Config ids are matched case-insensitively, and an id missing from the config
			// produces no row.
			if(string.Compare(StaticInfo.AchievementConfig.achievementConfigs[i].id, achievementID, true) == 0){
				achievement = StaticInfo.AchievementConfig.achievementConfigs[i];
				break;
			}
		}
		if(achievement == null){
			return null;
		}
		GameObject go = Instantiate(m_Res) as GameObject;
		// Claimable rows (nFlag 1) get the "0" prefix and every other state gets "1". Remove and
		// Replace both depend on this prefix being one character long.
		string finishFlag = (nFlag == 1) ? "0" : "1";
		go.name = finishFlag + "-AchievementItem-" + achievementID;
		go.transform.parent = ParentPanel.transform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// award 根据  StaticInfo.ExcessiveRewardProp  中该键值对应成就配置中的奖励icon和奖励数量
		string rewardID = achievement.bonusId;
		if(!StaticInfo.ExcessiveRewardProp.ContainsKey(rewardID)){
			return null;
		}
		GiftHandler giftHandler = new GiftHandler(rewardID);
		ExcessiveRewardProp rewardProp = StaticInfo.ExcessiveRewardProp[rewardID];
		
		if(rewardProp.RewardType.Length != rewardProp.RewardCount.Length){
			return null;
		}

		// The prefab has four fixed slots named AwardIcon-1 to 4 and Value-1 to 4. With two
		// rewards, slots 1 and 2 are filled and slots 3 and 4 are hidden. Rewards past the fourth
		// are not shown.
		int m_AwardShowMax = 4;
		for(int i=0,j=m_AwardShowMax; i<j; i++){
			ModelPropType tModelType = null;
			if(i<rewardProp.RewardType.Length) tModelType = giftHandler.GetGift(i);
			
			Transform awardIcon = go.transform.FindChild("AwardIcon-" + (i+1));
			Transform awardCount = go.transform.FindChild("Value-" + (i+1));
			// A slot is hidden when GetGift returned null or when it has no matching count.
			if(tModelType==null || i>=rewardProp.RewardCount.Length){
				awardIcon.gameObject.SetActive(false);
				awardCount.gameObject.SetActive(false);
			}
			else{
				(awardIcon.gameObject.GetComponent("UISprite") as UISprite).spriteName = tModelType.PropIConName;//大图标
				(awardCount.gameObject.GetComponent("UILabel") as UILabel).text = rewardProp.RewardCount[i].ToString();//奖励总数
				
				UITaskReward taskReward = awardIcon.GetComponent<UITaskReward>();
				// When giftHandler.IsCurrency() is true, no slot gets a click handler.
				if (!giftHandler.IsCurrency() && taskReward != null)
				{
					taskReward.SetClick(tModelType.PropName,giftHandler.GetType(rewardProp.RewardType[i]),tModelType.PropDescribe);
				}
			}
		}
				
		// Progress is clamped to the target, so progress 12 with value 10 shows "10 / 10".
		int val = achievement.value;
		(go.transform.FindChild("Progress").gameObject.GetComponent("UILabel") as UILabel).text = string.Format("{0} / {1}",(progress > val) ? val : progress, val);//当前进度/总数
		(go.transform.FindChild("AchievementName").gameObject.GetComponent("UILabel") as UILabel).text = achievement.desc;//成就描述
		
		// Going by the icons shown, 0 is in progress, 1 is claimable and 2 is finished. Any other
		// value leaves the prefab's defaults.
		switch(nFlag){
			case 0:
				go.transform.FindChild("Icon-Finish").gameObject.SetActive(false);
				go.transform.FindChild("Button-Award").gameObject.SetActive(false);
				go.transform.FindChild("Icon-Going").gameObject.SetActive(true);
				break;
			case 1:
				go.transform.FindChild("Icon-Finish").gameObject.SetActive(false);
				GameObject ob = go.transform.FindChild("Button-Award").gameObject;
				ob.SetActive(true);
				go.transform.FindChild("Icon-Going").gameObject.SetActive(false);
				UIButton uiobj = ob.GetComponent("UIButton") as UIButton;
				if(uiobj != null){
					// The id is carried as the name of a child object "ID-<id>" under the button,
					// and onGetAwardButtonTouched reads it back from there.
					GameObject goID = new GameObject("ID-" + achievementID);
					goID.transform.parent = uiobj.transform;
					// The handler is bound by method name, so onGetAwardButtonTouched must keep
					// that name.
					uiobj.onClick.Add(new EventDelegate(this, "onGetAwardButtonTouched"));
				}
				// This increment is why Initialize resets Achievement before it builds rows.
				StaticInfo.Achievement++;
				break;
			case 2:
				go.transform.FindChild("Button-Award").gameObject.SetActive(false);
				go.transform.FindChild("Icon-Finish").gameObject.SetActive(true);
				go.transform.FindChild("Icon-Going").gameObject.SetActive(false);
				break;
			default:
				break;
		}
		return go;
	}
	
	//领取按钮
	public void onGetAwardButtonTouched(){
		if(PlayerInfoConfig.IsClickGetReward){
            PlayerInfoConfig.IsClickGetReward = false;
			UIPlayerInfoRoot.Cover.Open();
			string tmp = "";
			// UIButton.current is the button whose click is being handled.
			for(int i=0; i<UIButton.current.transform.childCount; i++){
				if(UIButton.current.transform.GetChild(i).name.StartsWith("ID-")){
					tmp = UIButton.current.transform.GetChild(i).name.Substring("ID-".Length);
					break;
				}
			}
			// A button without an ID- child sends nothing.
			if(string.IsNullOrEmpty(tmp)){
				return;
			}
			GetAchievementsAward(StaticInfo.Setting.Uid, tmp);
		}
	}
	
	private void SetCanClick()
	{
		UIPlayerInfoRoot.Cover.Close();
		PlayerInfoConfig.IsClickGetReward = true;
	}
	
	/// <summary>
	/// DailyTaskNum covers both panels. With DailyTaskNum 5 and 2 claimable achievements, TaskNum
	/// becomes 3 and the daily tab tip shows 3. UIDailyTask.SetAchievementTip makes the reverse
	/// subtraction.
	/// </summary>
	private void SetCompleteTaskTip()
	{
		StaticInfo.TaskNum = StaticInfo.DailyTaskNum-StaticInfo.Achievement;
		if(StaticInfo.TaskNum > 0)
			CompleteTipHandle.Instance().InitTip(CompleteTipHandle.STATE_DAILY_TASK,StaticInfo.TaskNum,SwithBtns[0].gameObject,new Vector2(76,24),25);
	}
	private void SetAchievementTip()
	{
		if(StaticInfo.Achievement > 0)
			CompleteTipHandle.Instance().InitTip(CompleteTipHandle.STATE_ACHIEVEMENT,StaticInfo.Achievement,SwithBtns[1].gameObject,new Vector2(76,24),25);
	}
	
	/// <summary>
	/// Shows one balloon line for each gift in the achievement's bonus. Ids are compared here with
	/// ==, which is case-sensitive unlike the other lookups, and an id with no match falls back to
	/// bonus "703".
	/// </summary>
	private void SetGetRewardTip(string id)
	{
		BalloonTipContainer balloonTip = new BalloonTipContainer();
		string bonusId = "703";
		for(int i=0; i<StaticInfo.AchievementConfig.achievementConfigs.Length; i++)
		{
			if(id == StaticInfo.AchievementConfig.achievementConfigs[i].id)
			{
				bonusId = StaticInfo.AchievementConfig.achievementConfigs[i].bonusId;
				break;
			}
		}
		
		GiftHandler giftHandler = new GiftHandler(bonusId);
		for(int i2=0; i2<giftHandler.GetGiftLength(); i2++)
		{
			balloonTip.AddBalloon(string.Format("获得{0} *{1}",giftHandler.GetGift(i2).PropName,giftHandler.GetCount(i2)));
		}
		
		balloonTip.Open();
	}
	
	#endregion 帮助方法.....
	
	#region 网络请求
	/// <summary>
	/// 领取成就奖励
	/// </summary>
	/// <param name='uid'>Uid.</param>
	/// <param name='achievementId'>Achievement identifier.</param>
	public bool GetAchievementsAward(string uid, string achievementId){
		AchievementRequest ar = new AchievementRequest();
		ar.uid = uid;
		ar.achievementId = achievementId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETACHIEVEMENTSAWARD, ar);
		return true;
	}
	#endregion 网络请求
}
