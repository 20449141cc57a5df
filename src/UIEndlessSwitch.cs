/*
 * Base for endless-mode panels that switch between two lists with a left and a right button and
 * page long lists with load-more buttons. The two click handlers are empty virtual hooks.
 * IsRepeatClick filters a tap on the current choice, SetSwitchBtnState redraws both buttons, and
 * InitPageBtn with CheckPage drive paging. _uiLoadMoreBtn must be allocated by a derived class
 * before InitPageBtn, since this class never creates the array.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEndlessSwitch : UIEndlessBase 
{
    public GameObject BtnLeft;

    public GameObject BtnRight;

	
	public UILabel LabIsNullTip;

    protected GameObject _seleteObj;

    protected int _curPage;

    protected int _pageCount;

    protected UILoadMoreBtn[] _uiLoadMoreBtn;

    void Awake()
    {
        BtnCallBack.SetCallBack(BtnLeft, ClickLeftCallback);
        BtnCallBack.SetCallBack(BtnRight, ClickRightCallback);
        _curPage = 0;
        _pageCount = 0;
    }

    protected virtual void ClickLeftCallback(GameObject obj) { }

    protected virtual void ClickRightCallback(GameObject obj) { }

    /// <summary>
    /// Returns false and remembers obj on the first tap, and true when the same object is tapped
    /// again.
    /// </summary>
    protected bool IsRepeatClick(GameObject obj)
    {
        if (_seleteObj == obj)
        {
            return true;//如果是重复选择
        }
        _seleteObj = obj;
        return false;
    }

    protected void SetSwitchBtnState(string leftStr, string rightStr, int leftDepth, int rightDepth)
    {
        // Each button needs at least two child sprites: index 0 shows selection and index 1 gets
        // the Wujin_ name built from the string.
        UISprite[] left = BtnLeft.GetComponentsInChildren<UISprite>();
        UISprite[] right = BtnRight.GetComponentsInChildren<UISprite>();

        left[1].spriteName = string.Format("Wujin_{0}", leftStr);
        right[1].spriteName = string.Format("Wujin_{0}", rightStr);
        // A leftDepth of 1 marks the left button as selected, and any other value marks the right
        // one.
        if (leftDepth == 1)
        {
            left[0].spriteName = "Wujin_xuanzhong";
			right[0].spriteName = "Wujin_weixuanzhong";
        }
        else
        {
			left[0].spriteName = "Wujin_weixuanzhong";
            right[0].spriteName = "Wujin_xuanzhong";
        }
        left[0].depth = leftDepth;
        right[0].depth = rightDepth;
    }

    protected bool IsRankNull<T>(T data)
    {
        if (data == null)
        {
            LabIsNullTip.gameObject.SetActive(true);
            return true;
        }
        else
        {
            LabIsNullTip.gameObject.SetActive(false);
            return false;
        }
    }

    protected void InitPageBtn(int count)
    {
        if (count < 4)
        {
            return;
        }
        // Integer division by 4: 9 entries give 2 pages, while fewer than 4 returned earlier and
        // left _pageCount unchanged.
        _pageCount = count / 4;
        for (int i = 0; i < _uiLoadMoreBtn.Length; i++)
        {
            _uiLoadMoreBtn[i] = UITool.CreatGameObjectAssetBundle<UILoadMoreBtn>("LoadMoreBtn", Grid.gameObject);
            _uiLoadMoreBtn[i].Init((UILoadMoreBtn.State)i);
            _uiLoadMoreBtn[i].name = (i * 5).ToString();
            _uiLoadMoreBtn[i].SetClickCallback(ClickPageCallback);
            _uiLoadMoreBtn[i].SetObjActive(false);
        }
    }

    protected virtual void ClickPageCallback(GameObject obj)
    {
        _curPage = obj.GetComponent<UILoadMoreBtn>().GetPageOperation(_curPage);
        CheckPage();
    }
    protected void CheckPage()
    {
        // With one page or none, the buttons stay hidden as InitPageBtn left them. On the first
        // page only index 1 shows, and on the last page only index 0.
        if (_pageCount > 1)
        {
            if (_curPage == 0)
            {
                _uiLoadMoreBtn[0].SetObjActive(false);
                _uiLoadMoreBtn[1].SetObjActive(true);
            }
            else if (_curPage + 1 == _pageCount)
            {
                _uiLoadMoreBtn[0].SetObjActive(true);
                _uiLoadMoreBtn[1].SetObjActive(false);
            }
            else
            {
                SetLoadMoreBtnActive(true);
            }
        }
    }
    protected void SetLoadMoreBtnActive(bool active)
    {
        if (_pageCount > 0)
        {
            for (int i = 0; i < _uiLoadMoreBtn.Length; i++)
            {
                _uiLoadMoreBtn[i].SetObjActive(active);
            }
        }
    }

    protected void SetInActiveBar<T>(List<T> list, int start, int end) where T:MonoBehaviour
    {
        if (list.Count == 0)
        {
            return;
        }
        for (int i = start; i < end; i++)
        {
            list[i].gameObject.SetActive(false);
        }
    }
}
