/*
 * Runs a scrolling bulletin of gift wins over the shared rankInfo list. Awake pools four items.
 * Each UpdateBoard call shows the next entry every five seconds on the first idle item, wrapping
 * at the end of the list. AddData inserts the local player's level-1 gifts near the current
 * position, so they show soon.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBulletinBoard : MonoBehaviour 
{
	private const int SHOW = 1;
	private float _time;
	private float _duration;
	private int _index;

	private List<UIBulletinItem> _list;

	private GiftHandler _giftHandler;

	void Awake()
	{
		_duration = 5f;
		_list = new List<UIBulletinItem>();
		for (int i = 0; i < 4; ++i)
		{
			_list.Add(UITool.CreatGameObjectAssetBundle<UIBulletinItem>("PublicItem", gameObject));
		}
		// Starting _time at _duration makes the first UpdateBoard call show an entry at once.
		_time = _duration;
		_index = 0;
		_giftHandler = new GiftHandler();
	}

	public void AddData(List<Gift> giftList)
	{
		if (NetWorkTreasure.DefaultCenter().Data == null || NetWorkTreasure.DefaultCenter().Data.rankInfo == null)
			return;
		// The insert position is right after the entry due next, or the end of the list when
		// _index equals the count; for example, _index 2 inserts at 3.
		int num = _index == NetWorkTreasure.DefaultCenter().Data.rankInfo.Count
			? NetWorkTreasure.DefaultCenter().Data.rankInfo.Count : _index + 1;
		for (int i = 0; i < giftList.Count; ++i)
		{
			if (giftList[i].level == 1)
			{
				NetWorkTreasure.DefaultCenter().Data.rankInfo.Insert(num, StaticInfo.Setting.pn.nickName + "#" + giftList[i].index);
			}
		}
	}
	
	public void UpdateBoard()
	{
		if (NetWorkTreasure.DefaultCenter().Data == null || NetWorkTreasure.DefaultCenter().Data.rankInfo == null 
			|| NetWorkTreasure.DefaultCenter().Data.rankInfo.Count == 0)
			return;
		_time += Time.deltaTime;
		if (_time > _duration)
		{
			SetInfo(_index);
			_index += 1;
			if (_index >= NetWorkTreasure.DefaultCenter().Data.rankInfo.Count)
			{
				_index = 0;
			}
			_time = 0f;
		}
	}

	private void SetInfo(int index)
	{
		// Entries have the form "name#key". data[1] is parsed as an int key into Dic to find the
		// gift. If no pooled item is idle, the entry is skipped.
		string[] data = NetWorkTreasure.DefaultCenter().Data.rankInfo[index].Split('#');
		for (int i = 0; i < _list.Count; ++i)
		{
			if (!_list[i].gameObject.activeSelf)
			{
				_list[i].Play();
				_giftHandler.Init(NetWorkTreasure.DefaultCenter().Dic[int.Parse(data[1])].GiftID);
				_list[i].Init(string.Format("[B2EFFF]{0}[-]成功猎取", data[0]), string.Format("{0}", _giftHandler.GetGift().PropName));
				return;
			}
		}
	}
}
