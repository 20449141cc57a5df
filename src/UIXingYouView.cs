/*
 * Lists friends from whom a star reward can be claimed. Init destroys the existing bars and sends
 * request 2935. On success the reply either shows the empty label or creates one bar per entry in
 * the grid. SetLabTip writes the remaining claims into the shared XingYouGetCount, and Update
 * rewrites the tip text from it every frame so it follows decrements made by the bars.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIXingYouView : MonoBehaviour 
{
	public UILabel LabTip;
	public UIGrid Grid;
	public UILabel LabNull;

	private List<UIXingYouBar> _bars;

	void Awake()
	{
		_bars = new List<UIXingYouBar>();
	}
	
	void Update()
	{
		LabTip.text = string.Format("还可以领取[fff885]{0}[-]个星友奖励！VIP级别越高，每日可领取次数越多！\n可向当日[fff885]无尽模式达到{1}分[-]或[fff885]联网模式排名{2}内[-]的好友领取奖励！", 
		                            FriendsDataHandler.XingYouGetCount, StaticInfo.FriendConfig.startFriend.challengeScore, 
		                            StaticInfo.FriendConfig.startFriend.bossRank);
	}

	public void Init()
	{
		if(_bars.Count != 0) 
		{
			for(int i = 0; i < _bars.Count; i++)
			{
				GameObject.Destroy(_bars[i].gameObject);
			}
		}
		_bars.Clear();
		
		NetWorkFriend.DefaultCenter().NetWorkingNew(2935, NetWorkInfo);
	}
	
	private void NetWorkInfo(object obj)
	{
		FriendRespone reply = obj as FriendRespone;
		if(reply.result.result == 0)
		{
			if(reply.starFriendInfo == null)
			{
				LabNull.gameObject.SetActive(true);
				LabNull.text = "你没有任何好友";
                SetLabTip(reply.starClaimCount);
                return;
			}
			else
			{
				LabNull.gameObject.SetActive(false);
			}

            SetLabTip(reply.starClaimCount);

			for(int i = 0; i < reply.starFriendInfo.Count; i++)
			{
				_bars.Add(UITool.CreatGameObjectAssetBundle<UIXingYouBar>("XingYouBar", Grid.gameObject));
				_bars[i].Init(reply.starFriendInfo[i]);
				_bars[i].GetSuccessCallback = Refresh;
			}
			Grid.Reposition();
		}
		else
		{
			CommonConfirm.ShowWindow(reply.result.result, GameObject.Find("WindownAnchor"));
		}
	}

    private void SetLabTip(int curCount)
    {
        // Remaining claims are the daily limit minus claims already made. The limit is the base
        // config count at VIP level 0 and otherwise the current VIP's starFriendCount. For
        // example, a limit of 5 with 2 claimed leaves 3.
        FriendsDataHandler.XingYouGetCount = StaticInfo.Setting.pn.vipLevel == 0 ?
        StaticInfo.FriendConfig.startFriend.count - curCount :
        NewVipManage.GetCurrentVip.starFriendCount - curCount;
        LabTip.text = string.Format("还可以领取[fff885]{0}[-]个星友奖励！VIP级别越高，每日可领取次数越多！\n可向当日[fff885]无尽模式达到{1}分[-]或[fff885]联网模式排名{2}内[-]的好友领取奖励！",
                                            FriendsDataHandler.XingYouGetCount, StaticInfo.FriendConfig.startFriend.challengeScore,
                                            StaticInfo.FriendConfig.startFriend.bossRank);
    }

	private void Refresh(UIXingYouBar bar)
	{
		// Called by a bar after a successful claim. The bar is removed from the list and
		// destroyed, and the grid is laid out again.
		_bars.Remove(bar);
		GameObject.Destroy(bar.gameObject);
		Grid.Reposition();
	}
}
