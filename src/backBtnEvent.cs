/*
 * Buttons on a pre-race screen: continue into the chosen game mode, buy cards, or go back. goOnBtn
 * picks the next step from StaticInfo.GameModel: Promotion loads the league loading scene,
 * EnduranceChallenge enters through TheNet with CallBack, Boss and ChallengeLetter load directly,
 * and other modes queue CheckLevel, which asks the server before loading. CallBack handles
 * use-card replies, counting them until every cardKuangList entry is done, and challenge-entry
 * replies, which update the strength display on success.
 */
using UnityEngine;
using System.Collections;

public class backBtnEvent : MonoBehaviour {
	/// <summary>
	/// Index into cardKuangList of the next use-card reply; each reply copies that entry into
	/// LoadingAloneData.cardKuangList.
	/// </summary>
	int callBackCount = 0;
	CarGarageDownBtn cgb;
	// Use this for initialization
	void Start () {
	    		
	}
    
	// Update is called once per frame
	void Update () {
	
	}
	void CallBack(short cmd,NetState state,object obj)
	{
		if(state == NetState.ConnectionSuccess)
		{
			switch (cmd)
			{
			case CMD.CMD_USECARD:
					if(LoadingAloneData.cardKuangList == null)LoadingAloneData.cardKuangList = new System.Collections.ArrayList();
					LoadingAloneData.cardKuangList.Add(StaticInfo.Setting.cardKuangList[callBackCount]);
					callBackCount++;
					// After the last reply: closes the wait view, clears the list, and runs the
					// same mode switch as goOnBtn.
					if(callBackCount >= StaticInfo.Setting.cardKuangList.Count){
						NetworkMono.CloseWait();
						StaticInfo.Setting.cardKuangList.Clear();
						for(int i = 0; i < 7;++i){
							RemoveLocalInfo(i);
						}
						switch(StaticInfo.GameModel){
						case StaticInfo.ModelType.Promotion:
							UISkipScript.ChangeScene(UISkipScript.Type.LoadingLeague); break;
						case StaticInfo.ModelType.EnduranceChallenge:
							TheNet.CreateTheNet (new ANetworkData.ConnectedResult (CallBack)).Enter (StaticInfo.Setting.Uid); break;
						case StaticInfo.ModelType.Boss: case StaticInfo.ModelType.ChallengeLetter:
							UISkipScript.ChangeScene(UISkipScript.Type.Loading); break;
						default:
							NetWorkQueue.Add(CheckLevel);					
							NetWorkQueue.NetWorking();
						break;
						}
					}
					break;
			case CMD.CMD_ENTERCHALLENGE:
					HResult result01 = (HResult)obj;
					// On success the reply's text field is parsed as the new strength value;
					// Convert.ToInt32 throws if it is not an integer.
					if (result01.result == 0)
					{
						TopMessageControl.ischangeData_strength = true;
						TopMessageControl.strength_num = System.Convert.ToInt32(result01.text);
						TopMessageControl.strength_change = 0;
						TopMessageControl.strength_variable = System.Convert.ToInt32(result01.text);
						UISkipScript.ChangeScene(UISkipScript.Type.Loading);
					}else
					{
						// On failure a dialog is shown with goldN0, which does nothing, as its
						// callback.
						NetworkMono.Show("确定","未达到条件!",goldN0);
					}
					break;
			}
		}
	}
	public void goldN0()
	{
	}
	/// <summary>
	/// Builds an empty slot record for the index, with id "-1" and icon cardNull, and writes that
	/// one record into every position of cardKuangList.
	/// </summary>
	public void RemoveLocalInfo(int index){
		CardKuangInfo cKuang = new CardKuangInfo();	
		cKuang.index = index;
		cKuang.isEquip = false;
		cKuang.equipCardId = "-1";
		cKuang.icon = "cardNull";
		cKuang.equipCardName = string.Empty;
		cKuang.starLevel = 0;
		cKuang.cardAllInfo = null;
		for(int i = 0; i < StaticInfo.Setting.cardKuangList.Count ; ++i){
			StaticInfo.Setting.cardKuangList[i] = cKuang;
		}
	}
	
	public void goOnBtn()
	{
		// With entries in cardKuangList only the wait view is started here; otherwise the mode
		// switch runs at once.
		if(StaticInfo.Setting.cardKuangList.Count > 0)
		{
			NetworkMono.StartWait();
			for(int i = 0; i < StaticInfo.Setting.cardKuangList.Count; ++i)
			{
			}
		}else
		{
			switch(StaticInfo.GameModel){
			case StaticInfo.ModelType.Promotion:
				UISkipScript.ChangeScene(UISkipScript.Type.LoadingLeague); break;
			case StaticInfo.ModelType.EnduranceChallenge:
				TheNet.CreateTheNet (new ANetworkData.ConnectedResult (CallBack)).Enter (StaticInfo.Setting.Uid); break;
			case StaticInfo.ModelType.Boss: case StaticInfo.ModelType.ChallengeLetter:
				UISkipScript.ChangeScene(UISkipScript.Type.Loading); break;
			default:
				NetWorkQueue.Add(CheckLevel);					
				NetWorkQueue.NetWorking();
				break;
			}
		}
		StaticInfo.UIMusicSource.PlayEffect(49);	
	}
	/// <summary>
	/// Sends the enter-before check for the current level and registers itself as the failure
	/// callback, so a failed request runs CheckLevel again.
	/// </summary>
	void CheckLevel(){
		NetWorkCallBack call = new NetWorkCallBack(CheckCallBack);
		call.GetTheNet().EnterBefore(StaticInfo.Setting.Uid,StaticInfo.curGameLevel.ID);
		call.SetFailureCallBack(CheckLevel);
	}
	
	void CheckCallBack(short cmd,object data){
		// Only a zero result for CMD_ENTERBEFORE loads the scene; other results and commands do
		// nothing.
		if(cmd == CMD.CMD_ENTERBEFORE){
			NET_SINGLE_LEVEL result = ((NET_SINGLE_LEVEL)data);
			if(result.result == 0){
				UISkipScript.ChangeScene(UISkipScript.Type.Loading);
			}
		}
	}
	public void buyCardsBtn()
	{
		Debug.Log("购买卡牌");
		StaticInfo.UIMusicSource.PlayEffect(49);
		UISkipScript.ChangeScene(UISkipScript.Type.BuyCards);
	}
	
	public void backBtn()
	{
		StaticInfo.UIMusicSource.PlayEffect(49);		

		//怪异设计，注意：
		NetworkMono.saveNetMono(NetworkMono.networkMonoObj);//因为Destroy(gameObject);造成网络线程丢失。 之后开启了出现问题！
		cgb = FindObjectOfType(typeof(CarGarageDownBtn)) as CarGarageDownBtn;
		// A first entry of 1 goes to the Cover scene; any other value shows the garage car and
		// hides cardPer, which needs a CarGarageDownBtn in the scene. An empty log also goes to
		// Cover.
		if(StaticInfo.GotoSceneLog.Count>0){//为了从动画回到原场景。 --从哪来的，返回到哪里。 0为默认值 1：IsMainScene, 2为非IsMainScene
			if((int)StaticInfo.GotoSceneLog[0] == 1){
				UISkipScript.ChangeScene(UISkipScript.Type.Cover);
			}else{
				cgb.carObj .SetActive(true);
				CarGarageDownBtn.cardPer.SetActive(false);
			}
		}else{
			UISkipScript.ChangeScene(UISkipScript.Type.Cover);
		}
	}
}
