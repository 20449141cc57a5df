/*
 * One row of the recommended-friends list. Init caches the tween, fires the optional action, fills
 * the row from the user info and hooks up the add button. A click sends friend request 161 for the
 * row's uid. On success the row slides out and the button is relabelled and disabled; any reply
 * resets the shared uid and the click guard.
 */
using UnityEngine;
using System;

public class UIRecommendBar : MonoBehaviour 
{
	public UIPlayerIcon PlayIcon;
	public UISprite SprCarIcon;
	public UISprite SprCarLevel;
	public UILabel LabName;
	public UICommonBtn BtnAdd;

	[HideInInspector]
	public string ID;
 	public Action action;

 	private TweenPosition twPosition;

	private bool IsClick = true;

 	public void Init(UserEasyInfo data)
 	{
		InitInfo();
 		Refresh(data);
		BtnAdd.SetCallBack(AddRecommendFriend);
	}

	private void InitInfo()
	{
		twPosition = GetComponent<TweenPosition>();
		if(action != null) 
		{
			// action runs both here and in Close, so the owner is notified when a row is set up
			// and again when it is destroyed.
			action();
		}
	}

	public void Refresh(UserEasyInfo data) 
	{
		this.PlayIcon.SetIcon(data.avatar);
		this.SprCarLevel.spriteName = data.carScale;
		this.SprCarIcon.spriteName = EndlessConfig.GetFileName(data.carPrefab, EndlessConfig.GetNumberLevelByCarScale(data.initScale), 
			EndlessConfig.GetNumberLevelByCarScale(data.carScale));
		this.LabName.text = data.name;

		this.ID = data.uid;

		this.BtnAdd.LabText.text = "添加";
	}

	public void SetBtnClick(bool isClick)
	{
		BtnAdd.SprBg.enabled = isClick;
		BtnAdd.GetComponent<Collider>().enabled = isClick;
	}

	private void AddRecommendFriend(GameObject obj) 
	{
		if(IsClick) 
		{
			IsClick = false;
			NetWorkFriend.DefaultCenter().FriendUid = ID;
			NetWorkFriend.DefaultCenter().NetWorkingNew(161, AddRecommendFriendRespone);
		}
	}

	private void AddRecommendFriendRespone(object obj)
	{
		NET_FRIENDREQUEST reply = obj as NET_FRIENDREQUEST;
		if(reply.result[0] == 0) 
		{
			StaticInfo.UIMusicSource.PlayEffect(49);
			TwPosition();
			new BalloonTipContainer().OpenOneTip("好友邀请已发送");
			BtnAdd.LabText.text = "已添加";
			SetBtnClick(false);
		}
		else
		{
			CommonConfirm.ShowWindow(reply.result[0], GameObject.Find("WindownAnchor"));
		}
		NetWorkFriend.DefaultCenter().FriendUid = string.Empty;
		IsClick = true;
	}

	private void TwPosition()
	{
		twPosition.from = transform.localPosition;
		// Slides the row left to x = -780 from wherever it now sits, keeping its y.
		twPosition.to = new Vector3(-780, transform.localPosition.y, 0);
		twPosition.PlayForward();
	}

	public void Close()
	{
		GameObject.Destroy(gameObject);
		if(action != null) 
		{
			action();
		}
	}
}
