/*
 * One daily task row. Init shows either a claim button or a state sprite, along with condition
 * progress and reward icons. Clicking claim sends CMD_GETDAILYTASKAWARD through NetWorkDailyTask.
 * On success the row removes its task from DialyTaskData, lowers the shared counters, slides out
 * and shows the rewards as balloons. On failure it shows the error and re-enables claiming.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskItem : MonoBehaviour 
{
	public UnityEngine.GameObject BtnGetReward;
	
	public UILabel LabCondition;
	
	public UILabel LabProgress;
	
	public UISprite SprState;
	
	public TweenPosition TwePosition;
	
	[HideInInspector]
	public Transform M_Transform;
	
	private List<UITaskReward> _rewardList;
	
	private string _taskID;
	
	private GiftHandler _giftHandler;
	
	public void Init(int index, DialyTaskData.TaskData data)
	{
		M_Transform = gameObject.transform;
		
		BtnCallBack.SetCallBack(BtnGetReward, ClickGetRewardCallback);
		
		// Named by position, so index 3 gives "13".
		gameObject.name = (10 + index).ToString();
		
		if(data.IsComplete)
		{
			SetBtnState(string.Empty, true);
			// Only complete tasks keep their id, and that id is the one sent when claiming.
			_taskID = data.ID;
		}
		else
		{
			SetBtnState("mission_doing", false);
		}
		//设置进度文本，奖品图片
		SetInfo(data.Condition);
		CreateReward(data.BagID);
	}

	/// <summary>
	/// Destroy is deferred, so the row still exists while the list sorts.
	/// </summary>
	public void Close()
	{
		Destroy(gameObject);
		DialyTaskMediator.DefaultCenter().SortList(this);
	}
	
	private void PlayTween()
	{
		TwePosition.from = M_Transform.localPosition;
		// Slides the row to x -780 and keeps its y.
		TwePosition.to = new Vector3(-780,M_Transform.localPosition.y, 0);
		TwePosition.PlayForward();
	}
	
	private void ClickGetRewardCallback(GameObject obj)
	{
		if (PlayerInfoConfig.IsClickGetReward)
		{
			UIPlayerInfoRoot.Cover.Open();
		    PlayerInfoConfig.IsClickGetReward = false;
			NetWorkDailyTask.DefaultCenter().TaskID = _taskID;
			NetWorkDailyTask.DefaultCenter().NetWorkingNew(
				CMD.CMD_GETDAILYTASKAWARD, 
				NetWorkSuccessDoing);
		}
	}
	
	private void NetWorkSuccessDoing(object data)
	{
		HResult result = data as HResult;
		if(result.result == 0)
		{
			StaticInfo.UIMusicSource.PlayEffect(55);
			SetBtnState("mission_complete",false);
			// Removes the task by the network singleton's TaskID, which this row set before
			// sending.
			DialyTaskData.DefaultCenter().Remove(NetWorkDailyTask.DefaultCenter().TaskID);
			PlayTween();
			
			//完成一个每日任务
			StaticInfo.DailyTaskNum--;
			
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
			
			// TaskNum drives the daily tab tip, which is hidden once the count reaches zero or
			// below.
			StaticInfo.TaskNum--;
			
			if(StaticInfo.TaskNum <= 0)
			{
				CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_DAILY_TASK,false);
			}
			else
			{
				CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_DAILY_TASK,StaticInfo.TaskNum);
			}
			
			new BalloonTipContainer().OpenGift(_giftHandler, "获得{0} *{1}");
		}
		else
		{
			// The error code is shown in a confirm window, and claiming is re-enabled.
			CommonConfirm.ShowWindow(result.result, GameObject.Find("WindownAnchor"));
            PlayerInfoConfig.IsClickGetReward = true;
			UIPlayerInfoRoot.Cover.Close();
		}
	}
	
	private void CreateReward(string bagID)
	{
		_giftHandler = new GiftHandler(bagID);
		
		// Rewards are rebuilt for the current bag each time Init runs.
		if(_rewardList != null)
		{
			foreach (UITaskReward reward in _rewardList)
			{
				Destroy(reward.gameObject);
			}
			_rewardList = null;
		}
		if(_rewardList == null)
		{
			_rewardList = new List<UITaskReward>();
			for (int i = 0; i < _giftHandler.GetGiftLength(); i++)
			{
				// Icons are spaced 120 apart starting at x -284, so three rewards sit at -284,
				// -164 and -44.
				_rewardList.Add(UITool.CreatGameObjectAssetBundle<UITaskReward>("DailyReward",gameObject, new Vector3(-284 + i*120,-14,0)));
				_rewardList[i].SetInfo(_giftHandler.GetGift(i).BigType, _giftHandler.GetGift(i).PropIConName, _giftHandler.GetCount(i));
				if(!_giftHandler.IsCurrency())
				{
					_rewardList[i].SetSize();
					_rewardList[i].SetClick(_giftHandler.GetGift(i).PropName, _giftHandler.GetType(), _giftHandler.GetGift(i).PropDescribe);
				}
				else
				{
					// Currency rewards get no click details, and their collider is disabled.
					_rewardList[i].Collider.enabled = false;
				}
			}
		}
	}

	private void SetInfo(Dictionary<string, DialyTaskData.ConditionData> conditions)
	{
		// Every condition writes the same two labels, so the last one enumerated is what shows.
		// Progress is clamped, so 7 of 5 shows "5 / 5".
		foreach (DialyTaskData.ConditionData info in conditions.Values)
		{
			LabProgress.text = string.Format("{0} / {1}", info.CompleteCount > info.MaxCout ? info.MaxCout : info.CompleteCount, info.MaxCout);
			LabCondition.text = info.Descr;
		}
	}
	
	/// <summary>
	/// When isClick is true, the claim button is shown and the state sprite hidden; when false, the
	/// reverse.
	/// </summary>
	private void SetBtnState(string name,bool isClick)
	{
		SprState.gameObject.SetActive(!isClick);
		BtnGetReward.gameObject.SetActive(isClick);
		SprState.spriteName = name;
	}
}
