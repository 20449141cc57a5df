/*
 * Builds and runs the in-game resource update as one serial task on a MultiThreadRunner: a log
 * read, then each registered flow's OnFlow. Five flows report completion through stepFinish. Once
 * all five have done so, a version announced by the version check is saved to PlayerPrefs. Overall
 * progress combines the count of finished steps with the download's own percentage.
 */
using UnityEngine;
using System.Collections.Generic;
using Svelto.Tasks;

public class UpdateResInGameCtrl : IBarValue
{
	SerialTaskCollection flowTask = new SerialTaskCollection();
	Dictionary<string, IFlow> flows = new Dictionary<string, IFlow>();
	CheckFileFullFlow checkFileFullFlow;
	IBarValue lastStepFlow;

	bool newVersionFlag;
	int newVersionNumber;

	int finishedFlowCount;
	/// <summary>
	/// Matches the five flows given stepFinish; the download flow is not counted.
	/// </summary>
	int flowCount = 5;

	public CheckFileFullFlow CheckFull
	{
		get { return checkFileFullFlow;}
	}

	IBarValue downloadProgress;

	public UpdateResInGameCtrl ()
	{
		// Flows must exist before initFlowTask builds the task list from them.
		initFlows ();
		initFlowTask ();
	}

	public void StartFlow ()
	{
		MultiThreadRunner runner = new MultiThreadRunner ();
		runner.StartCoroutine (flowTask);
	}

	void initFlows ()
	{
		var pathFetch = new PathFetch ();
		checkFileFullFlow = new CheckFileFullFlow (pathFetch);

		DebugWrapper.Log ("Current version is " + PlayerPrefs.GetInt ("DynamicVersion", 0));

		AFlower versionFetch = new GetUpdateListFlow (1, PlayerPrefs.GetInt ("DynamicVersion", 0), versionUpdate);
		versionFetch.OnComplete = stepFinish;
		AddFlow ("CheckVersion", versionFetch);

		var download = new DownloadUpdateFlow (pathFetch);
		downloadProgress = download;
		AddFlow ("Download", download);
		AFlower unzip = new UnzipFlow (checkFileFullFlow, pathFetch);
		unzip.OnComplete = stepFinish;
		AddFlow ("UnZip", unzip);
		AFlower clearup = new ClearupFileFlow (pathFetch);
		clearup.OnComplete = stepFinish;
		AddFlow ("clearup", clearup);

		AFlower updateVar = new UpdateVersionConfigFlow ();//更新游戏版本检查数据
		updateVar.OnComplete = stepFinish;
		AddFlow ("UpdateVersionConfig", updateVar);

		checkFileFullFlow.OnComplete = stepFinish;
		AddFlow ("checkFileFull", checkFileFullFlow);
	}

	void versionUpdate (int newVersion)
	{
		DebugWrapper.Log ("New version " + newVersion);
		newVersionNumber = newVersion;
		newVersionFlag = true;
	}

	private void initFlowTask ()
	{
		flowTask.Add (checkFileFullFlow.ReadLog ());
		foreach (var p in flows.Values) {
			flowTask.Add (p.OnFlow ());
		}
	}

	public void AddFlow (string flowName, AFlower flow)
	{
		// A duplicate name is warned about and dropped, so that flow never gets into the task.
		if (flows.ContainsKey (flowName)) {
			Debug.LogWarning ("<<UpdateFlowCtrl , AddFlow>> have same flow !");
			return;
		}

		flows.Add (flowName, flow);
	}

	void stepFinish ()
	{
		finishedFlowCount ++;
		DynamicVersion ();
	}

	public void DynamicVersion ()
	{
		// The version is saved only after a new version was reported and every counted step has
		// finished.
		if (newVersionFlag && finishedFlowCount >= flowCount) {
			PlayerPrefs.SetInt ("DynamicVersion", newVersionNumber);
			newVersionFlag = false;
		}
	}

	#region 与UI交互
	public IBarValue DownloadProgress
	{
		get { return downloadProgress; }
	}
	#endregion

	#region IBarValue的实现
	/// <summary>
	/// For example, 3 finished steps and a half-done download give 3.5 of 6, about 0.58.
	/// </summary>
	public float current()
	{
		return finishedFlowCount + downloadProgress.percentage ();
	}

	public float max()
	{
		return flowCount + 1;
	}

	public float percentage()
	{
		return Mathf.Approximately(max(), 0) ? 0 : current() / max();
	}
	#endregion
}
