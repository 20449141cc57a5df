/*
 * Add-friend popup that checks the typed nickname or ID locally, then runs two requests in turn:
 * find (163) with the typed text, then invite (161) with the uid of the first match. It also lists
 * recommended players from request 131, which are cached on the shared NetWorkFriend.RecommendList
 * and rebuilt by the refresh button. FriendConfig.IsClick lets only one of these request chains
 * run at a time.
 */
using UnityEngine;




public class UIAddFriend : MonoBehaviour

{

	public GameObject MainView;

	public UICommonBtn BtnAddFriend;

	public UICommonBtn BtnShare;
	
	public UICommonBtn BtnAddYiXin;

	public UILabel LabTitle;

	public UILabel LabViewTitle;
	public UILabel LabRecommendTitle;

	public UILabel LabID;

	public UIInput M_UIInput;

	public TweenScale TweScale;

	public UIGrid Grid;

	public UILabel LabIsNull;

   	public UIScrollBar slider;
	public UIPanel panel;
	public UIScrollView scrollView;

	private string _friendID;

	/// <summary>
	/// Stays null until CreateBar runs; CheckData relies on that to build the bars only once.
	/// </summary>
	private UIRecommendBar[] RecommendBars;
	
	

	void Start()

	{
		CommonBgController commonFrame = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg",this.MainView));
		commonFrame.SetCommonBgInfo(784,450,Close);
		CommonCover commonCover = new CommonCover(this.gameObject);
		commonCover.OpenNotAlpha(Close);
		LabTitle.text = FriendConfig.FRIEND_ADD_FIND;

		LabViewTitle.text = FriendConfig.FRIEND_ADD_TITLE;

		LabRecommendTitle.text = FriendConfig.FRIEND_ADD_RECOMMEND;

		BtnShare.LabText.text = FriendConfig.FRIEND_ADD_SHARE;

		BtnAddYiXin.LabText.text = FriendConfig.FRIEND_ADD_YIXIN;

		LabID.text = FriendConfig.FRIEND_ADD_MYID_TIP + StaticInfo.Setting.pn.uid;

		BtnAddFriend.LabText.text = FriendConfig.FRIEND_ADD;//发送邀请

		BtnAddFriend.SetCallBack(ClickAddFriend);
		
		slider.value = 0;
		slider.barSize = 0.327f;

		// A cached list is used at once; otherwise request 131 is sent and CheckData polls every
		// 0.1 seconds, starting now, until GetRecommendFriend stores the reply.
		if (NetWorkFriend.DefaultCenter().RecommendList == null)
		{
			NetWorkFriend.DefaultCenter().NetWorkingNew(131, GetRecommendFriend);
			InvokeRepeating("CheckData", 0, 0.1f);
		}
		else
		{
			CreateBar();
		}
	}



    public void Open()

    {

		M_UIInput.value = string.Empty;

		M_UIInput.defaultText = FriendConfig.FRIEND_ADD_INPUT_TIP;

		NetWorkFriend.DefaultCenter().FriendUid = string.Empty;

        this.gameObject.SetActive(true);

		TweScale.PlayForward();

    }

    #region 按钮事件

	private void Close(GameObject obj)

    {
        StaticInfo.UIMusicSource.PlayEffect(50);
		TweScale.ResetToBeginning();
		// Dropping the cached list makes the next popup fetch fresh recommendations.
		if (NetWorkFriend.DefaultCenter().RecommendList != null)
		{
			NetWorkFriend.DefaultCenter().RecommendList = null;
		}
        Destroy(gameObject);
    }

	private void ClickAddFriend(GameObject obj)

    {
        // Every early return below sets the gate back to true, or the button would stay locked.
        if (FriendConfig.IsClick)
        {
            FriendConfig.IsClick = false;
            if (M_UIInput.value == string.Empty)
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                SetTip(FriendConfig.FRIEND_ADD_NONULL);//返回空
                FriendConfig.IsClick = true;
                return;
            }
            if (M_UIInput.value == StaticInfo.Setting.pn.nickName || M_UIInput.value == StaticInfo.Setting.pn.uid)
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                SetTip(FriendConfig.FRIEND_ADD_NOMY);//返回全等
                FriendConfig.IsClick = true;
                return;
            }
            // DataList also holds pending incoming requests, so a player who has sent a request is
            // reported as already a friend.
            for (int i = 0; i < FriendsDataHandler.DataList.Count; i++)
            {
                if (M_UIInput.value == FriendsDataHandler.DataList[i].NickName || M_UIInput.value == FriendsDataHandler.DataList[i].Uid)
                {
                    StaticInfo.UIMusicSource.PlayEffect(57);
                    SetTip(FriendConfig.FRIEND_ADD_HAD);//返回已是好友
                    FriendConfig.IsClick = true;
                    return;
                }
            }
            // FindFriend sends this typed text in the nickname field.
            NetWorkFriend.DefaultCenter().FriendUid = M_UIInput.value;
            NetWorkFriend.DefaultCenter().NetWorkingNew(163, FindFriendSuccess);
        }
    }

    #endregion



    private void FindFriendSuccess(object obj)

    {

        NET_FIND_FRIEND p = obj as NET_FIND_FRIEND;

        if (p.result.result == 0)

        {

            // A zero result is taken to carry at least one match; its uid replaces the typed text
            // so that FriendRequest sends it as friend_id.
            NetWorkFriend.DefaultCenter().FriendUid = p.list[0].uid;

            NetWorkFriend.DefaultCenter().NetWorkingNew(161, AddFriendSuccess);

        }

        else

        {

            CommonConfirm.ShowWindow(p.result.result, GameObject.Find("WindownAnchor"));

            M_UIInput.value = string.Empty;

            FriendConfig.IsClick = true;

        }

    }

    private void AddFriendSuccess(object obj)

    {

        StaticInfo.UIMusicSource.PlayEffect(49);

        NET_FRIENDREQUEST p = obj as NET_FRIENDREQUEST;

        // Only the first result is read, matching the single friend_id that was sent.
        if (p.result[0] == 0)

        {

            SetTip(FriendConfig.FRIEND_ADD_SUCCESS);

        }

        else

        {

            CommonConfirm.ShowWindow(p.result[0], GameObject.Find("WindownAnchor"));

            M_UIInput.value = string.Empty;

        }

        // Reset on both outcomes, which ends the find-then-invite chain.
        FriendConfig.IsClick = true;
    }

	private void GetRecommendFriend(object obj)
	{
		FriendRespone p = obj as FriendRespone;
		NetWorkFriend.DefaultCenter().RecommendList = p.easyInfo;
    }
	private void CheckData()
	{
		// Until the list arrives, each tick shows the empty tip; once the bars are built the tip
		// is hidden and polling stops.
		if (NetWorkFriend.DefaultCenter().RecommendList != null && RecommendBars == null)
		{
			CreateBar();
			LabIsNull.gameObject.SetActive(false);
			CancelInvoke("CheckData");
		}
		else
		{
			LabIsNull.text = FriendConfig.FRIEND_ADD_ISNULL;
			LabIsNull.gameObject.SetActive(true);
		}
	}
	private void CreateBar()
	{
		RecommendBars = new UIRecommendBar[NetWorkFriend.DefaultCenter().RecommendList.Count];
		for (int i = 0; i < RecommendBars.Length; i++)
		{
			RecommendBars[i] = UITool.CreatGameObjectAssetBundle<UIRecommendBar>("RecommendBar", Grid.gameObject);
			// Bars are named from 10 up and the refresh button is named one past the next free
			// number: with 3 entries the bars are 10, 11 and 12 and the button is 14.
			RecommendBars[i].name = (i + 10).ToString();
			RecommendBars[i].Init(NetWorkFriend.DefaultCenter().RecommendList[i]);
			RecommendBars[i].action = PlayRepositoin;
		}
		GameObject temp = UITool.CreatGameObjectAssetBundle("ArenaRefreshBtn", Grid.gameObject);
		temp.name = (RecommendBars.Length+ 11).ToString();
		BtnCallBack.SetCallBack(temp, RefreshBar);
		Grid.Reposition();
	}

	
	private void RefreshBar(GameObject obj)
	{
		if (FriendConfig.IsClick)
		{
			FriendConfig.IsClick = false;
			NetWorkFriend.DefaultCenter().NetWorkingNew(131, RefreshBarRespone);
		}
	}
	private void RefreshBarRespone(object obj)
	{
		FriendRespone p = obj as FriendRespone;
		NetWorkFriend.DefaultCenter().RecommendList = p.easyInfo;
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Destroy takes effect after the current update loop, so childCount stays fixed while
		// looping. The old refresh button is removed too, since CreateBar adds a new one.
		for (int i = 0; i < Grid.transform.childCount; i++)
		{
			Destroy(Grid.transform.GetChild(i).gameObject);
		}
		RecommendBars = null;
		PlayRepositoin();
		CreateBar();
		PlayRepositoin();
		FriendConfig.IsClick = true;
	}

    private void SetTip(string str)
    {
        BalloonTipContainer container = new BalloonTipContainer();
        container.OpenOneTip(str);
        M_UIInput.value = string.Empty;
    }

	public void PlayRepositoin()
	{
		panel.Refresh();
		scrollView.ResetPosition();
		// Asks the grid to lay out its children again on its next update.
		Grid.repositionNow = true;
	}

}
