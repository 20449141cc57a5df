/*
 * Daily task panel. On start and on every later enable, it shows the task list, or the girl tip
 * when no tasks remain, and sets the tab tips from the shared counters.
 */
using UnityEngine;

public class UIDailyTask : MonoBehaviour 
{
	public UITaskList ListView;
	
	[HideInInspector]
	public UISwitchBtn[] SwithBtns;
	
	private UIGirlTip _uiGrilTip;
	
	private bool isInit;

	private void Start()
	{
		SwithBtns=gameObject.transform.parent.GetComponentsInChildren<UISwitchBtn>();
		DialyTaskMediator.DefaultCenter().Init(this);
		gameObject.name = "DailyTaskView";
		Init();
	}
	
	private void OnEnable()
	{
		// OnEnable also runs before Start on the first activation, and isInit stops it from
		// initializing before Start has wired up the mediator and the buttons.
		if(isInit)
		{
			Init();
		}
	}
	
	public void Init()
	{
		isInit = true;
		if(DialyTaskData.DefaultCenter().Data.Count == 0)
		{
			SetCompleteTaskTip();
			SetAchievementTip();
			SetGrilTip();
		}
		else
		{
			ListView.Init();
			SetCompleteTaskTip();
			SetAchievementTip();
		}
	}
	
	public void SetGrilTip()
	{
		// The tip object is created on the first call and reused after that.
		_uiGrilTip = _uiGrilTip ?? UITool.CreatGameObjectAssetBundle<UIGirlTip> ("QGirlTip", gameObject, new Vector3(245, -195, 0));
		_uiGrilTip.SetInfo();
	}
	
	private void SetCompleteTaskTip()
	{
		if(StaticInfo.TaskNum > 0)
			CompleteTipHandle.Instance().InitTip(CompleteTipHandle.STATE_DAILY_TASK,StaticInfo.TaskNum,SwithBtns[0].gameObject,new Vector2(76,24),25);
	}
	private void SetAchievementTip()
	{
		// This is the reverse of AchievementScript.SetCompleteTaskTip: DailyTaskNum 5 and TaskNum
		// 3 give 2 claimable achievements.
		StaticInfo.Achievement = StaticInfo.DailyTaskNum-StaticInfo.TaskNum;
		if(StaticInfo.Achievement > 0)
		   	CompleteTipHandle.Instance().InitTip(CompleteTipHandle.STATE_ACHIEVEMENT,StaticInfo.Achievement,SwithBtns[1].gameObject,new Vector2(76,24),25);
	}

}
