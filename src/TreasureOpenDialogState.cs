/*
 * Final step of a draw: hides the cover, destroys the shuffled cards and shows a dialog with one
 * reward item per won gift. Gifts matching the special IDs collected by TreasureShowSpeical get an
 * extra effect. The dialog's button restores the reward view and button input, updates the shown
 * balance, records task progress, shows a success tip and closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureOpenDialogState : TreasureState 
{
	public override void Enter ()
	{
		TreasureManager.TreasureView.Cover.SetActive(false);
		
		for(int i = RewardArray.Length - 1; i >= 0; --i)
		{
			GameObject.Destroy(RewardArray[i].gameObject);
		}
		
		List<Gift> rewardGiftList = TreasureManager.TreasureView.DrawRewardLift;
		
		GameObject[] gObjArray = new GameObject[rewardGiftList.Count];
		
		UICommonReward[] uiCommonRArray = new UICommonReward[rewardGiftList.Count];
		GiftHandler _gHandler = new GiftHandler();
		
		int index = 0;
		
		for(int i = 0; i < rewardGiftList.Count; i++)
		{
			uiCommonRArray[i] = UIPrefabManager.share.Create("CommonReward").GetComponent<UICommonReward>();
			gObjArray[i] = uiCommonRArray[i].gameObject;
			// One GiftHandler is reused, re-initialised with each gift's first ID before its
			// values are read.
			_gHandler.Init(rewardGiftList[i].giftId[0]);
			
			uiCommonRArray[i].SetInfo(_gHandler.GetGift().BigType,_gHandler.GetGift().PropIConName,
					_gHandler.IsCurrency() ? _gHandler.Count : _gHandler.GetGift().PropName);
			
			// BagIDs holds the special gifts in draw order, so a single index walks it alongside
			// the list. For example, gifts A, B, C with BagIDs [B] mark only B. A null or empty
			// BagIDs marks nothing.
			if (BagIDs != null && BagIDs.Count != 0 && index < BagIDs.Count && rewardGiftList[i].giftId[0] == BagIDs[index])
			{
				index++;
				
				GameObject ef = UITool.CreatGameObjectAssetBundle("UI2_DB_02", gObjArray[i],new Vector3(299,296,166), new Vector3(0,30,0));
				ef.SetActive(true);
			}
			
			// Items are hidden before they are handed to the dialog's CreateItem.
			gObjArray[i].SetActive(false);
		}
		
		StaticInfo.UIMusicSource.PlayEffect(56);
		UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(3, GameObject.Find("DialogContainer"));
		dialog.CreateItem(gObjArray);
		
		// Combined delegates run in the order they were added, so the dialog closes last.
		UIEventListener.VoidDelegate action = SetRewardViewActive;
		action += OpenGotGiftTip;
		action += dialog.Close;
		
		dialog.Init("恭喜，中奖了", "领取", null, 
						new UIEventListener.VoidDelegate(action));
		
		TreasureConfig.SetDepthEffCamera();
	}

	public override void Execute()
	{
	}
	
	public override void Exit()
	{		
	}
	
	void OpenGotGiftTip(GameObject obj)
	{
		BalloonTipContainer balloone = new BalloonTipContainer(GameObject.Find("DialogContainer"));
		balloone.OpenOneTip("领取成功");
	}
	
	void SetRewardViewActive(GameObject obj)
	{
		TreasureManager.TreasureView.RewardView.SetViewActive(true);
		TreasureManager.TreasureView.BtnManage.IsCanClick = true;
		
		// Shows the lottery balance for the diamond pool and the gold balance otherwise.
		TreasureManager.TreasureView.LabMoneyValue.text= 
			NetWorkTreasure.DefaultCenter().ViewState ==
				TreasureConfig.DIAMOND
					? StaticInfo.Setting.pn.lottery.ToString()
						: StaticInfo.Setting.pn.gold.ToString();
		
		MainLineTaskStatic.AddProgress(0,true,(int)Eumn_MainLineTaskType.RewardPanel);
	}
}
