/*
 * Drives in-game loading, which the caller polls through LoadingUpdate until it returns true. The
 * first poll starts three loads: shared prefabs, the player and AI cars, and NPC controls. It also
 * settles the car names. Each load that completes adds one to loadGamePrefabsCount, and loading is
 * done once the count reaches three. InitPlayName derives the player's prefab name from saved
 * settings and the level, and InitCreateAINpc picks AI car names by game mode.
 */
using UnityEngine;

public class LoadingInGameRes
{
	public string initPlayerCarName { get; private set; }	//自己玩家的名字
	public UserPcar currentCarMessage { get; private set; }//真实玩家的汽车信息
    public string[] AINpcCarName { get; private set; }	  //NPCAi 的名字

    /// <summary>
    /// Finished-load counter; the two load callbacks and the NPC-control check each add one.
    /// </summary>
    private int loadGamePrefabsCount;
    private int maxLoadPrefabsCount;

    /// <summary>
    /// True until the first poll has started the loads, so they are started only once.
    /// </summary>
    private bool initGamePrefabs = true;
    /// <summary>
    /// Keeps the NPC-control completion from being counted more than once.
    /// </summary>
    private bool isLoadNpc = true;

    public LoadingInGameRes()
    {
        initPlayerCarName = string.Empty;
        currentCarMessage = null;
        AINpcCarName = null;
    }

    /// <summary>
    /// Returns true once all three loads have reported; mono is handed to the prefab loader.
    /// </summary>
    public bool LoadingUpdate(MonoBehaviour mono)
	{	
		if (initGamePrefabs) {
			// Three reports are expected: the prefab callback, the car callback and the
			// NPC-control check.
			maxLoadPrefabsCount = 3;
            GamePrefabsLoad.LoadAllNpcContorl();
            GamePrefabsLoad.LoadAllPrefabs(mono, delegate() {
                loadGamePrefabsCount += 1;
            });

			// InitPlayName must run before the name array is built, since its result fills slot 0.
			InitPlayName();
			InitCreateAINpc();	//	需要加载的 NPC 个数

            int aINPCLen = 0;
            if (AINpcCarName != null) {
                aINPCLen = AINpcCarName.Length;
            }

			// Player first, then every AI name; with five AI cars the array holds six names.
			string[] carNameArray = new string[aINPCLen + 1];
			carNameArray[0] = initPlayerCarName;

            if (AINpcCarName != null) {
                for (int i = 0; i < AINpcCarName.Length; i++) {
                    carNameArray[i + 1] = AINpcCarName[i];
                }
            }
			
			UIPrefabManager.share.LoadCarsAtOnce(carNameArray, delegate(object sender, System.EventArgs e) {
				loadGamePrefabsCount += 1;
            });
            initGamePrefabs = false;
		}

		//加载 接单 npc 控制
        if (isLoadNpc && GamePrefabsLoad.IsFinishLoadAllNpc()) { 
            // Checked on each poll until the NPC controls report done, then counted once.
            loadGamePrefabsCount += 1;
            isLoadNpc = false;
        }

		//结束关卡加载
		if (loadGamePrefabsCount >= maxLoadPrefabsCount)
		{
			return true;
		}
		return false;
	}

	//初始化AI
	private void InitCreateAINpc()
	{
		// In modes or mission types not handled here, AINpcCarName stays null and only the
		// player's car is loaded.
		string aiNPCName = string.Empty;
		switch (StaticInfo.GameModel) {
		case StaticInfo.ModelType.NewBie:
			aiNPCName = "G_PlayerControl14";
			AINpcCarName = new string[1];
			AINpcCarName[0] = aiNPCName;
			break;
		case StaticInfo.ModelType.Common:
            ModelLevelData levelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
			// Only the first mission type decides; types 2, 24 and 25 get five random AI cars, and
			// any other type gets none.
			switch (levelData.MissionType[0]) {
			case 24:
			case 25:
			case 2:
			{
				int aiCarCount = 5;//随机 出 5辆小车

				AINpcCarName = new string[aiCarCount];
				for (int i = 0; i < aiCarCount; i++)
				{
                    // Each of the five draws is independent, so names can repeat; e.g. two cars
                    // may both be G_PlayerControl7.
                    int[] idArray = { 2, 3, 4, 5, 7, 8, 9, 10, 13, 14, 15, 16, 17, 18, 19 };
					int randomIndex = Random.Range(0, idArray.Length);
					int tempID = idArray[randomIndex];

					aiNPCName = "G_PlayerControl" + tempID;
					AINpcCarName[i] = aiNPCName;
				}
			}break;
			}
			break;
		case StaticInfo.ModelType.Hurricane:
            // Without a match response, Hurricane mode leaves AINpcCarName null.
            SpeedRespone data = UndergroundMatchingManager.speedRespone;
            if (data != null)
            {
                AINpcCarName = new string[data.ranks.Count];
                bool isFriendCar = false;
                for (int i = 0; i < data.ranks.Count;i++ )
                {
                    // Index 2 is skipped in the loop and is filled by the assignment after it.
                    if (i != 2)
                    {
                        isFriendCar = true;
                        // Ranks with no base info or a uid of "-1" get a random stock car; the
                        // others use that player's car file name. isFriendCar turns true at any
                        // index other than 2, so any non-empty ranks list ends with slot 2 set to
                        // G_PlayerControl4.
                        if (data.ranks[i].baseInfo == null || data.ranks[i].uid == "-1")
                        {
                            string[] normalCarArray = { "1", "2", "3", "4", "5", "7", "8", "9", "10", "12", "13", "14", "15", "16", "17", "18", "19" };
                            AINpcCarName[i] = "G_PlayerControl" + normalCarArray[Random.Range(0, normalCarArray.Length)];
                        }
                        else
                        {
                            AINpcCarName[i] = "G_" + data.ranks[i].baseInfo.userPcar.FileName;
                        }
                    }
                }

                //如果有好友车，就将默认白车替换掉
                if (isFriendCar)
                {
                    AINpcCarName[2] = "G_PlayerControl4";
                }
            }
			break;
		case StaticInfo.ModelType.Arena:
			// Arena mode races one car built from the arena opponent's car file name.
			aiNPCName = "G_" + ArenaConfig.ArenaPlayerInfo.userPcar.FileName;
			AINpcCarName = new string[1];
			AINpcCarName[0] = aiNPCName;
			break;
		case StaticInfo.ModelType.EnduranceChallenge:
		case StaticInfo.ModelType.FireChallenge:
            //个人挑战随机助力006
            if (StaticInfo.ChallengeHelpInfo != null)
            {
                // Both challenge modes add one helper car, and only when ChallengeHelpInfo is set.
                UserBaseInfo baseinfo = StaticInfo.ChallengeHelpInfo;
            
                aiNPCName = "G_" + baseinfo.userPcar.FileName;
                AINpcCarName = new string[1];
                AINpcCarName[0] = aiNPCName;
            }			
			break;
		}
    }

    //初始化玩家汽车
	private void InitPlayName()
	{
		// Runs only while the name is still empty, so a later call keeps the first result.
		if (initPlayerCarName == string.Empty)
		{
			//查找使用的车
			for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
			{
				// Picks the owned car whose CARID equals the saved current car; if none matches,
				// currentCarMessage stays null.
				if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID.Equals(StaticInfo.Setting.pn.currentCar))
				{
					currentCarMessage = (UserPcar)StaticInfo.Setting.pn.pcarList[i];
					break;
				}
			}
			// On the guide level the owned car is dropped, so the name comes from CurrentPlayerID
			// instead.
			if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex) {
				currentCarMessage = null;
			}
			if (currentCarMessage == null)
			{
				// A null or empty CurrentPlayerID is replaced by PlayerControl9, which is also
				// stored back.
				if (StaticInfo.CurrentPlayerID == null || StaticInfo.CurrentPlayerID == string.Empty)
					StaticInfo.CurrentPlayerID = "PlayerControl9";
				initPlayerCarName = StaticInfo.CurrentPlayerID;
			}
			else
			{
                string tempName = currentCarMessage.FileName;
                if (StaticInfo.CurrentPlayerID != null)
                {
                    // Either coin ID overrides the owned car's file name.
                    if (StaticInfo.CurrentPlayerID.Equals("PlayerControlCoin") || StaticInfo.CurrentPlayerID.Equals("G_PlayerControlCoin"))
                    {
                        tempName = "PlayerControlCoin";
                    }
                }
				initPlayerCarName = tempName;
			}
			switch (StaticInfo.GameModel) {
			case StaticInfo.ModelType.Common:
                ModelLevelData levelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
				// A Common level whose first mission type is 3 uses the coin car, whatever was
				// chosen above.
				if (levelData.MissionType[0] == 3) {
					initPlayerCarName = "PlayerControlCoin";
				}
				break;
			}
			// The prefix is added last, e.g. PlayerControl9 becomes G_PlayerControl9.
			initPlayerCarName = "G_" + initPlayerCarName;
		}
	}
}
