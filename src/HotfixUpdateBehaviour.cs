/*
 * Decides whether the installed build is current and, if it is, starts loading the game's JSON
 * tables. CheckUpdate either skips the check when LoginType is 1 or runs AsyncCheckUpdate.
 * AsyncCheckUpdate fetches the version record for the device's platform and channel, compares its
 * major and minor numbers with Device.BundleVersion, and sets NeedToBeUpdate to eFull or eNewest.
 * Only eNewest starts the table loads, which OR bits 1, 2, 4 and 8 into UIPrefabLoad.LoadStatus; a
 * value of 15 means every load has finished. A version mismatch also logs an update event through
 * sendUpdate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using BrivoRix.Unity3d;

public class HotfixUpdateBehaviour : MonoBehaviour
{
	/// <summary>
	/// The state stays eUnknow until a check finishes, and readers poll for it to change. Of the
	/// other values, this class sets only eFull and eNewest.
	/// </summary>
	public enum UpdateState{
		eUnknow = 0,
		eNeeded = 1,
		eFull = 2,
		eNewest = 3,
	}

	private UpdateState m_NeedToBeUpdate;
	private string      m_Url;

	public UpdateState NeedToBeUpdate{
		get{ return m_NeedToBeUpdate; }
	}

	public string FullUpdateUrl{
		get { return m_Url; }
	}

    
    public void CheckUpdate()
	{
		if (UISkipScript.LoginType != 1) {
			Debug.Log ("Start_checkUpdate");
			StartCoroutine (AsyncCheckUpdate ());
		} else {
			Debug.Log ("close_checkUpdate");
			m_NeedToBeUpdate = UpdateState.eNewest;

			UIPrefabLoad.share_UIPrefabLoad.Mono = this;
			UIPrefabLoad.share_UIPrefabLoad.LoadStatus = 0;

			// Bit 8 can only be set inside the bit-1 callback, because the scene table load starts
			// after LoadJson completes.
			UIPrefabLoad.share_UIPrefabLoad.LoadJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 1;
				UIJsonManager.Get.LoadJsons<SceneManage>("ModelSceneDetail" , (SceneManage sm) => {
					Debug.LogError("读取场景配置表完成");
					UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 8;
				});
			});
			UIPrefabLoad.share_UIPrefabLoad.LoadCarsJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 2;
			});
			UIPrefabLoad.share_UIPrefabLoad.LoadGameJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 4;
			});
		}
    }

	IEnumerator AsyncCheckUpdate()
	{
		// Waits for the MonoContext singleton to exist before doing any network work.
		while (MonoContext.sharedMonoContext == null) {
			yield return 0;
		}

		// Only mobile players query the server. Every other platform is treated as current.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string platform = SdkU3d.getPlatform();
			string app_channel = SdkU3d.getAppChannel();
			WWW www = null;
			// Up to three attempts; after the third failure the state becomes eNewest and the
			// tables are loaded.
			int tryTimes = 3;
			while (tryTimes > 0)
			{
				var rUrl = UISkipScript.UpdateUrl + platform + "/" + app_channel;
				Debug.Log("try update url " + rUrl);
				www = new WWW(rUrl);
				yield return www;
				if (string.IsNullOrEmpty(www.error))
				{
					break;
				}
				else
				{
					if (--tryTimes == 0)
					{
						Debug.Log("hotfix error:" + www.error);
						m_NeedToBeUpdate = UpdateState.eNewest;
						goto LoadTables;
					}
				}
			}
			Debug.Log (UISkipScript.UpdateUrl + platform + "/" + app_channel);
			Debug.Log(www.url);
			//解析json
			string GetServertext = www.text.Substring(www.text.IndexOf (":")+1);
			Debug.Log(GetServertext);

			JsonReader reader = new JsonReader(GetServertext);
			Debug.Log("Json>>"+GetServertext);

			string VersionString = null;
			// Scans the tokens for the properties latest and link, matched without regard to case.
			// For each one, the next Read yields its value. If latest is missing, VersionString
			// stays null.
			while(reader.Read())
			{
				if(reader.Token == JsonToken.PropertyName)
				{
					if(string.Compare(reader.Value.ToString() , "latest" , true) == 0)
					{
						if (reader.Read())
						{
							VersionString = reader.Value.ToString();
						}
					}
					else if(string.Compare(reader.Value.ToString() , "link" , true) == 0 )
					{
						if (reader.Read())
						{
							 m_Url = reader.Value.ToString();
						}
					}
				}
			}

			www.Dispose();

			// Worked example: bundle 2.5.1 against server 2.6 compares 2.5 with 2.6, giving eFull.
			// Patch numbers are ignored, so 2.5.1 against 2.5.9 stays eNewest. A null server
			// version compares as 0.0.
			int myMajor = GetVersion(Device.BundleVersion , 0 , 0);
			int myMinor = GetVersion(Device.BundleVersion , 1 , 0);
			
			int svrMajor = GetVersion(VersionString , 0 , 0);
			int svrMinor = GetVersion(VersionString , 1 , 0);
			
			Debug.Log("myj=" + myMajor + "." + myMinor);
			Debug.Log("svrj=" + svrMajor + "." + svrMinor);

			if( myMajor != svrMajor || myMinor != svrMinor ){
				m_NeedToBeUpdate = UpdateState.eFull;
				sendUpdate(0);		
			}
			else
				m_NeedToBeUpdate = UpdateState.eNewest;
		}
		else
		{
			m_NeedToBeUpdate = UpdateState.eNewest;
		}

		// Reached either normally or by the goto after the final failed fetch. An eFull result
		// skips the table loading.
		LoadTables:
		if( m_NeedToBeUpdate == UpdateState.eNewest ){
			UIPrefabLoad.share_UIPrefabLoad.Mono = this;
            UIPrefabLoad.share_UIPrefabLoad.LoadStatus = 0;

			UIPrefabLoad.share_UIPrefabLoad.LoadJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 1;
				UIJsonManager.Get.LoadJsons<SceneManage>("ModelSceneDetail" , (SceneManage sm) => {
					Debug.LogError("读取场景配置表完成");
					UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 8;
				});
			});
			UIPrefabLoad.share_UIPrefabLoad.LoadCarsJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 2;
			});
			UIPrefabLoad.share_UIPrefabLoad.LoadGameJson((object sender, System.EventArgs e)=>{
				UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 4;
			});
		}



	}

	/// <summary>
	/// Returns the dot-separated part at Index as an int. For example, "2.5.1" with Index 1 gives
	/// 5, and "3" with Index 1 gives _Default. A non-numeric part gives 0, because TryParse sets
	/// its out value to 0 when it fails.
	/// </summary>
	int GetVersion( string Bundle , int Index , int _Default)
	{
		if (string.IsNullOrEmpty(Bundle))
		{
			return _Default;
		}
		var vstrs = Bundle.Split(new char[]{'.'});
		if(Index < vstrs.Length)
		{
			int ret = _Default;
			int.TryParse(vstrs[Index] , out ret );
			return ret;
		}
		return _Default;
	} 

	/// <summary>
	/// Builds the device record from DeviceLog, serializes it with LitJson and records it under the
	/// "update" log type. AsyncCheckUpdate sends status 0 when the versions differ.
	/// </summary>
	public void sendUpdate(int update_status)
	{			 
		DeviceLog _deviceLog=DeviceLog.CreateFactory();
		UPDateMode UpModel=new UPDateMode();
		UpModel.device_model=_deviceLog.device_model;
		UpModel.os_name=_deviceLog.os_name;
		UpModel.os_ver=_deviceLog.os_ver;
		UpModel.mac_addr=_deviceLog.mac_addr;
		UpModel.udid=_deviceLog.udid;
		UpModel.app_channel=_deviceLog.app_channel.ToString();
		UpModel.app_ver=_deviceLog.app_ver;
		UpModel.network=_deviceLog.network;
		UpModel.update_status=update_status;
		if (UpModel.update_status==0)
		{
			// Seconds since the Unix epoch, with both ends of the span taken in local time.
			System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			System.DateTime now=System.DateTime.Now;
			UpModel.reach_update_time=(int)(now-startTime).TotalSeconds;
        }
		string json=JsonMapper.ToJson(UpModel);
		P1LogMessage.LoginLog_share.RecordLOG(json, "update");
	}
}
