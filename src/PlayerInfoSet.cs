/*
 * Sends profile changes (nickname, gender, avatar) and logout to the server through NetWorkQueue,
 * then applies the result locally. Each public Set method stores its callbacks, parent and
 * parameter in static fields, queues a request method and starts the queue. The request method
 * registers a response handler and registers itself as the retry on failure. Response handlers
 * read the same static fields, so a request started before the previous one is answered overwrites
 * them. On success the local profile is updated and saved with FileOperation.SaveProfile.
 */
using UnityEngine;


public class PlayerInfoSet
{
	public delegate void NetWorkSuccessHandle();

	public static NetWorkSuccessHandle SuccessHandleEvent;
	public static NetWorkSuccessHandle FailureHandleEvent;
	/// <summary>
	/// Holds the pending request's argument as an object. Handlers cast it back to string for name
	/// and icon and to int for gender, so callers must pass the matching type.
	/// </summary>
	public static object NetWorkParam;
	/// <summary>
	/// Parent for warning dialogs; SetDialog also copies its layer.
	/// </summary>
	public static GameObject ParentObj;

	public PlayerInfoSet()
	{
		
	}

	public static void SetName(NetWorkSuccessHandle successHandleEvent, NetWorkSuccessHandle failureHandleEvent, GameObject parent,object name)
	{
		SuccessHandleEvent = successHandleEvent;
		FailureHandleEvent = failureHandleEvent;
		ParentObj = parent;
		NetWorkParam = name;
		// The request is not sent here; it goes out when the queue invokes NetWorkSetName.
		NetWorkQueue.Add(NetWorkSetName);
		NetWorkQueue.NetWorking();
	}

	static void NetWorkSetName()
	{
		NetWorkCallBack netWorkCallBack = new NetWorkCallBack(NetWorkSetNameCallBack);
		netWorkCallBack.GetTheNet().SetName(StaticInfo.Setting.pn.uid, (string)NetWorkParam);
		// If the network call fails, the same method runs again and resends with the current
		// NetWorkParam.
		netWorkCallBack.SetFailureCallBack(NetWorkSetName);
	}
	
	static void NetWorkSetNameCallBack(short cmd,object data)
	{
		// Responses carrying any other command id are ignored.
		if(cmd==CMD.CMD_SETNAME)
		{
			NET_SETNAME s=(NET_SETNAME)data;
			// Result 0 is success, and 1 and 2 each show their own warning; any other value does
			// nothing.
			if(s.result==0)
			{
                StaticInfo.Setting.pn.nickName = (string)NetWorkParam;
                FileOperation.SaveProfile();
                // Refreshes the top bar's name through a fixed scene path, so an object must exist
                // at that path.
                TopMessageControl topMessageControl = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
                topMessageControl.userNameSetting(StaticInfo.Setting.pn.nickName);
                // Unlike the failure branches, success calls SuccessHandleEvent without a null
                // check, so SetName callers must pass a non-null success handler.
                SuccessHandleEvent();
			}
			else if(s.result==1)
			{
				if(FailureHandleEvent != null)
				{
					FailureHandleEvent();
				}
                SetDialog("名字已经存在！");
			}
			else if(s.result==2)
			{
                if (FailureHandleEvent != null)
                {
                    FailureHandleEvent();
                }
                SetDialog("金币不够哦！");
			}
		}
	}

	public static void SetGender(NetWorkSuccessHandle successHandleEvent, GameObject parent, object gender)
	{
		SuccessHandleEvent = successHandleEvent;
		// Gender takes no failure callback; a failed result only shows a warning.
		FailureHandleEvent = null;
		ParentObj = parent;
		NetWorkParam = gender;

		NetWorkQueue.Add(NetWorkSetGender);
		NetWorkQueue.NetWorking();
	}

	static void NetWorkSetGender()
	{
		NetWorkCallBack netWorkCallBack = new NetWorkCallBack(NetWorkSetGenderCallBack);
		netWorkCallBack.GetTheNet().ChangeGender(StaticInfo.Setting.pn.uid, (int)NetWorkParam);
		netWorkCallBack.SetFailureCallBack(NetWorkSetGender);
	}

	static void NetWorkSetGenderCallBack(short cmd, object data)
	{
		if(cmd == CMD.CMD_CHANGE_GENDER)
		{
			NET_CHANGE_GENDER info = (NET_CHANGE_GENDER)data;
			if(info.result == 0)
			{
                StaticInfo.Setting.pn.gender = (int)NetWorkParam;
                FileOperation.SaveProfile();
				if(SuccessHandleEvent != null)
				{
					SuccessHandleEvent();
				}
			}
			else
			{
                SetDialog("性别设置失败！");
			}
		}
	}

	public static void SetIcon(NetWorkSuccessHandle successHandleEvent, GameObject parent, object gender)
	{
		SuccessHandleEvent = successHandleEvent;
		FailureHandleEvent = null;
		ParentObj = parent;
		NetWorkParam = gender;
		
		NetWorkQueue.Add(NetWorkSetIcon);
		NetWorkQueue.NetWorking();
	}
	
	static void NetWorkSetIcon()
	{
        Debug.LogError("进入头像联网");
		NetWorkCallBack netWorkCallBack = new NetWorkCallBack(NetWorkSetIconCallBack);
		// NetWorkParam must be a string here; UITool.GetAvatarInt turns it into the number that is
		// sent and also saved on success.
		netWorkCallBack.GetTheNet().ChangeAvatar(StaticInfo.Setting.pn.uid, UITool.GetAvatarInt((string)NetWorkParam));
		netWorkCallBack.SetFailureCallBack(NetWorkSetIcon);
	}
	
	static void NetWorkSetIconCallBack(short cmd, object data)
	{
		if(cmd == CMD.CMD_CHANGE_AVATAR)
		{
			NET_CHANGE_AVATAR info = (NET_CHANGE_AVATAR)data;
			if(info.result == 0)
			{
                Debug.LogError("成功设置头像");
                StaticInfo.Setting.pn.avatar = UITool.GetAvatarInt((string)NetWorkParam);
                FileOperation.SaveProfile();
				if(SuccessHandleEvent != null)
				{
					SuccessHandleEvent();

				}
                // The top bar is updated after SuccessHandleEvent, using the string form rather
                // than the converted number.
                TopMessageControl topMessageControl = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
                topMessageControl.userIconSetting((string)NetWorkParam);
            }
        }
	}

	public static void SetLogout() 
	{
		// Logout clears all pending callbacks and the parameter; only result 0 leads to a scene
		// change.
		SuccessHandleEvent = null;
		FailureHandleEvent = null;
		ParentObj = null;
		NetWorkParam = null;
		
		NetWorkQueue.Add(NetWorkLogout);
		NetWorkQueue.NetWorking();
	}
	
	static void NetWorkLogout()
	{
		NetWorkCallBack netWorkCallBack = new NetWorkCallBack(NetWorkLogoutCallBack);
		netWorkCallBack.GetTheNet().Exit(StaticInfo.Setting.pn.uid);
		netWorkCallBack.SetFailureCallBack(NetWorkLogout);
	}
	
	static void NetWorkLogoutCallBack(short cmd, object data)
	{
		if(cmd == CMD.CMD_EXIT)
		{
			NET_EXIT info = (NET_EXIT)data;
			if(info.result == 0)
			{
                UISkipScript.ChangeScene(UISkipScript.Type.Login);
			}
		}
	}

    private static void SetDialog(string text)
    {
        StaticInfo.UIMusicSource.PlayEffect(UIMusicSource.Effects.SOUND_ERROR);
        // Builds a warning dialog under ParentObj whose single button closes it. It puts the
        // dialog on the parent's layer and raises its panel depth by 30, so it draws over
        // lower-depth panels.
        UIDialogBehaviour confirmDialog = UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_WARN, ParentObj);
        confirmDialog.Init(text, "返回", null,
                        confirmDialog.Close);
        confirmDialog.SetLayer(LayerMask.LayerToName(ParentObj.layer));
        confirmDialog.gameObject.GetComponent<UIPanel>().depth += 30;
    }
}
