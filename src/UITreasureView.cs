/*
 * Runs the treasure draw window. OpenView sets up the background, the state machine, the buttons
 * and the diamond tab, then requests server time. GetServerTime then sets the free button and
 * fetches the bulletin data if it is not cached yet. Update mirrors the current balance and its
 * affordability and scrolls the bulletin. Tab clicks swap the gold and diamond config and panel
 * offsets. A draw click blocks further clicks and sends a request; on success it starts the
 * shuffle state machine with the returned gifts. Destroying the view clears IsTreasure and
 * unregisters networking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITreasureView : MonoBehaviour 
{
	public GameObject MainView;
	public TweenScale TweScale;
	public UIRewardView RewardView;
	public UIShuffleView ShuffleView;
	public UIBulletinBoard PublicCtrl;
	public UITreasureBtnManage BtnManage;
	public UILabel LabSlipTip;
	public UISprite SprMoneyIcon;
	public UILabel LabMoneyValue;

	[HideInInspector]
	public List<Gift> DrawRewardLift;
    public GameObject Cover;
	public UIViewport Viewport;
	public UIShowSpecialView SpecialView;

	private GameObject _curSwitchBtn;

    void OnDestroy()
	{
		TreasureConfig.IsTreasure = false;
        NetWorkTreasure.DefaultCenter().NetWorkUnregister();
    }

	void Update()
	{
		// Any value other than the diamond button, including null, shows the gold balance.
		if (_curSwitchBtn == BtnManage.SwitchDiamond.gameObject)
		{
			LabMoneyValue.text = StaticInfo.Setting.pn.lottery.ToString();
			BtnManage.SetTextColour(StaticInfo.Setting.pn.lottery);
		}
		else
		{
			LabMoneyValue.text = StaticInfo.Setting.pn.gold.ToString();
			BtnManage.SetTextColour(StaticInfo.Setting.pn.gold);
		}
		PublicCtrl.UpdateBoard();
	}

	private void ClickSwitchCallback(GameObject obj)
	{
		// Clicking the tab that is already selected does nothing.
		if (_curSwitchBtn == obj) { return; }
		StaticInfo.UIMusicSource.PlayEffect(49);
		_curSwitchBtn = obj;
		// ViewState 1 goes with the diamond tab, so this branch switches to gold, which never
		// offers the free button. Any other state switches to diamond.
		if (NetWorkTreasure.DefaultCenter().ViewState == 1)
		{
			BtnManage.SetSwitchGold();
			BtnManage.SetBtnActive(false);
			NetWorkTreasure.DefaultCenter().ViewState = 0;
			BtnManage.SetDrawInfo(StaticInfo.TreasureConfig.giftGold[0].cost[0],
				StaticInfo.TreasureConfig.giftGold[0].moreCost[0],StaticInfo.Setting.pn.gold, SprMoneyIcon);
			RewardView.Refresh(StaticInfo.TreasureConfig.giftGold);

			RewardView.SetPanelLeftOffset();
			// checkguide is invoked by name, so it must keep that name.
			Invoke("checkguide",0.5f);
		}
		else
		{
			// Server time is requested again so that GetServerTime re-evaluates the free button
			// for the diamond tab.
			NetWorkTreasure.DefaultCenter().NetWorkingNew(530, GetServerTime);
			BtnManage.SetSwitchDiamond();
			NetWorkTreasure.DefaultCenter().ViewState = 1;

			BtnManage.SetDrawInfo(StaticInfo.TreasureConfig.giftDiamod[0].cost[0],
				StaticInfo.TreasureConfig.giftDiamod[0].moreCost[0],StaticInfo.Setting.pn.lottery, SprMoneyIcon);
			RewardView.Refresh(StaticInfo.TreasureConfig.giftDiamod);

			RewardView.SetPanelRightOffset();
		}
	}

    private void ClickDrawCallback(GameObject obj)
    {
		// IsCanClick is restored here only on failure. On success this method leaves it false.
		if (BtnManage.IsCanClick)
		{
			BtnManage.IsCanClick = false;
			// Buttons are told apart by GameObject name. Any name other than the one-draw or
			// ten-draw name counts as a draw of five.
			if (obj.name == "04_BtnDrawOne")
			{
				NetWorkTreasure.DefaultCenter().DrawCount = 1;
			} else  if (obj.name == "06_BtnDrawTen")
			{
				//activity
				NetWorkTreasure.DefaultCenter().ViewState = 3;
				NetWorkTreasure.DefaultCenter().DrawCount = 10;
			} else 
			{
				NetWorkTreasure.DefaultCenter().DrawCount = 5;
			}
			NetWorkTreasure.DefaultCenter().NetWorkingNew(2301, NetWorkDraw);
		}
    }

	private void NetWorkDraw(object obj)
	{
		SnatchRespone re = obj as SnatchRespone;
		if (re.result.result == 0)
		{
			StaticInfo.UIMusicSource.PlayEffect(49);

			// A ten draw is the free one. On success or failure, the player is then marked as
			// having used it, ViewState returns to 1 and the free button hides.
			if (NetWorkTreasure.DefaultCenter().DrawCount == 10)
			{
				NetWorkTreasure.DefaultCenter().ViewState = 1;
				StaticInfo.Setting.pn.isDrawMaterail = 1;
				BtnManage.SetBtnActive(false);
			}

			// The preview grid is hidden and the cover is shown, the state machine restarts at
			// state 0, and the returned gifts are stored and added to the bulletin.
			RewardView.SetViewActive(false);
            Cover.SetActive(true);
			ShuffleView.StartFSM();
			DrawRewardLift  = re.gifts;
			PublicCtrl.AddData(re.gifts);
		}
		else
		{
			if (NetWorkTreasure.DefaultCenter().DrawCount == 10)
			{
				CommonConfirm.ShowWindow(re.result.result, GameObject.Find("WindownAnchor"));
				NetWorkTreasure.DefaultCenter().ViewState = 1;
				StaticInfo.Setting.pn.isDrawMaterail = 1;
				BtnManage.SetBtnActive(false);
			}
			else
			{
				UIWarnDialogNew dialog = UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
				// Result 101 opens the gold purchase dialog and 176 the lottery purchase dialog.
				// Other codes use the shared confirm window.
				if (re.result.result == 101)
				{
					StaticInfo.UIMusicSource.PlayEffect(57);
					dialog.Init("您的金币不足哦，赶快去购买吧！", "购买金币", dialog.OpenStoreGold);
				}
				else if (re.result.result == 176)
				{
					StaticInfo.UIMusicSource.PlayEffect(57);
					dialog.Init("您的彩券不足哦，赶快去购买吧！", "购买彩券", dialog.OpenStoreLottery);
				}
				else
				{
					CommonConfirm.ShowWindow(re.result.result, GameObject.Find("WindownAnchor"));
				}
			}
			BtnManage.IsCanClick = true;
		}
		TreasureConfig.ViewCamera.depth = 0;
	}

	private void BtnBackOfViewCallBack(GameObject obj)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Clears references and returns the scene type to Cover unless in the garage. Destroy then
		// triggers OnDestroy's cleanup.
		_curSwitchBtn = null;
		DrawRewardLift = null;
        Cover = null;
		if (UISkipScript.curSceneType != UISkipScript.Type.Garage)
		{
			UISkipScript.curSceneType = UISkipScript.Type.Cover;
		}
		TreasureConfig.IsTreasure = false;
		Destroy(gameObject);
	}

	private void GetPublicInfo(object obj)
	{
		SnatchInfo info = obj as SnatchInfo;
		// Success caches the info in the shared center, so GetServerTime does not request it
		// again.
		if (info.result.result == 0)
        {
			NetWorkTreasure.DefaultCenter().Data = info;
		}
        else
        {
			CommonConfirm.ShowWindow(info.result.result, GameObject.Find("WindownAnchor"));
		}
	}

	public void OpenView()
    {
		// The view opens on the diamond tab, which matches ViewState 1.
		NetWorkTreasure.DefaultCenter().ViewState = 1;
		NetWorkTreasure.DefaultCenter().NetWorkingNew(530, GetServerTime);

		// Both the background's close action and the cover use BtnBackOfViewCallBack.
		new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView)).SetCommonBgInfo(710, 420,
				new Vector3(-49, 32, 0), BtnBackOfViewCallBack);
		new CommonCover(gameObject).OpenNotAlpha(BtnBackOfViewCallBack);
        Cover.SetActive(false);

		// Init only registers the states. StartFSM runs after a successful draw.
		ShuffleView.Init(new TreasureStateManager(this));

		LabSlipTip.text = "滑动预览极品奖励：";
		_curSwitchBtn = BtnManage.SwitchDiamond.gameObject;
		BtnManage.SetSwitchDiamond();
		BtnManage.SetDrawInfo(StaticInfo.TreasureConfig.giftDiamod[0].cost[0],
			StaticInfo.TreasureConfig.giftDiamod[0].moreCost[0],StaticInfo.Setting.pn.lottery, SprMoneyIcon);
		RewardView.Init(StaticInfo.TreasureConfig.giftDiamod);

		// Both tabs share one callback and all three draw buttons share another. Each tells its
		// sender apart by the object passed in.
		BtnManage.SwitchGold.SetCallBack(ClickSwitchCallback);
		BtnManage.SwitchDiamond.SetCallBack(ClickSwitchCallback);
		BtnManage.DrawOne.SetCallBack(ClickDrawCallback);
        BtnManage.DrawFive.SetCallBack(ClickDrawCallback);
		BtnManage.DrawTen.SetCallBack(ClickDrawCallback);
		TweScale.duration = 0.5f;
		// When the opening scale tween ends, the scene type becomes lottery unless in the garage,
		// and the guide check runs.
		EventDelegate.Add(TweScale.onFinished, () =>
		{
			if (UISkipScript.curSceneType != UISkipScript.Type.Garage)
			{
				UISkipScript.curSceneType = UISkipScript.Type.lottery;
			}

			StaticInfo.playerguideManage.CheckGuide();
		});
		// The viewport renders from the garage camera when opened from the garage, and from the
		// main camera otherwise. Its own camera is shared through TreasureConfig so other code can
		// change its depth.
		Viewport.sourceCamera = GameObject.Find(
			UISkipScript.curSceneType == UISkipScript.Type.Garage ? "EnhanceCamera": "Camera_main").GetComponent<Camera>();
		TreasureConfig.ViewCamera = Viewport.gameObject.GetComponent<Camera>();
		TreasureConfig.IsTreasure = true;
		TweScale.PlayForward();
    }

	private void GetServerTime(object obj)
	{
		NET_SERVERTIME time = obj as NET_SERVERTIME;
		// If the reply is not server time, ServerTime keeps its old value, but the free button and
		// the public data are still handled.
		if (time != null)
		{
			StaticInfo.ServerTime = time.localTime;
		}
		else
		{
			Debug.LogError("获取服务器时间失败。");
		}
		BtnManage.SetFreeDrawBtn();
		// Public bulletin data is fetched only while the shared center holds none.
		if (NetWorkTreasure.DefaultCenter().Data == null)
		{
			NetWorkTreasure.DefaultCenter().NetWorkingNew(2300, GetPublicInfo);
		}
	}

	private void checkguide()
	{
		StaticInfo.playerguideManage.CheckGuide();
	}
}
