/*
 * Runs a promotion race in one of three cup modes and decides when it ends. InitCallBack spawns
 * the league NPCs, sets the starting rank, and sets up the end point, timer and map for the chosen
 * mode, then marks init as finished. After that, Update refreshes the time display and the
 * player's rank each frame. It calls the matching End method once that mode's goal is met: a car
 * passing the end point, the countdown running out, or every NPC dying. Each End method sets
 * brain.isGameEnd, which stops the mode logic in Update, and hands a result list to the UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class PromotionPattern : GamePattern {
	/** 变量
	 * 1:引擎咆哮杯
	 * 2:杀手杯
	 * 3:逃亡杯
	 * ********************************/
	public enum PromotionModel {
		EngineCup,
		KillerCup,
		FleeCup,
	}
	public PromotionModel promotionModelID{get;set;}
	private float speedCupTime;
	private float curNpcPlaneDis = 700.0f;
	private List<CarControl> dieCarList;
	
	/// <summary>
	/// IsFinishInit reports completion only when this holds 2, the value InitCallBack sets last.
	/// </summary>
	private int initFinishState;
	private CreateRoad createRoad;
	/**********************************
	* Init 
	* *******************************/
	public PromotionPattern(){
	}
	
	public void Init(Brain brain, CreateRoad createRoad)
	{
	}
	
    public bool IsFinishInit()
    {
        if (initFinishState == 2)
            return true;
        else
            return false;
    }
	
    private void InitCallBack()
    {
		// 镜头效果开启
		StaticInfo.IsBeginEffectCamera = true;
		// 屏蔽操作 开启Demo
		StaticInfo.IsBeginOperationStatus = false;
        brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart();
		// Create Player
		int[] randCarIndex = new int[]{ 3,1,4,0,2,1,4,0,2,3,1,2 };
		float[] lastPosZOffect = new float[]{ 6.1f,6.0f ,10.1f,10.0f ,16.1f,16.0f ,22.1f,22.0f ,25.0f,28.1f,28.0f,34.0f };
		int createCarCount = 0;
		if(StaticInfo.LeaguePlayerList != null)
		{
			for(int i = 0;i < StaticInfo.LeaguePlayerList.Count;i++)
			{
				// 逃亡杯NPC不动 其他两种NPC正常前进运动
				bool moveGuideInputCallBack = false;
				if(promotionModelID == PromotionModel.FleeCup)
					moveGuideInputCallBack = true;
				brain.CreateAINPC(StaticInfo.LeaguePlayerList[i],randCarIndex[i], brain.carContorl.transform.position.z + lastPosZOffect[i], moveGuideInputCallBack);
			}
			createCarCount = StaticInfo.LeaguePlayerList.Count;
		}


		// Create All Create Object
		brain.playerRankNum = createCarCount + 1;
		brain.uiLogic.infoUIManage.OpenRanking(brain.playerRankNum);
		
		switch(promotionModelID)
		{
			case PromotionModel.EngineCup:
				brain.uiLogic.infoUIManage.OpenTime(true);
				// The expected distance is scaled up by the accelerations. For example,
				// expectedSpeed 50, expectedTime 60, I_Accelerating_Count 2 and rangeAdjust 1 give
				// 50 × 60 × (1 + 0.18 × 2 × 3 / 60) = 3054.
				brain.endPointPos = brain.levelImmobi.expectedSpeed * brain.levelImmobi.expectedTime * (1 + 0.18f * brain.levelConfig.I_Accelerating_Count * 3 / brain.levelImmobi.expectedTime) * brain.levelImmobi.rangeAdjust;
				
				// Create Map
				brain.map = new LitterMap();
				brain.map.CreateMap(brain.uiLogic.GamingPanel, brain.endPointPos, brain.playerRankNum);
				// Slot 0 holds the player and the remaining slots hold the AINPC cars in carLists
				// order. The array size requires carLists to hold no more than playerRankNum - 1
				// AINPC cars.
				brain.carLitterMapSpeed = new CarControl[brain.playerRankNum];
				brain.carLitterMapSpeed[0] = brain.carContorl;
				int arrayCount = 1;
				for(int i = 0;i < brain.carLists.Count;i++)
				{
					if(brain.carLists[i].carType == CarControl.CarType.AINPC)
					{
						brain.carLitterMapSpeed[arrayCount] = brain.carLists[i];
						arrayCount++;
					}
				}
				
			break;
			case PromotionModel.KillerCup:
				brain.uiLogic.infoUIManage.OpenTime(true);
				brain.endPointPos = 0;
				speedCupTime = 150.0f;
			break;
			case PromotionModel.FleeCup:
				brain.endPointPos = 0;
				brain.uiLogic.infoUIManage.OpenTime(true);
				dieCarList = new List<CarControl>();

			break;
		}
		
		brain.CreateOriginPoint(5.0f);
		// Create Road
		CreateRoadLogic();
        CreateRoadLogic();
		initFinishState = 2;
    }
	
	/**********************************
	* Update
	* *******************************/
	public void Update ()
	{
		CreateRoadLogic();
		if(!brain.isGameEnd)
		{				
			brain.SmallMapLogic();
			switch(promotionModelID)
			{
				case PromotionModel.EngineCup:
					if(StaticInfo.IsBeginOperationStatus)
						brain.curGameTime += Time.deltaTime;
					
					brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
					
					// The end check runs every 4th frame and the rank refresh every 8th. Any AINPC
					// or player car beyond endPointPos ends the race.
					if(Time.frameCount % 4 == 0)
					{
						for(int i = 0;i < brain.carLists.Count;i++)
						{
							CarControl car = brain.carLists[i];
							if(car.carType == CarControl.CarType.AINPC || car.carType == CarControl.CarType.Player)
							{
								if(car.transform.position.z > brain.endPointPos)
									EndEngineRoarCup();
							}
						}
					}
					
					if(Time.frameCount % 8 == 0)
					{
						brain.rankingCarList.Sort();
						for(int i = 0;i < brain.rankingCarList.Count;i++)
						{
							// The player's rank is its index in the sorted list plus one.
							if(brain.rankingCarList[i].Equals(brain.carContorl.carRanking))
							{
								brain.playerRankNum = i + 1;
								brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(brain.playerRankNum);
								break;
							}
						}
					}
		
				break;
				case PromotionModel.KillerCup:
					if(StaticInfo.IsBeginOperationStatus)
						speedCupTime -= Time.deltaTime;
					
					brain.uiLogic.infoUIManage.SetTime(speedCupTime);

					// Counts down from 150 seconds, and only while operation is enabled.
					if(speedCupTime <= 0)
						EndKillerCup();
					
					if(Time.frameCount % 10 == 0)
					{
						brain.promotionCarList.Sort();
						for(int i = 0;i < brain.promotionCarList.Count;i++)
						{
							if(brain.promotionCarList[i].Equals(brain.carContorl.promotionData))
							{
								brain.playerRankNum = i + 1;
								brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(brain.playerRankNum);
								break;
							}
						}
					}
				break;
				case PromotionModel.FleeCup:
					if(StaticInfo.IsBeginOperationStatus)
						brain.curGameTime += Time.deltaTime;
					brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
					
					// NPC 赶上 玩家逻辑
					if(brain.carContorl.transform.position.z >= curNpcPlaneDis)
					{
						curNpcPlaneDis += 1500.0f;
					}
				
					if(Time.frameCount % 8 == 0)
					{
						for(int i = 0;i < brain.carLists.Count;i++)
						{
							CarControl car = brain.carLists[i];
							if(car.carStatus.curStatus == (int)CarStatus.status.Die && car.carType == CarControl.CarType.AINPC)
							{
								// dieCarList records each dead AINPC once, so a car seen dead on
								// several checks lowers the rank only the first time. For example,
								// 12 league NPCs start the player at rank 13; after all 12 have
								// died the rank is 1 and the race ends.
								bool flag = true;
								for(int j = 0;j < dieCarList.Count;j++)
								{
									if(dieCarList[j].Equals(car))
									{
										flag = false;
										break;
									}
								}
								if(flag)
								{
									brain.playerRankNum--;
									brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(brain.playerRankNum);
									dieCarList.Add(brain.carLists[i]);
								}
							}	
						}						
					}
					if(brain.playerRankNum == 1)
						EndFleeCup();
				break;
			}
		}
	}
	
	public void EndEngineRoarCup()
	{
		brain.isGameEnd = true;
		// Resets the time scale to normal before showing the results.
		Time.timeScale = 1.0f;
		brain.rankingCarList.Sort();
		brain.uiLogic.PromotionGoToEnd(brain.rankingCarList);
	}
	
	public void EndKillerCup()
	{
		brain.isGameEnd = true;
		Time.timeScale = 1.0f;
		brain.promotionCarList.Sort();
		brain.uiLogic.PromotionGoToEnd(brain.promotionCarList);
	}
	
	public void EndFleeCup()
	{
		brain.isGameEnd = true;
		Time.timeScale = 1.0f;
		// The player is appended last, after the AINPC cars listed in order of death.
		dieCarList.Add(brain.carContorl);
		
		brain.uiLogic.PromotionGoToEnd(dieCarList, brain.rankingCarList.Count);
	}
	
	private void TipEndGame()
	{
		// Builds a warning dialog under uiPrefabsAnchor, matching its position and scale, with one
		// button that leads through ClickTipEndGame to the promotion scene. The pause and gaming
		// panels are then hidden and the game is marked as ended.
		UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_WARN, brain.uiLogic.uiPrefabsAnchor);
        dialog.transform.parent = brain.uiLogic.uiPrefabsAnchor.transform;
		dialog.transform.position = brain.uiLogic.uiPrefabsAnchor.transform.position;
		dialog.transform.localScale = brain.uiLogic.uiPrefabsAnchor.transform.localScale;
		dialog.Init("比赛时间结束，已关闭入口，下次开快点吧！", "回  城", null, new UIEventListener.VoidDelegate[] { ClickTipEndGame });
		brain.uiLogic.PausePanel.SetActive(false);
		brain.uiLogic.GamingPanel.SetActive(false);
		brain.isGameEnd = true;
	}
	
	private void ClickTipEndGame (GameObject obj)
	{
		UISkipScript.SkipSceneChange(UISkipScript.Type.Promotion, UISkipScript.SkipSceneType.GoOnGame);
	}
    	
	#region Unusable Methods
	public string RoadRand()
    {
		string roadName = string.Empty;
		return roadName;
	}
    #endregion

    #region Private Methods
	private void CreateRoadLogic ()
    {
    }
    #endregion
}
