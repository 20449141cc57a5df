/*
 * One row of the star-friend reward list. Init shows the friend's avatar and car, plus either the
 * endless score or the world boss rank, and builds the gift from the matching config award. A
 * click sends request 2936 with the friend's taid and mode flag, but only while the shared guard
 * and a positive remaining-claim count allow it. A successful reply calls the owner's callback,
 * decrements the shared count and shows the gift tip.
 */
using UnityEngine;
using System;

public class UIXingYouBar : MonoBehaviour 
{
	public UIPlayerIcon PlayerIcon;
	public UICommonReward Reward;
	public UISprite SprCar;
	public UISprite SprCarLevel;
	public UILabel LabName;
	public UILabel LabScore;

	[HideInInspector]
	public Action<UIXingYouBar> GetSuccessCallback;

	private string _uid;
	private int _state;

	private GiftHandler _giftHandler;

	public void Init(StarFriendInfo data)
	{
		this.PlayerIcon.SetIcon(data.avatar);
		this.SprCarLevel.spriteName = data.carScale;
		this.SprCar.spriteName = EndlessConfig.GetFileName(data.carPrefab, EndlessConfig.GetNumberLevelByCarScale(data.initScale), 
			EndlessConfig.GetNumberLevelByCarScale(data.carScale));
		this.LabName.text = data.nickName;
		// bossAndchallenge 1 selects the challenge award and score; any other value selects the
		// boss award and rank. The value is also kept in _state and sent as the request Index.
		if(data.bossAndchallenge == 1)
		{
			_giftHandler = new GiftHandler(StaticInfo.FriendConfig.startFriend.challengeAward);
			this.LabScore.text = "[a7ecef]无尽积分   " + data.challengeScore;
		}
		else
		{
			_giftHandler = new GiftHandler(StaticInfo.FriendConfig.startFriend.bossAward);
			this.LabScore.text = "[a7ecef]世界boss排名   " + data.bossRank;
		}
		this.Reward.SprIcon.spriteName = _giftHandler.GetGift(0).PropIConName;
		this.Reward.LabText.text = _giftHandler.GetCount(0);
		
		_uid = data.taid;
		_state = data.bossAndchallenge;
		
		BtnCallBack.SetCallBack(gameObject,ClickGetReward);
	}
	
	private void ClickGetReward(GameObject obj) 
	{
		StaticInfo.UIMusicSource.PlayEffect(49);

		if(FriendConfig.IsClick) 
		{
			FriendConfig.IsClick = false;
		
			// With no claims left, the guard is reset after the error window opens.
			if(FriendsDataHandler.XingYouGetCount > 0)
			{
				NetWorkFriend.DefaultCenter().FriendUid = _uid;
				NetWorkFriend.DefaultCenter().Index = _state;
				NetWorkFriend.DefaultCenter().NetWorkingNew(2936, NetWorkReward);
			}
			else
			{
				CommonConfirm.ShowWindow(204, GameObject.Find("WindownAnchor"));
				FriendConfig.IsClick = true;
			}
		}
	}
	
	private void NetWorkReward(object obj)
	{
		FriendRespone reply = obj as FriendRespone;
		if(reply.result.result == 0)
		{
			GetSuccessCallback(this);
			FriendsDataHandler.XingYouGetCount--;
			new BalloonTipContainer().OpenGift(_giftHandler, "获得{0} *{1}");
		}
		else
		{
			CommonConfirm.ShowWindow(reply.result.result, GameObject.Find("WindownAnchor"));
		}
		
		// Whatever the result, the shared uid and Index are reset to empty and -1 and the guard is
		// reopened, so no stale values reach the next request.
		NetWorkFriend.DefaultCenter().FriendUid = string.Empty;
		NetWorkFriend.DefaultCenter().Index = -1;
		FriendConfig.IsClick = true;
	}
}
