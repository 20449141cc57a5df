/*
 * Pre-creates 8 level items and 10 connecting lines under one parent, and lays out one page of 4
 * stages at a time. Page parity picks which half of the pools to use, so neighbouring pages never
 * share objects. Items sit 290 apart on x, and each page is shifted 1280 along x. If the chapter
 * is still locked for lack of stars, only item 0 stays visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelItemContainer
{
    private List<UILevelItem> _pool;
    private List<UILevelFriendIcon> _friendList;
    private List<UILevelLine> _lineList;

    private GameObject _parent;

    private int _startIndex;
    private int _endIndex;
    private int _curIndex;

    public LevelItemContainer(GameObject parent)
    {
        this._parent = parent;
        // 8 items is two pages of LEVEL_STAGE_COUNT. Each page uses 5 lines, at offset 0 or 4.
        _pool = new List<UILevelItem>(8);
        _friendList = new List<UILevelFriendIcon>();
        _lineList = new List<UILevelLine>(12);
        for (int index = 0; index < 8; index++)
        {
            this._pool.Add(UITool.CreatGameObjectAssetBundle<UILevelItem>("LevelItem", this._parent));
            _pool[index].gameObject.SetActive(false);
        }
        for (int index = 0; index < (8 + 2); index++)
        {
            _lineList.Add(UITool.CreatGameObjectAssetBundle<UILevelLine>("LevelLine", this._parent));
            _lineList[index].gameObject.SetActive(false);
        }
    }

    public void SetItemInfo()
    {
        // 关闭所有好友
        for (int j = 0; j < _friendList.Count; j++)
        {
            _friendList[j].SetActive(false);
        }
        _startIndex = LevelConfig.CurPager * LevelConfig.LEVEL_STAGE_COUNT;
        int index = 0;
        // For example, page 3 covers stages 12 to 15 and uses pool slots (3 % 2) * 4 = 4 to 7.
        int lineindex = (LevelConfig.CurPager % 2) * LevelConfig.LEVEL_STAGE_COUNT;
        for (int i = 0; i < LevelConfig.LEVEL_STAGE_COUNT; i++)
        {
            index = i + lineindex;
            _pool[index].gameObject.SetActive(true);
            // On page 3, x = -440 + i * 290 + 3840. y switches between -110 and 40 by slot parity.
            _pool[index].M_Transform.localPosition = new Vector3(-440 + (i * 290) + 1280 * LevelConfig.CurPager, -110 + index % 2 * 150, 0);
            _pool[index].Init(i + _startIndex);
            _pool[index].SetFriend(ref _friendList);
        }
        for (int i = 0; i < LevelConfig.LEVEL_STAGE_COUNT + 1; i++)
        {
            index = i + lineindex;
            _lineList[index].gameObject.SetActive(true);
            // The first line starts 145 left of the first item, and one extra line closes the row.
            _lineList[index].MyTransform.localPosition = new Vector3(-585 + (i * 290) + 1280 * LevelConfig.CurPager, -35, 0);
            _lineList[index].SetFlip(index);
        }
        // Applies to any chapter but the first whose first stage is locked and whose stars fall
        // short. Item 0 shows how many stars are missing (Diff 30 with 22 stars shows 8), and all
        // other items and lines are hidden.
        if (LevelConfig.CurChapter != 0 && LevelDataHandler.Data.StageDic[LevelConfig.CurChapter * 8].Difficulty == -1 && StaticInfo.Setting.pn.star < LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Diff)
        {
            _pool[0].SetLockChapter(LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Diff - StaticInfo.Setting.pn.star);
            for (int j = 1; j < _pool.Count; j++)
            {
                _pool[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < _lineList.Count; j++)
            {
                _lineList[j].gameObject.SetActive(false);
            }
        }
    }
    public void SetLineActive(int index, bool isActive)
    {
        _lineList[index].gameObject.SetActive(isActive);
    }

    public UILevelItem GetNewLevel(int index)
    {
        return _pool[index];
    }
}
