/*
 * Drives one power button in the friend list. For the player's own row it toggles the shared
 * PowerFlag through request 1015; for a friend's row it sends request 1016 and then shows a
 * cooldown. Clicks are gated by the shared FriendConfig.IsClick flag, which each reply handler
 * reopens. A button that is cooling down is registered with UIPowerCDHandler, which polls IsEnd
 * until the time passes.
 */
using UnityEngine;
using System;

public class UIPowerBtn : MonoBehaviour 
{
	public enum State 
	{
		My,
		Friend
	};
	public UISprite SprBg;
	public UISprite SprIcon;
	public UILabel LabCDTime;

	public BoxCollider M_BoxCollider;

	[HideInInspector]
	public bool IsCD;

	private TimeRemainHandle _timeHandle;
	private int _index;
	
	public void Init(State state, int index)
	{
		this._index = index;
		switch(state) 
		{
		case State.My:
			NetWorkFriend.DefaultCenter().PowerFlag = FriendsDataHandler.DataList[index].Enabled;
			// Enabled 0 shows the off icon and any other value shows on. PowerFlag is seeded from
			// Enabled so that clicks toggle from the server value.
			this.SetBtnState(FriendsDataHandler.DataList[index].Enabled == 0 ? "off" : "on", false,true);
			this.SetClickCallback();
			break;
		case State.Friend:
			// Enabled 0 gives an unclickable stop icon. Otherwise a CD still in the future starts
			// the cooldown, and a past one leaves send clickable.
			if(FriendsDataHandler.DataList[index].Enabled == 0) 
			{
				this.SetBtnState("stop", false, false);
				this.SprBg.spriteName = String.Format("Wujin_{0}", "hudongbuttom");
			}
			else if (DateTime.Compare(System.DateTime.Now, UITool.LongToDataTime(FriendsDataHandler.DataList[index].CD)) < 0)
			{
				this.SetCD(FriendsDataHandler.DataList[index].CD);
			}
			else
			{
				this.SetBtnState("send", false, true);
				this.SetClickCallback();
			}
			break;
		}
	}
	
	private void SetClickCallback()
	{
		BtnCallBack.SetCallBack(this.gameObject, ClickCallback);
        SprBg.spriteName = String.Format("Wujin_{0}", "hudongbuttom");
	}
	
	private void ClickCallback(GameObject obj) 
	{
		StaticInfo.UIMusicSource.PlayEffect(49);

		if (FriendConfig.IsClick) 
		{
			FriendConfig.IsClick = false;
			
			if(FriendsDataHandler.DataList[this._index].IsMy)
			{
				// At flag 1 a confirm dialog appears instead of toggling; its confirm button
				// toggles through ClickOnOffPowerCallback and then closes the dialog. The guard
				// reopens here because no request is pending yet. At flag 0 the toggle is sent
				// directly.
				if(NetWorkFriend.DefaultCenter().PowerFlag == 1)
				{
					UIWarnDialogNew dia = UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
					UIEventListener.VoidDelegate warnCallBack = ClickOnOffPowerCallback;
					warnCallBack += dia.Close;
					dia.Init("你确定要拒收好友的体力？", "取消", "拒绝", dia.Close, warnCallBack);
					dia.SetBackBtn(false);
					dia.SetCoverCallback(null);
					dia.LabContent.fontSize = 28;
					dia.CreateLabel("[63e0ef]拒收后好友将不可再送体力给您。", 20);
					FriendConfig.IsClick = true;
				}
				else
				{
					NetWorkFriend.DefaultCenter().PowerFlag = NetWorkFriend.DefaultCenter().PowerFlag == 0 ? 1 : 0;
					NetWorkFriend.DefaultCenter().NetWorkingNew(1015, SetPowerOnOffSuccess);
				}
			}
			else
			{
				NetWorkFriend.DefaultCenter().FriendUid = FriendsDataHandler.DataList[this._index].Uid;
				NetWorkFriend.DefaultCenter().NetWorkingNew(1016, SendPowerSuccess);
			}
		}
	}

    private void ClickOnOffPowerCallback(GameObject obj)
    {
        NetWorkFriend.DefaultCenter().PowerFlag = NetWorkFriend.DefaultCenter().PowerFlag == 0 ? 1 : 0;
        NetWorkFriend.DefaultCenter().NetWorkingNew(1015, SetPowerOnOffSuccess);
    }

	/// <summary>
	/// Refreshes the countdown. When the time frame is over, the button becomes a clickable send
	/// button again, and returning true lets UIPowerCDHandler drop it.
	/// </summary>
	public bool IsEnd()
	{
		_timeHandle.SetTimeForHours();
		if(_timeHandle.IsOverForTimeFrame())
		{
			this.SetBtnState("send", false, true);
			this.SetClickCallback();
			return true;
		}
		return false;
	}
	
	private void SetBtnState(string name, bool isCD, bool isClick)
	{
		// The icon is hidden only in the cold state.
		this.SprIcon.gameObject.SetActive(name == "cold"? false : true);
		this.SprIcon.spriteName = String.Format("Wujin_{0}", name);
		this.LabCDTime.gameObject.SetActive(isCD);

		this.M_BoxCollider.enabled = isClick;
		this.IsCD = isCD;
	}
	
	private void SetCD(long cd)
	{
		SetBtnState("cold", true, false);
		this._timeHandle = new TimeRemainHandle(cd, this.LabCDTime);
        SprBg.spriteName = String.Format("Wujin_{0}", "cold");
	}
	
	private void SetPowerOnOffSuccess(object obj)
	{
		AcceptStrengthInfo info = obj as AcceptStrengthInfo;
		if(info.result.result == 0)
		{
			UITool.SetSpriteIcon(this.SprIcon, String.Format("Wujin_{0}", NetWorkFriend.DefaultCenter().PowerFlag == 0 ? "off" : "on"));
		}
		else
		{
			CommonConfirm.ShowWindow(info.result.result, GameObject.Find("WindownAnchor"));
		}
		FriendConfig.IsClick = true;
	}
	
	private void SendPowerSuccess(object obj)
	{
		HResult info = obj as HResult;
		if(info.result == 0)
		{
			// The reply text is parsed as the new CD and stored back into the shared data. The
			// button then registers with the scene's UIPowerCDHandler so its countdown is polled.
			FriendsDataHandler.DataList[this._index].CD = long.Parse(info.text);
			this.SetCD(FriendsDataHandler.DataList[this._index].CD);
			(GameObject.FindObjectOfType(typeof(UIPowerCDHandler)) as UIPowerCDHandler).Add(this);
			new BalloonTipContainer().OpenOneTip("赠送体力成功");
		}
		else
		{
			CommonConfirm.ShowWindow(info.result, GameObject.Find("WindownAnchor"));
		}
		
		NetWorkFriend.DefaultCenter().FriendUid = string.Empty;
		FriendConfig.IsClick = true;
	}
}
