/*
 * Builds the update sequence and runs it as one serial task: the integrity log is read first, then
 * each registered flow's OnFlow coroutine runs after the previous one ends. The version check
 * reports a new version through versionUpdate. stepFinish counts completions, so that version is
 * saved to PlayerPrefs only after flowCount steps have finished. The class also reports overall
 * progress as finished steps plus the download flow's fraction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;
using Svelto.Tasks;
using LitJson;
using System.IO ;

public class UpdateFlowCtrl : IBarValue
{
	IBarValue downloadProgress ;

	bool newVersionFlag = false ;
	int newVersionNumber ;

	int finishedFlowCount = 0 ;

	SerialTaskCollection flowTask = new SerialTaskCollection() ;

	Dictionary<string,IFlow> flows = new Dictionary<string, IFlow>() ;

	Dictionary<string,FlowLogBean> flowLogs = new Dictionary<string, FlowLogBean>() ;

	//文件完整性检测相关
	CheckFileFullFlow checkFileFullFlow = new CheckFileFullFlow();

	int flowCount = 5 ;

	public UpdateFlowCtrl()
	{
		// initFlows must run first, because initFlowTask builds its task list from the flows
		// dictionary; calling OnFlow only creates the coroutine, which runs once StartFlow hands
		// flowTask to the runner.
		initFlows();
		initFlowTask() ;
	}
	
	public void StartFlow()
	{
		TaskRunner.Instance.Run( flowTask ) ;
	}
	
	void initFlows()
	{	
		checkFileFullFlow.OnComplete = stepFinish;
		AddFlow("checkFileFull" , checkFileFullFlow );		//文件完整性检测

		GetUpdateListFlow crefv = new GetUpdateListFlow(
			1, PlayerPrefs.GetInt("DynamicVersion", 1), versionUpdate);
		crefv.OnComplete = stepFinish;
		AddFlow("CheckVersion" , crefv );			//更新URL联网得到包含需要更新资源的URL地址
		
		// This is the one flow not given stepFinish here, which leaves five counted steps to match
		// flowCount; it reports progress through downloadProgress instead.
		DownloadUpdateFlow af_autoDownload = new DownloadUpdateFlow() ;
		
		downloadProgress = af_autoDownload ;
		
		AddFlow("Download" ,af_autoDownload );	//自动下载

		AFlower af_unzip = new UnzipFlow(checkFileFullFlow ) ;
		af_unzip.OnComplete = stepFinish;
		AddFlow("UnZip" ,af_unzip );					//解压缩文件

		AFlower af_clearup = new ClearupFileFlow() ;
		af_clearup.OnComplete = stepFinish;
		AddFlow("clearup", af_clearup );				//清理冗余文件

		AFlower af_versionConfig = new UpdateVersionConfigFlow();
		af_versionConfig.OnComplete = stepFinish;
		AddFlow("UpdateVersionConfig", af_versionConfig);
	}

	void versionUpdate( int newVersion )
	{
		DebugWrapper.Log("New version " + newVersion);
		newVersionNumber = newVersion;
		newVersionFlag = true;
	}

	void initFlowTask()
	{
		flowTask.Add(checkFileFullFlow.ReadLog());

		foreach( IFlow flow in flows.Values )
		{
			flowTask.Add( flow.OnFlow() ) ;
		}
	}
	
	void Update()
	{
		
	}
	
	public void AddFlow( string flowName , AFlower flow )
	{
		// A duplicate name is logged and ignored, and the first flow is kept.
		if( flows.ContainsKey( flowName ) )
		{
			Debug.LogWarning( "<<UpdateFlowCtrl , AddFlow>> have same flow !" ) ;
			return ;
		}
		
		flows.Add(flowName,flow) ;
	}

	#region 流程操作，Log 管理
	[System.Obsolete("Dont user the current version")]
	IEnumerator ReadFlowLog()
	{
		WWW  www = new WWW(ABResPath.getReadFilePath(Application.platform) + "flowlog.txt");
		
		yield return www;
		
		if (www.error != null) 
		{
			Debug.LogError( www.error );
			yield break;
		}
		
		string txt = www.text;
		
		FlowLogBean[] tempFLB = JsonMapper.ToObject<FlowLogBean[]>( txt ) ;
		
		foreach (FlowLogBean flb in tempFLB)
		{
			// Dictionary.Add throws if the file repeats a Name.
			flowLogs.Add( flb.Name , flb );
			
			if (flows.ContainsKey(flb.Name))
			{
				flows[flb.Name].SetFlowState( flb ) ;
			}
		}
	}

	[System.Obsolete("Dont user the current version")]
	void SaveFlowLog()
	{

		string filepath = ABResPath.getWriteLocalPath(Application.platform);
		
		if( !Directory.Exists( filepath ) )
		{
			Directory.CreateDirectory( filepath ) ;
		}
		
		using (FileStream fs = new FileStream(filepath + "flowlog.txt", FileMode.Create))
		{
			FlowLogBean[] tempFLB = new FlowLogBean[flowLogs.Count];
			flowLogs.Values.CopyTo(tempFLB, 0);
			
			string str = JsonMapper.ToJson(tempFLB);
			
			byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
			
			fs.Write( bytes , 0 , bytes.Length ) ;
			fs.Close();
		}
	}

	void stepFinish()
	{
		++finishedFlowCount;
		// Requires both a reported version and all counted steps; for example, after five calls
		// with newVersionFlag set, the new number is stored once and the flag is cleared.
		if (newVersionFlag && finishedFlowCount >= flowCount)
		{
			PlayerPrefs.SetInt("DynamicVersion", newVersionNumber);
			newVersionFlag = false;
		}
	}
	#endregion

	public CheckFileFullFlow CheckFull {
		get {
			return this.checkFileFullFlow;
		}
	}

	public float current ()
	{
		// Example: three finished steps and a download at 0.5 give 3.5, out of max() = 6.
		return finishedFlowCount + downloadProgress.percentage() ;
	}

	public float max()
	{
		return flowCount + 1 ;
	}

	public float percentage()
	{
		return Mathf.Approximately( max() , 0 ) ? 0f : current () / max () ;
	}
}
