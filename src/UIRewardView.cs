/*
 * Builds a grid of reward previews from gift config lists and refreshes it when the tab changes.
 * It also keeps a saved horizontal scroll position for each of the two tabs of the clipped parent
 * panel. Init creates one item per config entry and must run before Refresh or the offset methods,
 * because they use _rewardList and the offset arrays. Currency rewards show a count. Other rewards
 * open a detail tip when clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRewardView : MonoBehaviour 
{
	public UIGrid ItemParent;

	private List<UICommonReward> _rewardList;

	private GameObject _tipParent;

	private GiftHandler _giftHandler;

	/// <summary>
	/// Index 0 holds the panel's local x and index 1 its clip offset x. _leftOffsets is the saved
	/// state for the left tab and _rightOffsets for the right tab.
	/// </summary>
	private float[] _leftOffsets;
	private float[] _rightOffsets;

	public void Init(List<giftDiamodConfig> list)
	{
		_rewardList = new List<UICommonReward>();
		_giftHandler = new GiftHandler();
		for (int i = 0; i < list.Count; ++i)
		{
			_rewardList.Add(UITool.CreatGameObjectAssetBundle<UICommonReward>("TreasureReward", ItemParent.gameObject));
			// Each item shows only the first gift id of its config entry.
			SetRewardInfo(list[i].giftId[0], list[i].special, i);
			_rewardList[i].SetComponent(UICommonReward.State.DropBtn);
		}
		// This object is found by name and becomes the parent of detail tips created in
		// ClickRewardCallback.
		_tipParent = GameObject.Find("WindownAnchor");

		ItemParent.Reposition();
		UIPanel panel = ItemParent.transform.parent.GetComponent<UIPanel>();

		if (_leftOffsets == null)
		{
			_leftOffsets = new float[2];
		}
		_leftOffsets[0] = panel.gameObject.transform.localPosition.x;
		_leftOffsets[1] = panel.clipOffset.x;

		if (_rightOffsets == null)
		{
			_rightOffsets = new float[2];
		}
		// Both tabs start from the same initial panel position.
		_rightOffsets[0] = _leftOffsets[0];
		_rightOffsets[1] = _leftOffsets[1];
	}

	public void SetPanelLeftOffset()
	{
		UIPanel panel = ItemParent.transform.parent.GetComponent<UIPanel>();
		// The current position is saved as the right tab's position before the left one is
		// restored. SetPanelRightOffset does the reverse, so alternating the two keeps each tab's
		// last scroll.
		_rightOffsets[0] = panel.gameObject.transform.localPosition.x;
		_rightOffsets[1] = panel.clipOffset.x;
		panel.gameObject.transform.localPosition = new Vector3(_leftOffsets[0], panel.gameObject.transform.localPosition.y, panel.gameObject.transform.localPosition.z);
		panel.clipOffset = new Vector3(_leftOffsets[1], panel.clipOffset.y);
	}

	public void SetPanelRightOffset()
	{
		UIPanel panel = ItemParent.transform.parent.GetComponent<UIPanel>();
		_leftOffsets[0] = panel.gameObject.transform.localPosition.x;
		_leftOffsets[1] = panel.clipOffset.x;
		panel.gameObject.transform.localPosition = new Vector3(_rightOffsets[0], panel.gameObject.transform.localPosition.y, panel.gameObject.transform.localPosition.z);
		panel.clipOffset = new Vector3(_rightOffsets[1], panel.clipOffset.y);		
	}

	/// <summary>
	/// This indexes _rewardList directly, so the list must not have more entries than Init created.
	/// Extra items stay visible with their old content.
	/// </summary>
	public void Refresh(List<giftDiamodConfig> list)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			SetRewardInfo(list[i].giftId[0], list[i].special, i);
		}
		ItemParent.Reposition();
	}

	public void Refresh(List<giftGoldConfig> list)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			SetRewardInfo(list[i].giftId[0], list[i].special, i);
		}

		// Items beyond the gold list are hidden. For example, 8 created items and 6 gold entries
		// leave items 6 and 7 inactive. SetRewardInfo turns them back on later.
		for (int i = list.Count; i < _rewardList.Count; i++)
		{
			_rewardList[i].gameObject.SetActive(false);
		}

		ItemParent.Reposition();
	}

	public List<UICommonReward> GetRewardList()
	{
		return _rewardList;
	}

	public void SetViewActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	private void SetRewardInfo(string str, int special, int index)
	{
		// _giftHandler is shared by all items, so after this loop it holds the last gift that was
		// set.
		_giftHandler.Init(str);
		_rewardList[index].ID = _giftHandler.ID;
		_rewardList[index].gameObject.SetActive(true);

		// Currency gifts show their count and get no click callback. Other gifts show no count and
		// open the detail tip.
		if (_giftHandler.IsCurrency())
		{
			_rewardList[index].SetInfo(StaticInfo.ModelPropType[_rewardList[index].ID].BigType,
				StaticInfo.ModelPropType[_rewardList[index].ID].PropIConName, _giftHandler.Count);
			_rewardList[index].SetClickCallback(null);
		}
		else
		{
			_rewardList[index].SetInfo(_giftHandler.GetGift().BigType, _giftHandler.GetGift().PropIConName, string.Empty);
			_rewardList[index].SetClickCallback(ClickRewardCallback);
		}
		_rewardList[index].GetComponent<UITreasureRewardName>().LabName.text = _giftHandler.GetGift().PropName;
		// The effect object is shown only when special equals 1.
		_rewardList[index].GetComponent<UITreasureRewardName>().EffObj.SetActive(special == 1);
	}

	private void ClickRewardCallback(GameObject obj)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		// The tip's Callback is set to TreasureConfig.SetDepthEffCamera below.
		TreasureConfig.ViewCamera.depth = 0;
		UICommonReward reward = obj.GetComponent<UICommonReward>();
		//创建　显示　奖励的详细　的UI
		UIRewardDetailTip rewardDetail = UITool.CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip",_tipParent);
		// rewardTip only carries the icon's atlas and sprite into SetRewardObj, and it is
		// destroyed at the end of this method.
		UICommonReward rewardTip = UITool.CreatGameObjectAssetBundle<UICommonReward>("CommonReward");

		rewardTip.SprIcon.atlas = reward.SprIcon.atlas;
		rewardTip.SprIcon.spriteName = reward.SprIcon.spriteName;

		rewardDetail.SetRewardObj(rewardTip.gameObject);
		// The gift is looked up by the clicked item's ID, not by the shared handler's last Init.
		rewardDetail.SetInfo(_giftHandler.GetGift(reward.ID).PropName, _giftHandler.GetType(reward.ID), _giftHandler.GetGift(reward.ID).PropDescribe);
		rewardDetail.RewardObj.GetComponent<UICommonReward>().LabText.text = string.Empty;
		rewardDetail.Callback = TreasureConfig.SetDepthEffCamera;
		UnityEngine.Object.Destroy(rewardTip.gameObject);
	}
}
