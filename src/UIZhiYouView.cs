/*
 * Best-friend reward page. Awake labels and wires up the rule button, and Init clears the existing
 * bars and sends request 2932. The reply either shows the empty-list label or builds one row per
 * best friend in the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIZhiYouView : MonoBehaviour 
{
	public UICommonBtn BtnRule;

	public UILabel LabTip;
	
	public UILabel LabNullTip;
	public UIGrid Grid;

	private List<UIZhiYouBar> _bars;

	private UIEndlessRule _rule;

	void Awake()
	{
		_bars = new List<UIZhiYouBar>();
		BtnRule.LabText.text = "规则说明";
		BtnRule.SetCallBack(ClickRuleCallback);
	}
	
	public void Init()
	{
		if(_bars.Count != 0) 
		{
            UITool.CleanListAndDestroyObj(_bars);
		}

		NetWorkFriend.DefaultCenter().NetWorkingNew(2932, NetWorkInfo);
	}
	
	private void NetWorkInfo(object obj)
	{
		FriendRespone reply = obj as FriendRespone;
		// A null list shows the empty label and returns before the result code is checked.
		if(reply.bestFriendInfo == null)
		{
			LabNullTip.gameObject.SetActive(true);
			LabNullTip.text = "你没有任何好友";
			return;
		}
		else
		{
			LabNullTip.gameObject.SetActive(false);
		}

		if(reply.result.result == 0)
		{
			for(int i = 0; i < reply.bestFriendInfo.Count; i++)
			{
				_bars.Add(UITool.CreatGameObjectAssetBundle<UIZhiYouBar>("ZhiYouBar", Grid.gameObject));
				_bars[i].Init(reply.bestFriendInfo[i]);
			}
			Grid.Reposition();
		}
		else
		{
			CommonConfirm.ShowWindow(reply.result.result, GameObject.Find("WindownAnchor"));
		}
	}

	private void ClickRuleCallback(GameObject obj) 
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		
		if(FriendConfig.IsClick) 
		{
			FriendConfig.IsClick = false;
			// The rule view is loaded from its asset bundle and created under the window anchor
			// only on the first click. The callback stores it in _rule, so later clicks skip this
			// branch.
			if(_rule == null) 
			{
				string[] AssetBundles = {"RuleView"};
				UIPrefabManager.share.LoadPrefabsAtOnce(AssetBundles,(object sender,EventArgs e)=> {
					_rule = UITool.CreatGameObjectAssetBundle<UIEndlessRule>("RuleView", GameObject.Find("WindownAnchor"));
					_rule.Init("规则说明", "1.\t玩家可以把关系亲密的好友设为挚友。\n\n2.\t成为挚友后，可根据相应条件获得丰厚奖励！\n\n3.\t挚友无法进行变更，除非删除该好友。\n\n4.\t提升VIP等级可以增加挚友数量的上限。");
					_rule.Open();
				});
			}
			FriendConfig.IsClick = true;
		}
	}
}
