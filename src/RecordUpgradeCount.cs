/*
 * Batches repeated upgrade presses. Each Upgrade call adds one to count and restarts a 0.4 second
 * window, and ComeCallback hands the total to the caller's delegate once and resets. That happens
 * when the window runs out in Update, when the upgrade kind changes, or when the press matches the
 * current main-line task. CheckMainTask reads MainLineTaskStatic to decide that match. The static
 * helpers build CSocketMsg packets from a command and a JSON body and pass them to
 * CallBackGrobal.Process.
 */
using UnityEngine;
using LitJson;
public class RecordUpgradeCount : MonoBehaviour 
{
	public delegate void IntDelegate(int delta);
	public const float intervalTime=0.4f;//间隔时间

	public bool isSend=false;//发送请求
	public IntDelegate comeCallback;//请求来回调
	public float currentTime=0.0f;//当前间隔时间
	public int count;//当前记录次数
	public UpgradeType upgradType;//当前记录提升种类
	public string upgradId;//要升的武器的id
	public EventDelegate.Callback networkCallback;
	
	/// <summary>
	/// 提升的时候调用此方法
	/// </summary>
	/// <param name='comeCallback'>
	/// Come callback.
	/// </param>
	public void Upgrade(IntDelegate comeCallback,UpgradeType ruc,params int[] array)
	{
		// A different kind while presses are pending flushes the pending batch and drops this
		// press; e.g. two CarHP presses and then a Weapon press deliver count 2, and the Weapon
		// press is not counted.
		if (count!=0&&ruc!=UpgradeType.None&&upgradType!=ruc) 
		{
			ComeCallback();
			return;
		}
		// Each press restarts the window, so a batch ends only after 0.4 seconds without a press.
		Init ();
		count++;
		upgradType=ruc;
		this.comeCallback=comeCallback;	
	
		// A press that matches the main-line task flushes the batch at once.
		if(IsMainTask(ruc,array))
		{
			ComeCallback();
		}
	}
	
	/// <summary>
	/// 检查是否是拉主线任务，是的话提交，不是的话记录调用回调
	/// </summary>
	public bool IsMainTask(UpgradeType ruc,int[] level)
	{		
		int value=CheckMainTask(ruc,level);
		if (value == -1) 
		{
			return false; 
		}
		else
		{
			return true;
		}
	}
	
	/// <summary>
	/// 检查拉不拉主线
	/// </summary>
	/// <returns>a值，-1是不用提交，非负的提交</returns>
	/// <param name='ruc'></param>
	/// <param name='level'></param>
	public int CheckMainTask(UpgradeType ruc,int[] level)
	{		
		// Big type 2 matches car upgrades: small type "4" matches any kind and "0" to "3" one stat
		// each. Big type 3 matches weapon upgrades: any for "-1", or for "0" when level[1] as text
		// equals conditionValue. A match returns level[0], so level needs one entry, or two in
		// that weapon case.
		if(MainLineTaskStatic.GetCurrenTask.taskBigType==2)
		{			
			if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="4")
			{
				return level[0];
			}					
			else if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="0"&&ruc==UpgradeType.CarMaxSpeed)
			{
				return level[0];
			}
			else if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="1"&&ruc==UpgradeType.CarAddSpeed)
			{
				return level[0];
			}
			else if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="2"&&ruc==UpgradeType.CarDefence)
			{
				return level[0];
			}
			else if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="3"&&ruc==UpgradeType.CarHP)
			{
				return level[0];
			}
		}
		else if(MainLineTaskStatic.GetCurrenTask.taskBigType==3&&ruc==UpgradeType.Weapon)
		{
			if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="-1")
			{
				return level[0];
			}
			else if(MainLineTaskStatic.GetCurrenTask.taskSmallType=="0"
			        &&level[1].ToString()==
			        MainLineTaskStatic.GetCurrenTask.conditionValue)
			{
				return level[0];
			}	
		}	
		return -1;
	}
	
	/// <summary>
	/// 创建拉主线提交Json数据
	/// </summary>
	/// <returns>提交的消息</returns>
	public static CSocketMsg CreateMainLine(int vlaue)
    {
		UserMainTask uum=new UserMainTask();
        uum.current = vlaue;
		// Copies the identity fields of the stored user task and replaces only current.
		uum.sysid=MainLineTaskStatic.SetUserMainTask.sysid;
		uum.id=MainLineTaskStatic.SetUserMainTask.id;
		uum.isDraw=MainLineTaskStatic.SetUserMainTask.isDraw;
		uum.randid=MainLineTaskStatic.SetUserMainTask.randid;
        CSocketMsg msg = new CSocketMsg();
        msg.Header = new CMsgHeader();
        msg.Header.Cmd = CMD.CMD_PUSHMAINTASK;
        msg.JsonText = JsonMapper.ToJson(uum);
		return msg;
		
    }

	/// <summary>
	/// Init this instance.初始化
	/// </summary>
	public void Init()
	{
		currentTime=intervalTime;
		isSend=true;
	}

	/// <summary>
	/// Comes the callback.
	/// </summary>
	public void ComeCallback()
	{
		Debug.LogError("回调："+count);

		// With no delegate pending, only the counters reset.
		if(comeCallback!=null)
		{
			Debug.LogError("回调aaaa:"+count);
			NetworkMono.StartWait();
			comeCallback(count);
			// Cleared after the call so a later flush cannot deliver the same batch twice.
			comeCallback=null;
		}
		isSend=false;
		count=0;

	}

    public void NetworkCallback()
    {
        if (networkCallback != null)
        {
            // One-shot, like comeCallback.
            networkCallback();
            networkCallback = null;
        }
    }
	/// <summary>
	/// Update this instance.通过屏幕刷新时间来记录，以间隔的时间记录消息毕竟消息回调，记次，数据并发送
	/// </summary>
	public void Update()
	{
		if (isSend) 
		{
			// Counts down only while a batch is pending; reaching zero flushes it.
			currentTime-=Time.deltaTime;
			if (currentTime<=0)
			{
				ComeCallback();
			}
		}
	}
	
	
	public static void GoldCallBackGrobal(int value)
	{
        CallBackGrobal.Process(CreateCSocketMsg(1004, CreateGoldUPP(value)));
	}
	
	/// <summary>
	/// Materials the call back grobal.
	/// </summary>
	/// <param name="value">Value.</param>
 	///  <param name="field">Field.</param>
	public static void MaterialCallBackGrobal(int value,string field)
	{
		CallBackGrobal.Process(CreateCSocketMsg(1004, CreateMaterialUPP(value,field)));

	}
	/// <summary>
	/// Creates the      material UPP.
	/// </summary>
	/// <returns>The material UPP.</returns>
	/// <param name="vlaue">Vlaue.</param>
 	///  <param name="field">Field.</param>
	public static UserPropertyPushMessage CreateMaterialUPP(int vlaue,string field)
    {
		UserPropertyPushMessage upp=new UserPropertyPushMessage();
        upp.field = field;
        upp.value = vlaue;
        return upp;
    }

    public static UserPropertyPushMessage CreateGoldUPP(int value)
    {
        UserPropertyPushMessage upp = new UserPropertyPushMessage();
        upp.field = "gold";
        // Sends the new gold total, current gold plus value, not the change alone.
        upp.value = StaticInfo.Setting.pn.gold + value;
        return upp;
    }

    public static CSocketMsg CreateCSocketMsg(short cmd, object obj)
    {
        CSocketMsg msg = new CSocketMsg();
        msg.Header = new CMsgHeader();
        msg.Header.Cmd = cmd;
        msg.JsonText = JsonMapper.ToJson(obj);
        return msg;
    }

}
