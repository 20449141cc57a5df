/*
 * Holds the player's current main-line task and turns it into UI. The server record is stored
 * through SetUserMainTask, which resolves the task definition into GetCurrenTask or clears it.
 * Progress updates adjust current, notify listeners, show a tip in scene 1 and open the award
 * popup when the condition is met. Award claims return through GetAwardCallback, which stores the
 * new record and chains the next popup on close. GoTaskScene and StartSkipScene jump to the scene
 * the task names. Several callbacks are one-shot and are cleared after they run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public static class MainLineTaskStatic
{
    /// <summary>
    /// Raw backing value; assigning through SetUserMainTask also recomputes GetCurrenTask.
    /// </summary>
    public static UserMainTask userMainTask { get; set; }
    /// <summary>
    /// Compared against the incoming sysid, so it must be set before a non-null record is assigned
    /// while ModelMainLine is loaded.
    /// </summary>
    public static ModelMainLine lastMailine;
    /// <summary>
    /// Pop-in goes 0 to 1.25 to 1 and pop-out goes back to 0, each step taking DURATION_TIME
    /// seconds (0.4 s in, 0.2 s out).
    /// </summary>
    public static readonly Vector3 START_SCALE = Vector3.zero;
    public static readonly Vector3 CENTRE_SCALE = new Vector3(1.25f, 1.25f, 1.25f);
    public static readonly Vector3 OVER_SCALE = Vector3.one;
    public static readonly float DURATION_TIME = 0.2f;
    public static ModelMainLine GetCurrenTask;
    public static EventDelegate.Callback callback;
    /// <summary>
    /// Unlike callback, this is not cleared, so it fires on every progress change and task
    /// reassignment.
    /// </summary>
    public static EventDelegate.Callback addProgressCallback;
    public static EventDelegate.Callback CoverInitOver;
    /// <summary>
    /// Set whenever CheckTaskWhether runs; it keeps the whether == 1 forced jump from repeating.
    /// </summary>
    public static bool isMainLineGuide = false;
    /// <summary>
    /// Remembers a nonzero progress change made outside scene 1, so a later zero-value call in
    /// scene 1 still shows the tip.
    /// </summary>
    public static bool isShowTipProgress = false;

    public static void Callback()
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }

    public static void AddProgressCallback()
    {       
        if (addProgressCallback != null)
        {
            addProgressCallback();
        }
    }

    public static void CheckTaskWhether()
    {
		// A concludeLevel task at or past its condition triggers the guide check even if already
		// flagged, and skips CoverInitOver.
		if(GetCurrenTask != null && GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.concludeLevel && GetProgress() >= 1)
		{
			NetWorkTool.IEWaitExecute(5,null);
            StaticInfo.playerguideManage.Topcheck();
            isMainLineGuide = true;
			return;
		}

        if (StaticInfo.playerguideManage.isCheckGuide())
        {
            isMainLineGuide = true;
            return;
        }
        // Forced-jump tasks trigger the guide check only the first time.
        if (GetCurrenTask != null && GetCurrenTask.whether == 1 && !isMainLineGuide)
        {
            NetWorkTool.IEWaitExecute(5,null);
            StaticInfo.playerguideManage.Topcheck();
        }
        isMainLineGuide = true;
        if (CoverInitOver != null)
        {
            CoverInitOver();
            CoverInitOver = null;
        }
    }

    /// <summary>
    /// Reassigns the stored record so GetCurrenTask is recomputed against the new last definition.
    /// </summary>
    public static void LoadUserMainTask(ModelMainLine last)
    {        
        lastMailine = last;
        SetUserMainTask = userMainTask;
    }
    public static UserMainTask SetUserMainTask
    {
        get
        {
            return userMainTask;
        }
        set
        {
            userMainTask = value;
            if (value != null && StaticInfo.ModelMainLine != null)
            {
                // A record is live unless it points at lastMailine and is already drawn; e.g.
                // sysid equal to lastMailine.id with isDraw true leaves GetCurrenTask null.
                if (value.sysid != lastMailine.id || !value.isDraw)
                {
                    Debug.LogError(value.sysid+"  "+value.current);
                    // For TaskMainLine tasks the definition is looked up by randid instead of
                    // sysid.
                    if (StaticInfo.ModelMainLine[value.sysid].taskBigType == (int)Eumn_MainLineTaskType.TaskMainLine)
                    {
                        GetCurrenTask = StaticInfo.ModelMainLine[value.randid];
                    }
                    else
                    {
                        GetCurrenTask = StaticInfo.ModelMainLine[value.sysid];
                    }
                    // Listeners fire only when a task is set; the null path returns without
                    // notifying.
                    AddProgressCallback();
                    return;
                }
            }
            GetCurrenTask = null;
        }
    }

	public static void AddProgress(int value = 0,bool isOpenGetAward = true,int taskType = -1)
	{
		if(GetCurrenTask == null) return;
		SetUserMainTask.current += value;
        // Listeners and the tip run before the filters below, so they react even when no award
        // popup opens.
        AddProgressCallback();
        CreateProgressTip(value);
		// && binds tighter than ||, so this returns on a type mismatch or whenever the loaded
		// scene is not 1; e.g. taskType -1 in scene 1 passes on.
		if(taskType != -1 && taskType != GetCurrenTask.taskBigType || Application.loadedLevel != 1) return;
        if (SetUserMainTask.current >= GetCurrenTask.condition && isOpenGetAward)
                MainLineTaskBase.Create("GetAwardScene");
	}

    public static void CreateProgressTip(int value)
    {
        // Shows only in scene 1, before completion, with nonzero progress; e.g. current 3 and
        // condition 5 give 0.6 and the text content(3/5). A zero-value call shows it only if a
        // change was deferred.
        if (GetProgress() < 1f && Application.loadedLevel == 1 && SetUserMainTask.current != 0)
        {
            if (value == 0 && !isShowTipProgress)
                return;
            MainLineUpdateTip.Create(GetCurrenTask.content + "(" + SetUserMainTask.current + "/" + GetCurrenTask.condition + ")");
            isShowTipProgress = false;
        }
        else
        {
            if (Application.loadedLevel != 1 && value != 0)
                isShowTipProgress = true;
        }
    }

	/// <summary>
	/// Applies a server record as a delta from the local value, after checking that it refers to
	/// the current task.
	/// </summary>
	public static void AddProgress(UserMainTask umt)
	{
        if (GetCurrenTask == null)
            return;
        if (StaticInfo.ModelMainLine[umt.sysid].taskBigType == (int)Eumn_MainLineTaskType.TaskMainLine)
        {
            if (umt.randid != GetCurrenTask.id)
                return;
        }
        else
        {
            if (umt.sysid != GetCurrenTask.id)
                return;
        }

        // These cases update progress without opening the award popup.
        if (GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.concludeLevel || Application.loadedLevel != 1 || GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.carLevel)
            AddProgress(umt.current - SetUserMainTask.current, false);
        else
            AddProgress(umt.current - SetUserMainTask.current);
	}

	/// <summary>
	/// Zero-value calls replay a deferred tip; for Level the call waits until Callback runs.
	/// </summary>
	public static void CheckProgress(UISkipScript.Type scene)
	{
        if (GetCurrenTask == null) return;
		switch(scene)
		{
            case UISkipScript.Type.Pattern_Main_guide:
				AddProgress(0);
				break;
            case UISkipScript.Type.TeamBoss:
				AddProgress(0);
				break;
            case UISkipScript.Type.WorldBoss:
                AddProgress(0);
                break;
            case UISkipScript.Type.YesterdayGloryHall:
                AddProgress(0);
                break;
            case UISkipScript.Type.ArenaBattle:
                AddProgress(0);
                break;
            case UISkipScript.Type.ArenaRank:
                AddProgress(0);
                break;
            case UISkipScript.Type.Level:
                callback = delegate { AddProgress(0); };
                break;
            default:break;
		}
	}

	/// <summary>
	/// Ratio of current to condition, e.g. 3/5 = 0.6; 1 or more counts as complete. A zero
	/// condition gives infinity or NaN under float division.
	/// </summary>
	public static float GetProgress()
	{
		if(GetCurrenTask == null) return 0;
        return (float)SetUserMainTask.current / (float)GetCurrenTask.condition;
	}

    public static void NextTask(MainLineTaskBase mtb)
    {
        if (GetCurrenTask == null) return;
        mtb.GetMainLineTaskAward();
    }

    public static void GetAwardCallback(MainLineTaskBase mtb, object obj)
    {
        MainTaskRespone mtr = (MainTaskRespone)obj;
        // A nonzero result shows an error dialog and closes the popup without changing the task
        // state.
        if (mtr.result.result != 0)
        {
            CommonConfirm.ShowWindow(mtr.result.result, mtb.transform.parent.parent.gameObject);
            mtb.OverScale2();            
            return;
        }
        // Task "1" claimed outside the MainLineTask popup sends the player back to the Cover
        // scene.
        if (GetCurrenTask.id == "1" && !(mtb is MainLineTask))
        {
            SetUserMainTask = mtr.userMainTask;
            mtb.OverScale2();
            if (UISkipScript.curSceneType == UISkipScript.Type.Cover)
                return;
            UISkipScript.ChangeScene(UISkipScript.Type.Cover);
            return;
        }
        // May leave GetCurrenTask null when no next task applies.
        SetUserMainTask = mtr.userMainTask;

		if(mtb is MainLineTask)
		{
			((MainLineTask)mtb).SetButtonGoOnClick();
			if(GetCurrenTask != null) CreateAward(((MainLineTask)mtb).grid);
		}
		else
		{
			// Runs after this popup is destroyed: with no task it opens MainTaskScene, with a
			// completed one GetAwardScene, otherwise NewTaskScene unless the task is "2" or a
			// guided carLevel or useSacrifice task.
			mtb.destroyCallback += () =>{						
				if(GetCurrenTask == null)
				{
                    MainLineTaskBase.Create("MainTaskScene");
					return;
				}
				
				if(GetProgress() >= 1)
				{
                    MainLineTaskBase.Create("GetAwardScene");
					return;
				}
				if(GetCurrenTask.id == "2" || (GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.carLevel && StaticInfo.playerguideManage.isCheckGuide()) || (GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.useSacrifice && StaticInfo.playerguideManage.isCheckGuide()))
					return;
                MainLineTaskBase.Create("NewTaskScene");		
			};
			// OverScale2 clears isShow before the chained Create runs at destroy time, so the next
			// popup is not blocked.
			mtb.OverScale2();
		}
    }

	public static void GoTaskScene(MainLineTaskBase obj)
    {
        if (GetCurrenTask == null) return;

        //玩家操作靠前的引导完成后在检测是否开启引导
        obj.destroyCallback += new EventDelegate.Callback(delegate
        {
            StaticInfo.playerguideManage.CheckGuide();
        });
        // Already in the target scene: refresh in place and check guides once the popup is gone.
        if ((int)UISkipScript.curSceneType == GetCurrenTask.skipScene)
        {
            switch (GetCurrenTask.skipScene)
            {
                case (int)UISkipScript.Type.Level:
				if(UISkipScript.curSceneType == UISkipScript.Type.Level)		
					LevelConfig.IsRefreshLevel = true;
				if(GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.firstLevel && GetCurrenTask.taskSmallType=="0")
				{
					LevelDataHandler.IsAgain = true;
					LevelConfig.SetMainTaskJump(GetCurrenTask.conditionValue);
				}
                break;
            }
            obj.destroyCallback += new EventDelegate.Callback(StaticInfo.playerguideManage.CheckGuide);
            obj.OverScale2();
            return;
        }
        // Otherwise guides are checked now and the scene change waits until the popup is
        // destroyed.
        StaticInfo.playerguideManage.CheckGuide();
        obj.destroyCallback += new EventDelegate.Callback(StartSkipScene);
        obj.OverScale2();
    }


    /// <summary>
    /// One-shot hook run at the start of every StartSkipScene call.
    /// </summary>
    public static EventDelegate.Callback skipFrontCallback;
    public static void SkipFrontCallback()
    {
        CarGarageEnhance.StopN2O();
        if (skipFrontCallback != null)
        {
            skipFrontCallback.Invoke();
            skipFrontCallback = null;
        }
    }

    /// <summary>
    /// 跳转到指定界面
    /// </summary>
    public static void StartSkipScene()
    {
        if (GetCurrenTask == null)
            return;

        SkipFrontCallback();

        switch ((Eumn_MainTask_ReturnType)GetCurrenTask.skipScene)
        {
            case Eumn_MainTask_ReturnType.CommonBuyGoldMenu:
                NetWorkTool.CreateStore(StoreEnum.Gold, GameObject.Find("WindownAnchor"));
                break;
            case Eumn_MainTask_ReturnType.Level:
			{
				LevelDataHandler.Init(StaticInfo.MChapterConfig);
				if(UISkipScript.curSceneType == UISkipScript.Type.Level)		LevelConfig.IsRefreshLevel = true;
				if(GetCurrenTask.taskBigType == (int)Eumn_MainLineTaskType.firstLevel && GetCurrenTask.taskSmallType=="0")
				{
					LevelDataHandler.IsAgain = true;
					LevelConfig.SetMainTaskJump(GetCurrenTask.conditionValue);
				}
                UISkipScript.ChangeScene((UISkipScript.Type)GetCurrenTask.skipScene);
			}
                break;
            default:
                // In the garage, the enhance and N2O targets open panels in place of a scene
                // change; the garage component must be present.
                if (UISkipScript.curSceneType == UISkipScript.Type.Garage)
                {
                    CarGarageEnhance mScene = UnityEngine.Object.FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
                    StaticInfo.playerguideManage.CheckGuide();
                    if (GetCurrenTask.skipScene == (int)UISkipScript.Type.EnhanceCar)
                    {
                        mScene.onEnhanceButtonTouched();
                        return;
                    }
                    else if (GetCurrenTask.skipScene == (int)UISkipScript.Type.EnhanceN2O)
                    {
                        mScene.onN2OButtonTouched();
                        return;
                    }
                }
                UISkipScript.ChangeScene((UISkipScript.Type)GetCurrenTask.skipScene);
                break;
        }
    }

    public static void CreateAward(UIGrid grid, EventDelegate.Callback callback = null)
    {
        MonoContext.sharedMonoContext.StartCoroutine(AddAward(grid, callback));
    }
    /// <summary>
    /// Counters shared by the load callbacks below to detect when the last reward item has loaded.
    /// </summary>
    static int award_index = 0;
    static int award_count = 0;
    public static IEnumerator AddAward(UIGrid grid, EventDelegate.Callback callback = null)
    {
        // Waits two frames after clearing old children before loading new items.
        NetWorkTool.DestoryChild(grid.transform);
        yield return 1;
        yield return 1;

        award_count = GetCurrenTask.rewardType.Count;
        award_index = 0;
        for (int i = 0; i < GetCurrenTask.rewardType.Count; i++)
        {
            NetWorkTool.LoadPrefab<TaskRewardItem>("TaskReward", grid.transform,
            delegate(TaskRewardItem tri, object[] array)
            {
                award_index++;
                NGUITools.SetLayer(tri.gameObject, grid.gameObject.layer);
                // The index comes through LoadPrefab's extra argument, so each item gets its own
                // reward whatever the load order.
                int t = (int)array[0];
                tri.Init(GetCurrenTask.rewardType[t]);
                // The grid is laid out and callback runs once, after the last item loads.
                if (award_index == award_count)
                {
                    grid.Reposition();
                    if (callback != null)
                        callback();
                }
            }, i);
        }
    }
}
