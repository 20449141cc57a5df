/*
 * Helper picker panel with two tabs. The right tab lists system-recommended players, and the left
 * tab lists friends, four per page, from _rankList. Init requests recommendations. If none of them
 * is the current helper, or IsRankNull is true, it switches to the friends tab and requests
 * friends. Clicking a bar sends a select or deselect request for that bar's id. The reply flips
 * that bar's isCurrentHelp, clears the others and stores the helper's info and bonus in
 * StaticInfo. FrameSelete is a highlight frame placed over the selected bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEndlessHelp : UIEndlessSwitch
{
    public Transform FrameSelete;
    public UILabel LabTip;
    public UICommonBtn BtnRule;

    private List<UIHelpBar> _helpBars;
    private UIHelpBar _curClickBar;
    private List<Rank> _rankList;

    private Vector3 _seletePosition;

    private UIEndlessRuleNew _rule;

    private bool isHelp = false;
	
    public override void Init()
    {
        base.Init();
        isHelp = false;
        LabTip.text = "选择一名好友可以在游戏中为你助战，结算还能有积分加成哦！";
        BtnRule.LabText.text = "玩法规则";
        BtnRule.SetCallBack(ClickRuleCallback);
        
        // Clears any helper left from a previous visit; the recommendation reply or the select
        // reply sets it again.
        StaticInfo.ChallengeHelpInfo = null;
        StaticInfo.ChallengeAddition = 0;
        // Starts on the right tab; later code compares _seleteObj with BtnLeft to tell which tab
        // is active.
        _seleteObj = BtnRight;
        _helpBars = new List<UIHelpBar>();
        _uiLoadMoreBtn = new UILoadMoreBtn[2];
        NetWorkEndless.DefaultCenter().NetWorkingNew(2508, GetSystemSccess);
        if (StaticInfo.playerguideManage != null)
        {
            // Invoke with zero delay defers the guide check instead of running it inside Init.
            Invoke("chick", 0);
        }
    }
    private void chick()
    {
        StaticInfo.playerguideManage.CheckGuide();
    }
    protected override void ClickLeftCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (IsRepeatClick(obj))
        {
            return;
        }
        SetSwitchBtnState("haoyouzhuzhan2", "xitongtuijian1", 1, -1);
        NetWorkEndless.DefaultCenter().NetWorkingNew(2507, GetFriendSuccess);
    }

    protected override void ClickRightCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (IsRepeatClick(obj))
        {
            return;
        }
        SetSwitchBtnState("haoyouzhuzhan1", "xitongtuijian2", -1, 1);
        SetLoadMoreBtnActive(false);
        // Recommendations also go to GetFriendSuccess, which tells the two lists apart by
        // _seleteObj.
        NetWorkEndless.DefaultCenter().NetWorkingNew(2508, GetFriendSuccess);
    }

    protected override void ClickPageCallback(GameObject obj)
    {
        // After the inherited handler has changed the page, the bars are refilled for that page.
        base.ClickPageCallback(obj);
        RefreshFriendHelpData();
        Grid.Reposition();
    }

    private void ClickHelpCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (_curClickBar != null)
        {
            _curClickBar.SetUnSelete();
        }
        _curClickBar = obj.GetComponent<UIHelpBar>();
        NetWorkEndless.DefaultCenter().HelpID = _curClickBar.ID;
        // Sends the opposite of the bar's current state, so clicking the current helper deselects
        // that player.
        NetWorkEndless.DefaultCenter().isHelp = !_curClickBar.isCurrentHelp;
        NetWorkEndless.DefaultCenter().NetWorkingNew(2510, SelectFriendSuccess);
    }

    /// <summary>
    /// Handles the recommendation reply requested by Init. If several ranks carry isCurrentHelp,
    /// the last of them sets StaticInfo.
    /// </summary>
    private void GetSystemSccess(object obj)
    {
        bool isCurrentHelp = false;
        ChallengeRespone res = obj as ChallengeRespone;
        if (res.result.result == 0)
        {
            for (int i = 0; i < res.ranks.Count; i++)
            {
                if (res.ranks[i].isCurrentHelp )
                {
                    isCurrentHelp = true;
                    StaticInfo.ChallengeHelpInfo = res.ranks[i].baseInfo;
                    StaticInfo.ChallengeAddition = res.ranks[i].addition;
                }
            }
            // Falls back to the friends tab when no recommended player is the current helper or
            // when IsRankNull is true.
            if(!isCurrentHelp || IsRankNull(res.ranks))
            {
                _seleteObj = BtnLeft;
                SetSwitchBtnState("haoyouzhuzhan2", "xitongtuijian1", 1, -1);
                NetWorkEndless.DefaultCenter().NetWorkingNew(2507, GetFriendSuccess);
            }
            else
            {
                SetSwitchBtnState("haoyouzhuzhan1", "xitongtuijian2", -1, 1);
                RefreshSystemBars(res.ranks);
                Grid.Reposition();
                CheckClickHelp();
                // Springs the grid's parent panel to the fixed position (351, -7, 0) at strength
                // 13.
                SpringPanel.Begin(Grid.transform.parent.gameObject, new Vector3(351, -7, 0), 13f);
            }
        }
        else
        {
            CommonConfirm.ShowWindow(res.result.result,GameObject.Find("WindownAnchor"));
        }
    }

    private void GetFriendSuccess(object obj)
    {
        ChallengeRespone res = obj as ChallengeRespone;
        if (res.result.result == 0)
        {
            // With no ranks, hides the frame, passes all bars to SetInActiveBar and leaves
            // _rankList unchanged.
            if (IsRankNull(res.ranks))
            {
                FrameSelete.gameObject.SetActive(false);
                SetInActiveBar(_helpBars, 0, _helpBars.Count);
                return;
            }
            else
            {
                // The left tab keeps the whole list for paging; the right tab shows every
                // recommendation at once.
                if (_seleteObj == BtnLeft)
                {
                    _rankList = res.ranks;
                    RefreshFriendHelpData();
                }
                else
                {
                    RefreshSystemBars(res.ranks);
                }
                Grid.Reposition();
                CheckClickHelp();
                SpringPanel.Begin(Grid.transform.parent.gameObject, new Vector3(351, -7, 0), 13f);
            }
        }
        else
        {
            CommonConfirm.ShowWindow(res.result.result, GameObject.Find("WindownAnchor"));
        }
    }

    private void SelectFriendSuccess(object obj)
    {
        ChallengeRespone res = obj as ChallengeRespone;
        if (res.result.result == 0)
        {
            // Looks up the clicked id, ignoring case, so that _curClickBar points at the bar in
            // _helpBars that carries it.
            string id = _curClickBar.ID;
            for (int i = 0; i < _helpBars.Count; i++)
            {
                if (string.Compare(_helpBars[i].ID, id, true) == 0)
                {
                    _curClickBar = _helpBars[i];  
                    break;
                }
            }
            // Toggles every bar matching that id and sets all other bars to false. Example: A is
            // the helper and B is clicked, so isHelp is sent as true; on success B becomes true
            // and A false.
            for (int i = 0; i < _helpBars.Count; i++)
            {
                if (string.Compare(_helpBars[i].ID, _curClickBar.ID, true) == 0)
                {
                    Debug.Log(" _helpBars[i].isCurrentHelp " + _helpBars[i].isCurrentHelp);
                    _helpBars[i].isCurrentHelp = !_helpBars[i].isCurrentHelp;
                    _curClickBar.isCurrentHelp = _helpBars[i].isCurrentHelp;
                }
                else
                {
                    _helpBars[i].isCurrentHelp = false;
                }
            }
            if (_curClickBar.isCurrentHelp)
            {
                _curClickBar.SetSelete();
                _seletePosition = _curClickBar.M_Transform.localPosition;
                SetSeleteFramPosition(_seletePosition);
                // Records 0 for the friends tab and 1 for the recommendation tab.
                StaticInfo.IsMyFriendHelp = _seleteObj == BtnLeft ? 0 : 1;
                StaticInfo.ChallengeHelpInfo = res.baseInfo;
                StaticInfo.ChallengeAddition = res.addition;
            }
            else
            {
                StaticInfo.ChallengeHelpInfo = null;
                StaticInfo.ChallengeAddition = 0;
                FrameSelete.gameObject.SetActive(false);
            }
        }
        else
        {
            CommonConfirm.ShowWindow(res.result.result, GameObject.Find("WindownAnchor"));
        }
        // Runs the guide check after every reply, whether it succeeded or failed.
        if (StaticInfo.playerguideManage != null)
        {
            Invoke("chick", 0);
        }
    }

    /// <summary>
    /// Used when a bar is first created, so the click callback is attached once; bars that are
    /// reused only get new info.
    /// </summary>
    private void SetBarInfo(Rank rank, int index)
    {
        SetBarNotCallback(rank, index);
        _helpBars[index].SetClickCallback(ClickHelpCallback);
    }

    private void SetBarNotCallback(Rank rank, int index)
    {
        _helpBars[index].SetInfo(rank);
        _helpBars[index].name = (index+1).ToString();
    }

    /// <summary>
    /// Selects the first active bar flagged as helper. If there is none, it clears _curClickBar and
    /// hides the frame.
    /// </summary>
    private void CheckClickHelp()
    {
        for (int i = 0; i < _helpBars.Count; i++)
        {
            if (_helpBars[i].gameObject.activeSelf && _helpBars[i].isCurrentHelp)
            {
                _helpBars[i].SetSelete();
                _curClickBar = _helpBars[i];
                SetSeleteFramPosition(_helpBars[i].M_Transform.localPosition);
                return;
            }
        }
        _curClickBar = null;
        FrameSelete.gameObject.SetActive(false);
    }

    private void SetSeleteFramPosition(Vector3 position)
    {
        FrameSelete.gameObject.SetActive(true);
        // Adds the grid's local position to the bar's position inside the grid.
        FrameSelete.localPosition = position + Grid.transform.localPosition;
    }

    /// <summary>
    /// Fills the bars for _curPage from _rankList, four per page. Example: with 10 ranks, page 1
    /// uses indices 4 to 7, and page 2 uses 8 and 9 because endIndex is clamped to 10. The first
    /// call creates the bars and sets the page buttons from the total count. Later calls hide all
    /// bars, then show only those the page needs, creating more when short.
    /// </summary>
    private void RefreshFriendHelpData()
    {
        int j = 0;
        int endIndex = (_curPage+1) * 4;
        endIndex = endIndex > _rankList.Count ? _rankList.Count : endIndex;
        if (_helpBars.Count == 0)
        {
            for (int i = _curPage*4; i < endIndex; i++)
            {
                _helpBars.Add(UITool.CreatGameObjectAssetBundle<UIHelpBar>("HelpBar", Grid.gameObject));
                SetBarInfo(_rankList[i], j);
                j++;
            }
            InitPageBtn(_rankList.Count);
            CheckPage();
            return;
        }
        for (int i = 0; i < _helpBars.Count; i++)
        {
            _helpBars[i].gameObject.SetActive(false);
        }
        bool isFind = false;
        for (int i = _curPage*4; i < endIndex; i++)
        {
            if (j >= _helpBars.Count)
            {
                _helpBars.Add(UITool.CreatGameObjectAssetBundle<UIHelpBar>("HelpBar", Grid.gameObject));
                SetBarInfo(_rankList[i], j);
            }
            _helpBars[j].SetInfo(_rankList[i]);
            _helpBars[j].gameObject.SetActive(true);
            // Marks the bar whose id equals the stored helper's uid; the frame goes to the
            // position saved at selection, not to this bar's own position.
            if (!isFind && StaticInfo.ChallengeHelpInfo != null && _helpBars[j].ID == StaticInfo.ChallengeHelpInfo.user.uid)
            {
                _helpBars[j].SetSelete();
                SetSeleteFramPosition(_seletePosition);
                isFind = true;
            }
            j++;
        }
        
        CheckPage();
        if (!isFind)
        {
            FrameSelete.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reuses the existing bars for recommendations, creates the missing ones with click callbacks,
    /// and passes the surplus to SetInActiveBar. Example: 6 bars and 3 ranks fill bars 0 to 2 and
    /// pass the range 3 to 6.
    /// </summary>
    private void RefreshSystemBars(List<Rank> ranks)
    {
        if (_helpBars.Count < ranks.Count)
        {
            for (int i = 0; i < _helpBars.Count; i++)
            {
                SetBarNotCallback(ranks[i], i);
                _helpBars[i].gameObject.SetActive(true);
            }
            for (int i = _helpBars.Count; i < ranks.Count; i++)
            {
                _helpBars.Add(UITool.CreatGameObjectAssetBundle<UIHelpBar>("HelpBar", Grid.gameObject));
                SetBarInfo(ranks[i], i);
                _helpBars[i].gameObject.SetActive(true);
            }
        }
        else if (_helpBars.Count >= ranks.Count)
        {
            for (int i = 0; i < ranks.Count; i++)
            {
                SetBarNotCallback(ranks[i], i);
                _helpBars[i].gameObject.SetActive(true);
            }
            SetInActiveBar(_helpBars, ranks.Count, _helpBars.Count);
        }
        if (StaticInfo.playerguideManage != null)
        {
            StaticInfo.playerguideManage.CheckGuide();
        }
    }

    private void ClickRuleCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // The rule window is built and filled once and then reopened; its Close only deactivates
        // it.
        if (_rule == null)
        {
            _rule = UITool.CreatGameObjectAssetBundle<UIEndlessRuleNew>("EndlessRule", GameObject.Find("WindownAnchor"));
            _rule.Init("无尽模式规则说明", "[00FFFF]玩法简介：[-]\n\n1.挑战无尽的战斗，赢取无限的奖励！\n\n2.单局获得积分越高，结算奖励越丰厚！\n\n3.每周一0点对全服排行榜结算，届时会发放额外的排名奖励！\n\n4.排名越高奖励越丰厚，小伙伴们一起加油吧！\n\n[00FFFF]排名奖励：");
            _rule.Open();
        }
        else
        {
            _rule.Open();
        }
    }
}
