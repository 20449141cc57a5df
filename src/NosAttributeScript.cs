/*
 * Runs one attribute row of the nitrogen upgrade screen, with TypeName choosing speed, restore,
 * consume or capacity. On Start it requests the upgrade tables from the server and draws level,
 * bar and value from StaticInfo.CurrentCarN2O. Clicking add previews the next level and its cost.
 * Confirming sends a gold upgrade, while speed levels flagged upgradeable offer a diamond unlock
 * instead. CallBack either stores the tables in static fields shared by all rows, or on success
 * replaces CurrentCarN2O with the server copy, feeds the cost to the top bar and redraws. Failed
 * requests hand the retry method to NetworkMonoTip.
 */
using UnityEngine;

/// <summary>
/// Nos attribute script.
/// </summary>
public class NosAttributeScript : MonoBehaviour {
	public GameObject nosLevel;
	public GameObject nosContent;
	public GameObject tipSpeedContent;
	public GameObject nosProgressBar;
	public GameObject upProgressBar;
	public GameObject nosAddButton;
	public GameObject nosConfirmButton;
	
	//高级氮气
	public GameObject upNosContent;
	public GameObject upNosDiamond;
	
	public UILabel displayExpendGold;
	
	/// <summary>
	/// Gold cost of the pending upgrade as set by AddBtnClick. CallBack reads it again to animate
	/// the top bar after a success.
	/// </summary>
	public int ExpendGold;
	
	/// <summary>
	/// Diamond cost, written only in the speed branch of AddBtnClick and read by UpNosLevel and
	/// CallBack.
	/// </summary>
	public int ExpendDiamond;
	
	/// <summary>
	/// Static, so one reply configures the restore, consume and capacity rows together. Each later
	/// reply overwrites it.
	/// </summary>
	public static NET_N2OINIT initN2OData;
	
	/// <summary>
	/// Static speed table indexed by completed speed upgrade count. Entry index+1 describes the
	/// next level.
	/// </summary>
	public static NET_N2OSPEEDVALUE n2oSpeed;
	
	public GameObject PlayerEffs;
	
	public GameObject MaxInfo;
	
	public GameObject nosUpLevel;
	
	public GameObject OneNosLevel;
	
	public GameObject TwoNosLevel;
	
	public GameObject ThreeNosLevel;
	
	/**
	 * 类型
	 */
	public N2oProperty TypeName;
	
	private NitrogenScript Nos;
	
	void Start () {
		Nos = FindObjectOfType(typeof(NitrogenScript)) as NitrogenScript;
		InitialNosMethod();
	}
	
	/**
	 * 初始化
	 * */
	public void InitialNosMethod()
	{
		GetNosValue();
		DisplayNosData(StaticInfo.CurrentCarN2O);
		
		// A full bar means the attribute is at its limit, so both buttons are hidden and the max
		// notice is shown.
		if(nosProgressBar.GetComponent<UISlider>().value == 1)
		{
			nosAddButton.SetActive(false);
			nosConfirmButton.SetActive(false);
			MaxInfo.SetActive(true);
		}
	}
	
	/// <summary>
	/// Only the speed row needs the speed table. The other three rows request the shared init data
	/// that holds base cost, per-level increments and maxLevel.
	/// </summary>
	public void GetNosValue()
	{
		//显示当前值
		if(TypeName == N2oProperty.SPEED)
		{
			TheNet.CreateTheNet(CallBack).N2OSpeedValue();
		}else{
			TheNet.CreateTheNet(CallBack).N2Oinit();
		}
	}
	
	/**
	 * 计算升级所需费用
	 * */
	public int CalcExpendGold(int currentLevel)
	{
		// Linear cost: with initGold 100, incGold 50 and currentLevel 3 the result is 100 + 50*3 =
		// 250.
		return initN2OData.initGold+initN2OData.incGold*currentLevel;
	}
	
	/**
	 * 点增加按钮事件
	 */
	public void AddBtnClick () {
		// Nothing can be previewed until the car's nitrogen data is loaded.
		if(StaticInfo.CurrentCarN2O == null)
		{
			return;
		}
		
		//初始化其他三个氮气的显示
		Nos.RestLabelState();
		
		//当前的进度条
		upProgressBar.SetActive(true);
		
		// A speed level flagged upgradeable at the current index needs the diamond unlock instead
		// of a gold confirm. Other attributes always go straight to confirm.
		if(TypeName == N2oProperty.SPEED)
		{
			//已升级到最大次数则不允许升级
			if(StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes == n2oSpeed.list.Length)
			{
				// Guards the list[current] lookup below, which would be out of range once the
				// count reaches the table length.
				return;
			}
			
			//是否可升级
			if(n2oSpeed.list[StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes].upgradeable == 1)
			{
				UpNosBtnShow();
			}else{
				nosAddButton.SetActive(false);
				nosConfirmButton.SetActive(true);
			}
		}else{
			nosAddButton.SetActive(false);
			nosConfirmButton.SetActive(true);
		}
		
		//升级前的属性值
		float lastValue = 0;
		//升级后的属性值
		float nextValue = 0;
		
		switch (TypeName)
		{
			case N2oProperty.SPEED:
			{
				int index = StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes;
				// Stops at the car's own speed limit before entry index+1 is read.
				if( index == StaticInfo.CurrentCarN2O.limitStrengthenSpeed )
				{
					//最后等级
					return;
				}
				// Gold and diamond costs both come from the next level's entry.
				N2OSpeedValue speedData = n2oSpeed.list[index+1];
				//花费的钻石
				ExpendDiamond = speedData.diamond;
				//花费的金币
				ExpendGold = speedData.gold;
				lastValue = StaticInfo.CurrentCarN2O.n2o_speed;
				nextValue = n2oSpeed.list[index+1].incSpeed;
				nosContent.GetComponent<UILabel>().text = lastValue+"%→ [cc6633]"+nextValue+"%";
				// The preview bar shows the level after upgrading: 2 completed upgrades in a
				// 10-entry table gives (2+1)/10 = 0.3.
				upProgressBar.GetComponent<UISlider>().value = (float)(StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes+1)/n2oSpeed.list.Length;
				
				break;
			}
			case N2oProperty.RESTORE:
			{
				ExpendGold=CalcExpendGold(StaticInfo.CurrentCarN2O.currentRestoreRatiotime);
				lastValue = StaticInfo.CurrentCarN2O.n2o_restoreRate;
				nextValue = lastValue+initN2OData.incRestore;
				nosContent.GetComponent<UILabel>().text = lastValue+"%/s→ [cc6633]"+nextValue+"%/s";
				// Non-speed preview bars divide by the shared maxLevel rather than by the car's
				// own limit.
				upProgressBar.GetComponent<UISlider>().value = (float)(StaticInfo.CurrentCarN2O.currentRestoreRatiotime+1)/initN2OData.maxLevel;
				break;
			}
			case N2oProperty.CONSUME:
			{
				ExpendGold=CalcExpendGold(StaticInfo.CurrentCarN2O.currentConsumeRationTime);
				lastValue = StaticInfo.CurrentCarN2O.n2o_consume;
				// Consumption falls with each level, so its step is subtracted. For example, 5
				// with decConsume 0.5 previews 4.5.
				nextValue = lastValue-initN2OData.decConsume;
				nosContent.GetComponent<UILabel>().text = lastValue+"/s→ [cc6633]"+nextValue+"/s";
				upProgressBar.GetComponent<UISlider>().value = (float)(StaticInfo.CurrentCarN2O.currentConsumeRationTime+1)/initN2OData.maxLevel;
				break;	
			}
			case N2oProperty.CAPACITY:
			{
				ExpendGold=CalcExpendGold(StaticInfo.CurrentCarN2O.currentEnlargeTimes);
				lastValue = StaticInfo.CurrentCarN2O.n2o_capacity;
				nextValue = lastValue+initN2OData.incCapacity;
				nosContent.GetComponent<UILabel>().text = lastValue+"→ [cc6633]"+nextValue;
				upProgressBar.GetComponent<UISlider>().value = (float)(StaticInfo.CurrentCarN2O.currentEnlargeTimes+1)/initN2OData.maxLevel;
				break;	
			}
		}		
		
		displayExpendGold.text = ExpendGold.ToString();
	}
	
	/**
	 * 升级氮气
	 * */
	void StrengThenN2O()
	{
		// The gold check is local only. The server still decides, and a non-zero result in
		// CallBack brings up the shortage dialog again.
		if(StaticInfo.Setting.pn.gold >= ExpendGold)
		{
			//自带动画
			NetworkMono.StartWait();
			
			//发出升级请求
			string type=getN2OEnumType(TypeName);
			TheNet.CreateTheNet(CallBack).StrengThenN2O(StaticInfo.Setting.pn.uid,StaticInfo.CurrentCarN2O.N2OID,type);
			return;
		}
		
		// Not enough gold: a two-button dialog is placed under the nitrogen panel. The first
		// handler only closes it, and the second closes it and opens the store.
		StaticInfo.UIMusicSource.PlayEffect(57);
		UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0,
			GameObject.Find("UICamera/NitrogenPanel")
		);
		   
		dialog.Init("金币不够哦！","取消","充值",new UIEventListener.VoidDelegate[]{dialog.Close,delegate(GameObject b){
				dialog.Close(b);
				ShowRecharge(b);
		}});
		// Raised by 30 depth steps so the dialog draws above the panel.
		dialog.gameObject.GetComponent<UIPanel>().depth += 30;
	}
	
	public void UpNosLevel()
	{
		// Diamond unlock for the speed attribute, priced by the ExpendDiamond set in the last
		// speed preview.
		if(StaticInfo.Setting.pn.diamond >= ExpendDiamond)
		{
			//自带动画
			NetworkMono.StartWait();
			
			//发出升级请求
			TheNet.CreateTheNet(CallBack).UpN2O(StaticInfo.Setting.pn.uid,StaticInfo.CurrentCarN2O.N2OID);
			return;
		}
		
		StaticInfo.UIMusicSource.PlayEffect(57);
		UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0,
			GameObject.Find("UICamera/NitrogenPanel")
		);
		   
		dialog.Init("钻石不够哦！","取消","充值",new UIEventListener.VoidDelegate[]{dialog.Close,delegate(GameObject b){
				dialog.Close(b);
				ShowRecharge(b);
		}});
		dialog.gameObject.GetComponent<UIPanel>().depth += 30;
	}
	
	/// <summary>
	/// 播放升级动画
	/// </summary>
	public void PlayEffAnimation(GameObject obj){
		// An inactive effect is simply activated. An active one has each child particle system
		// restarted, since SetActive(true) on an already active object does nothing.
		if(!obj.activeInHierarchy){
			obj.SetActive(true);
		}else{
			ParticleSystem[] clips = obj.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem clip in clips){
				clip.Play(true);
			}
		}
	}
	
	/// <summary>
	/// 网络返回方法
	/// </summary>
	public void CallBack(short cmd, NetState net, object data)
	{
		// The wait indicator started before each request is closed first, whatever the outcome.
		NetworkMono.CloseWait();
		if(net == NetState.ConnectionSuccess)
        {
			if(cmd == CMD.CMD_STRENGTHEN_N2O)	
			{
				//强化氮气加速值返回
				NET_STRENGTHEN_N2O NetData = (NET_STRENGTHEN_N2O)data;
				// Success replaces the shared nitrogen data with the server's copy, so every row
				// that redraws afterwards sees the new level.
				if(NetData.result.result == 0)
				{
					//保存修改货币数据
					StaticInfo.CurrentCarN2O = NetData.n2o;
					
					//设置顶栏货币数量
					if(ExpendDiamond > 0){
						TopMessageControl.ischangeData_diamond = true;
						TopMessageControl.diamond_num = ExpendDiamond;
						TopMessageControl.diamond_change = 0;
						TopMessageControl.diamond_variable = ExpendDiamond;
					}
					
					if(ExpendGold > 0){
						TopMessageControl.ischangeData_gold = true;
						TopMessageControl.gold_num = ExpendGold;
						TopMessageControl.gold_change = 0;
						TopMessageControl.gold_variable = ExpendGold;
					}
					
					//播放动画
					PlayEffAnimation(PlayerEffs);
					//刷新数据显示
					IntensifySyncData();
				}else{
					StaticInfo.UIMusicSource.PlayEffect(57);
					UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0,
						GameObject.Find("UICamera/NitrogenPanel")
					);
					   
					// On a rejected upgrade the row returns to the add button, and the redraw
					// below uses the unchanged data.
					dialog.Init("金币不够哦！","取消","充值",new UIEventListener.VoidDelegate[]{dialog.Close,delegate(GameObject b){
							dialog.Close(b);
							ShowRecharge(b);
					}});
					dialog.gameObject.GetComponent<UIPanel>().depth += 30;
					
					//重新显示升级按钮
					nosAddButton.SetActive(true);
					nosConfirmButton.SetActive(false);
					//恢复数据
					IntensifySyncData();
				}
			}else if(cmd == CMD.CMD_UP_N2O)
			{
				// Same flow as the gold upgrade, but after success the level badges are refreshed
				// as well.
				NET_UP_N2O NetData = (NET_UP_N2O)data;
				if(NetData.result.result == 0)
				{
					//保存修改货币数据
					StaticInfo.CurrentCarN2O = NetData.n2o;
					
					//设置顶栏货币数量
					if(ExpendDiamond > 0){
						TopMessageControl.ischangeData_diamond = true;
						TopMessageControl.diamond_num = ExpendDiamond;
						TopMessageControl.diamond_change = 0;
						TopMessageControl.diamond_variable = ExpendDiamond;
					}
					
					if(ExpendGold > 0){
						TopMessageControl.ischangeData_gold = true;
						TopMessageControl.gold_num = ExpendGold;
						TopMessageControl.gold_change = 0;
						TopMessageControl.gold_variable = ExpendGold;
					}
					
					
					//刷新数据显示
					IntensifySyncData();
					
					//检查氮气等级
					CheckNosLevel();
				}else{
					StaticInfo.UIMusicSource.PlayEffect(57);
					UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0,
						GameObject.Find("UICamera/NitrogenPanel")
					);
					   
					dialog.Init("钻石不够哦！","取消","充值",new UIEventListener.VoidDelegate[]{dialog.Close,delegate(GameObject b){
							dialog.Close(b);
							ShowRecharge(b);
					}});
					dialog.gameObject.GetComponent<UIPanel>().depth += 30;
					
					//重新显示升级按钮
					nosAddButton.SetActive(true);
					// Hides the unlock button so the row shows add again.
					nosUpLevel.SetActive(false);
					//恢复数据
					IntensifySyncData();
				}
			}else if(cmd == CMD.CMD_N2OINIT)
			{
				// Only stored here; rows read it on their next add click.
				initN2OData = (NET_N2OINIT)data;
			}else if(cmd == CMD.CMD_N2OSPEEDVALUE)
			{
				//强化氮气加速初始值
				n2oSpeed = (NET_N2OSPEEDVALUE)data;
				// The arrival of the speed table is also when the level badges are first drawn.
				CheckNosLevel();
			}
        }else{
			if(cmd == CMD.CMD_STRENGTHEN_N2O)	
			{
				// Each failure passes the method that sent the request, so the tip frame can
				// repeat it.
				NetworkMonoTip.ShowFrame(net,StrengThenN2O);
			}else if(cmd == CMD.CMD_UP_N2O)
			{
				NetworkMonoTip.ShowFrame(net,UpNosLevel);
			}else if(cmd == CMD.CMD_N2OINIT){
				NetworkMonoTip.ShowFrame(net,GetNosValue);
			}else if(cmd == CMD.CMD_N2OSPEEDVALUE){
				NetworkMonoTip.ShowFrame(net,GetNosValue);
			}
        }
	}
	/**
	 *显示充值界面 
	 **/
	public void ShowRecharge(GameObject btn)
	{
		  // The store opens on the gold tab. Its window is created once and kept on
		  // TopMessageControl. Later calls reactivate it and switch it to the selected tab, and
		  // both paths then open it as a sub window.
		  StaticInfo.UIMusicSource.PlayEffect(49);
		  StoreScript.CurrentSelected = StoreEnum.Gold;
		  TopMessageControl Control = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
		  if(Control.StoreWindown == null)
		  {
				Control.StoreWindown = Control.commonController.CreateObj(GameObject.Find("WindownAnchor"),"UI/Store/Store");
				// Closing the store goes through the window controller as a named store window.
				Control.StoreWindown.GetComponentInChildren<StoreScript>().storeDelegate = delegate 
				{
						Control.windowncontrol.closeWindown("store", TopMessageControl.camera);	
				};
		  }else
		  {
				Control.StoreWindown.SetActive(true);
				Control.StoreWindown.GetComponentInChildren<StoreScript>().ChangedBox(StoreScript.CurrentSelected);
				
		  }
		  Control.windowncontrol.openSubWindown("store",TopMessageControl.camera);
	}
	
	/**
	 * 在内存中取得属性值来显示
	 * */
	public void DisplayNosData(UserN2O UserN2O)
	{
		string level = "Lv.";
		string nosLevelContent=null;
		float progress=0; //进度条
		string nosContentData=null;
		
		// Each case hides the buttons and shows MaxInfo when the count equals the limit, and
		// always fills the level text, bar and value. Below the limit, button visibility is left
		// unchanged.
		switch (TypeName)
		{
			case N2oProperty.SPEED:
			{
				//如果氮气加速已经达到最大值
				if(UserN2O.currentStrengthenSpeedTimes == UserN2O.limitStrengthenSpeed)
				{
					nosAddButton.SetActive(false);
					nosConfirmButton.SetActive(false);
					// Only the speed row has an unlock button to hide.
					nosUpLevel.SetActive(false);
					MaxInfo.SetActive(true);
				}
					nosLevelContent = level+UserN2O.currentStrengthenSpeedTimes;
					// Progress is current/limit: 3 of 10 upgrades gives 0.3, and reaching the
					// limit gives 1, which InitialNosMethod and IntensifySyncData test for.
					progress = 1.0f*1/UserN2O.limitStrengthenSpeed*UserN2O.currentStrengthenSpeedTimes;
					nosContentData=UserN2O.n2o_speed+"%";
				break;
			}
			case N2oProperty.CONSUME:
			{
				//如果已经达到最大值
				if(UserN2O.currentConsumeRationTime == UserN2O.limitConsumeRatio)
				{
					nosAddButton.SetActive(false);
					nosConfirmButton.SetActive(false);
					MaxInfo.SetActive(true);
				}
					nosLevelContent = level+UserN2O.currentConsumeRationTime;
					progress = 1.0f*1/UserN2O.limitConsumeRatio*UserN2O.currentConsumeRationTime;
					nosContentData=UserN2O.n2o_consume+"/s";
				break;	
			}
			case N2oProperty.RESTORE:
			{
				//如果已经达到最大值
				if(UserN2O.currentRestoreRatiotime == UserN2O.limitRestoreRatio)
				{
					nosAddButton.SetActive(false);
					nosConfirmButton.SetActive(false);
					MaxInfo.SetActive(true);
				}
					nosLevelContent = level+UserN2O.currentRestoreRatiotime;
					progress = 1.0f*1/UserN2O.limitRestoreRatio*UserN2O.currentRestoreRatiotime;
					nosContentData=UserN2O.n2o_restoreRate+"%/s";
				break;	
			}
			case N2oProperty.CAPACITY:
			{
				//如果已经达到最大值
				if(UserN2O.currentEnlargeTimes == UserN2O.limitEnlarge)
				{
					nosAddButton.SetActive(false);
					nosConfirmButton.SetActive(false);
					MaxInfo.SetActive(true);
				}
					nosLevelContent = level+UserN2O.currentEnlargeTimes;
					progress = 1.0f*1/UserN2O.limitEnlarge*UserN2O.currentEnlargeTimes;
					// Capacity is shown without a unit suffix.
					nosContentData=UserN2O.n2o_capacity+"";
				break;	
			}
		}
		
		//赋值到UI标签上
		nosLevel.GetComponent<UILabel>().text= nosLevelContent;
		nosProgressBar.GetComponent<UISlider>().value = progress;
		nosContent.GetComponent<UILabel>().text = nosContentData;
		
	}
	
	/// <summary>
	/// Badges follow currentUpgradeTimes. Below 1, both the level-two and level-three sprites are
	/// set to activeNos with the level-two tip. At 1, level two becomes selectnosbtn and the
	/// level-three tip shows. Above 1, level three becomes selectnosbtn and the tip is hidden.
	/// </summary>
	public void CheckNosLevel()
	{
		#region debug信息
		Debug.Log("当前氮气等级："+StaticInfo.CurrentCarN2O.currentUpgradeTimes);
		#endregion
		UISprite twoSprite=TwoNosLevel.GetComponentInChildren<UISprite>();
		UISprite threeSprite=ThreeNosLevel.GetComponentInChildren<UISprite>();
		
		
		//查看当前等级
		if(StaticInfo.CurrentCarN2O.currentUpgradeTimes < 1)
		{//当前等级：一级
			//更改2级 3级状态
			twoSprite.spriteName="activeNos";
			twoSprite.color=new Color(143,248,255);
			threeSprite.spriteName="activeNos";
			threeSprite.color=new Color(143,248,255);
			
		tipSpeedContent.GetComponent<UILabel>().text="升至满级可开启二级氮气系统哦！";
		}else if(StaticInfo.CurrentCarN2O.currentUpgradeTimes <= 1){//当前等级：二级
			// Switched only while still showing activeNos, so repeated calls leave an already
			// selected badge alone.
			if(twoSprite.spriteName == "activeNos")
			{
				//更改2级状态
				twoSprite.spriteName="selectnosbtn";
				twoSprite.color=new Color(60,121,255);
			}
			//更改3级状态
			threeSprite.spriteName="activeNos";
			threeSprite.color=new Color(143,248,255);
		tipSpeedContent.GetComponent<UILabel>().text="升至满级可开启三级氮气系统哦！";
				
		}else{//当前等级：三级
			if(threeSprite.spriteName == "activeNos")
			{
				//更改3级状态
				threeSprite.spriteName="selectnosbtn";
				threeSprite.color=new Color(60,121,255);
			}
			tipSpeedContent.SetActive(false);
		}
	}
	
	/**
	 * 强化刷新数据
	 * */
	public void IntensifySyncData()
	{
		// Hides the preview bar and then redraws. Below a full bar the row goes back to the add
		// button. At full, DisplayNosData has already hidden the buttons and shown MaxInfo.
		upProgressBar.SetActive(false);
		
		//更新UI状态栏
		DisplayNosData(StaticInfo.CurrentCarN2O);
		
		if(nosProgressBar.GetComponent<UISlider>().value != 1)
		{
			nosAddButton.SetActive(true);
			
			if(TypeName == N2oProperty.SPEED)
			{
				nosUpLevel.SetActive(false);
			}
			
			nosConfirmButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// 强化枚举类型
	/// </summary>
	public string getN2OEnumType(N2oProperty typeName)
	{
		// Values other than the four listed return null.
		string str=null;
		switch (typeName) 
		{
			case N2oProperty.SPEED:{str="SPEED";break;}
			case N2oProperty.RESTORE:{str="RESTORE";break;}	
			case N2oProperty.CONSUME:{str="CONSUME";break;}	
			case N2oProperty.CAPACITY:{str="CAPACITY";break;}	
		}
		return str;
	}
	
	/// <summary>
	/// 氮气加速升级开启按钮显示
	/// </summary>
	public void UpNosBtnShow()
	{
		nosAddButton.SetActive(false);
		nosConfirmButton.SetActive(false);
		nosUpLevel.SetActive(true);
		
		// Fewer than 6 completed speed upgrades picks the level-two unlock text, otherwise the
		// level-three text. The diamond price comes from the next table entry.
		upNosContent.GetComponent<UILabel>().text = StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes<6 ? "开启二级氮气" : "开启三级氮气";
		
		//当前升级等级
		upNosDiamond.GetComponent<UILabel>().text = n2oSpeed.list[StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes+1].diamond+"";
	}
	
	/// <summary>
	/// 点击升级按钮
	/// </summary>
	public void UpNosLevelClick()
	{
		// The row is switched back to the add button before the diamond check and request.
		nosAddButton.SetActive(true);
		nosUpLevel.SetActive(false);
		UpNosLevel();
	}
	
	/// <summary>
	/// 点击升级按钮
	/// </summary>
	void LeftUpButton()
	{
		// Sends the diamond unlock without changing any buttons.
		UpNosLevel();
	}
	
	void LeftButton()
	{
		// Sends the gold upgrade, just like ConfirmClick.
		StrengThenN2O();
	}
	
	/**
	 * 确定按钮事件
	 * */
	public void ConfirmClick () {
		 StrengThenN2O();
	}
}
