/*
 * One reward slot of a best-friend row, keyed by its index into the friend config. Refresh styles
 * the slot from its three flags as claimed, claimable (with a click handler) or locked. A click
 * builds hidden reward items from the slot's award into a reward dialog. The dialog's confirm
 * button sends request 2934, and on success the slot is marked claimed and the parent row is asked
 * to redraw all slots.
 */
using UnityEngine;
using System;

public class UIZhiYouReward : MonoBehaviour 
{
	public UILabel LabIsGet;
	public UILabel LabCondition;

	[HideInInspector]
	public Action GetSuccessCallback;

	private int _index;
	private string _taid;
	
	private GiftHandler _giftHandler;

	private bool _isGet;
	private bool _isFinish;
	private bool _isPreFinish;

	public void Init(bool isGet, bool isFinish, bool isPreFinish, string taid, int index)
	{
		_index = index;
		_taid = taid;
		
		_isGet = isGet;
		_isFinish = isFinish;
		_isPreFinish = isPreFinish;
		
		Refresh();
	}
	
	public void Refresh()
	{
		// A slot is usable only when its own stage and every earlier one are finished. Otherwise
		// the collider and button are disabled, the sprite is greyed and the status label is
		// hidden.
		if(_isFinish && _isPreFinish)
		{
			if(_isGet)
			{
				this.LabCondition.color = Color.white;
				this.LabIsGet.color = new Color(71/255f, 183/255f, 218/255f);
				this.LabIsGet.effectColor = new Color(31/255f, 40/255f, 72/255f);
				this.LabIsGet.text = "已领取";
				this.gameObject.GetComponent<UIButton>().enabled = false;
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				this.LabCondition.color = new Color(1, 248/255f, 133/255f);
				this.LabIsGet.color = new Color(1, 248/255f, 133/255f);
				this.LabIsGet.effectColor = new Color(131/255f, 34/255f, 0);
				this.LabIsGet.text = "可领取";
				BtnCallBack.SetCallBack(this.gameObject, ClickGetCallback);
			}
		}
		else
		{
			this.gameObject.GetComponent<UIButton>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<UISprite>().color = new Color(53/255f, 53/255f, 53/255f);
			this.LabIsGet.gameObject.SetActive(false);
		}
		this.LabCondition.text = StaticInfo.FriendConfig.friendConfig[_index].desc;
	}
	
	private void ClickGetCallback(GameObject obj) 
	{
		StaticInfo.UIMusicSource.PlayEffect(49);

		if (FriendConfig.IsClick) 
		{
			FriendConfig.IsClick = false;

			// The gift handler is built on the first click and then reused, so later clicks and
			// the reply tip use the same gift.
			_giftHandler = _giftHandler ?? new GiftHandler(StaticInfo.FriendConfig.friendConfig[_index].award);

			GameObject[] objAry = new GameObject[_giftHandler.GetGiftLength()];
			UICommonReward[] rewardAry = new UICommonReward[_giftHandler.GetGiftLength()];
			for(int i = 0; i < _giftHandler.GetGiftLength(); i++)
			{
				rewardAry[i] = UIPrefabManager.share.Create("CommonReward").GetComponent<UICommonReward>();
				objAry[i] = rewardAry[i].gameObject;

				rewardAry[i].SetInfo(_giftHandler.GetGift(i).BigType, 
					_giftHandler.GetGift(i).PropIConName, 
					_giftHandler.IsCurrency() ? _giftHandler.GetCount(i) : _giftHandler.GetGift(i).PropName);
				if(!_giftHandler.IsCurrency()) 
				{
					rewardAry[i].SetClickCallback(ClickRewardCallback);
				}
				objAry[i].SetActive(false);
			}
			UIDialogBehaviour dia = UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_REWARD, 
			                                                       GameObject.Find("WindownAnchor"));
			dia.CreateItem(objAry);
			UIEventListener.VoidDelegate ClickCallback = ClickDialogGetCallback;
			ClickCallback += dia.Close;
			dia.Init("挚友礼包", "领取",  null, ClickCallback);
			
			// The guard reopens as soon as the dialog is shown; the request goes out only from the
			// dialog's confirm button.
			FriendConfig.IsClick = true;
		}
	}

	private void ClickRewardCallback(GameObject obj) 
	{
		UIRewardDetailTip tip = UITool.CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip", gameObject);
		tip.SetRewardObj(obj);
		tip.GetComponent<UIPanel>().depth = 110;
		// The clicked item's ID string is parsed as the index into the gift list.
		int index = int.Parse(obj.GetComponent<UICommonReward>().ID);
		tip.SetInfo(_giftHandler.GetGift(index).PropName, 
			        _giftHandler.GetType(), 
			        _giftHandler.GetGift(index).PropDescribe);
	}

	private void ClickDialogGetCallback(GameObject obj) 
	{
		NetWorkFriend.DefaultCenter().FriendUid = _taid;
		// The server index is one-based, so slot 0 is sent as 1.
		NetWorkFriend.DefaultCenter().Index = _index + 1;
		NetWorkFriend.DefaultCenter().NetWorkingNew(2934, NetWorkGet);
	}

	private void NetWorkGet(object obj)
	{
		FriendRespone reply = obj as FriendRespone;
		if(reply.result.result == 0)
		{
			_isGet = true;
			GetSuccessCallback();
			new BalloonTipContainer().OpenGift(_giftHandler, "获得{0} *{1}");
		}
		else
		{
			CommonConfirm.ShowWindow(reply.result.result, GameObject.Find("WindownAnchor"));
		}
		
		FriendConfig.IsClick = true;
		NetWorkFriend.DefaultCenter().FriendUid = string.Empty;
		NetWorkFriend.DefaultCenter().Index = -1;
	}
}
