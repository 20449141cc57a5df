/*
 * Turns prefab names into static per-category lookups of GameObjects by loading asset bundles. A
 * LoadAllPrefabs overload picks names from fixed arrays or mode-dependent lists and starts the
 * LoadPrefabs coroutine on the caller's MonoBehaviour. That coroutine reads the JSON dependency
 * config once, waits for ABLoader, and caches each bundle in prefabsAsset. Its completion lambda
 * calls IsFinishLoadAll, which copies main assets into dictionaries such as equipList or mapList
 * and then runs the caller's callback. Map and NPC name lists stay cached until Clear or ClearNpc
 * sets them to null.
 */
using System.IO;                    //获取文件路径
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Specialized; //HybridDictionary
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;  //权限
using System.Security;
using System.Threading;
using System.Text.RegularExpressions; //正则表达式
using System.Linq;
using System.Collections;           //基本集合
using System.Collections.Generic;   //泛型集合
using System.ComponentModel;        //提供类的运行时和设计时行为的特性
using UnityEngine;
using LitJson;


public class GamePrefabsLoad 
{
    /// <summary>
    /// Selects which name array is loaded and which dictionary receives the results; All means the
    /// combined set that the two-argument LoadAllPrefabs derives from the current game mode.
    /// </summary>
    public enum LoadPrefabsType
    {
        All,
        Equip,
        Effect,
        Barrier,
        Weapon,
        Map,
        GarageEquip,
        Boss,
        Challenge,
        Prop,
    }
    #region 路径
    /// <summary>
    /// Resources-relative folders; BossPath is joined with a BossControl name for Resources.Load in
    /// IsFinishLoadAll.
    /// </summary>
    private const string PlayerControlPath = "Game/";
    private const string NpcControlPath = "Game/Npc/";
    private const string BarrierPath = "Game/Barrier/";
    private const string CarEquipPath = "Game/CarEquip/";
    private const string EffectPath = "Game/Effect/";
    private const string PropPath = "Game/Item/";
    private const string MapPath = "Game/Road/M_S_D/";
    private const string MapEnvironmentPath = "Game/Road/Environment/";
    private const string PointPath = "Game/Road/";
    private const string WeaponPath = "Game/Weapon/";
    private const string BossPath = "Game/Boss/"; 
    private const string ChallengePath = "Game/Challenge/";

	/// <summary>
	/// AllPathAB is the bundle path that every LoadAllPrefabs overload passes to
	/// ABLoader.DoubleLoader.
	/// </summary>
	private const string AllPathAB = "/Game/AllPrefabs/";
    private const string MapPathAB = "/Game/Scene/";
    private const string NpcPathAB = "/Game/Npc/";
    private const string WeaponPathAB = "/Game/Weapon/";
    private const string PropPathAB = "/Game/Prop/";
    private const string BarrierPathAB = "/Game/Barrier/";
    private const string EfffectPathAB = "/Game/Effect/";
    private const string CarEquipPathAB = "/Game/CarEquip/";
    private const string BossPathAB = "/Game/Boss/";
    private const string ChallengePathAB = "/Game/Challenge/";

	/// <summary>
	/// AllPathConf is the Resources path of the JSON dependency config read by LoadTexturesConfig.
	/// </summary>
	private const string AllPathConf = "Game/GameAllPrefabs";
    private const string MapPathConf = "Game/Road/M_S_D/GameScene";
    private const string NpcPathConf = "Game/Npc/GameNpc";
    private const string WeaponPathConf = "Game/Weapon/GameWeapon";
    private const string PropPathConf = "Game/Item/GameProp";
    private const string BarrierPathConf = "Game/Barrier/GameBarrier";
    private const string EfffectPathConf = "Game/Effect/GameEffect";
    private const string CarEquipPathConf = "Game/CarEquip/GameCarEquip";
    private const string BossPathConf = "Game/Boss/GameBoss";
    private const string ChallengePathConf = "Game/Challenge/GameChallenge";


    #endregion

    public static GamePrefabsLoad prefabsLoad;
    #region 配件
    /// <summary>
    /// True while no NPC batch is loading. LoadAllNpcContorl sets it false when it starts and its
    /// callback sets it true again; Clear also resets it to true.
    /// </summary>
    private static bool isFinishLoadAllNpc = true;
    /// <summary>
    /// Entries must match bundle names, because the same string is the key in prefabsAsset and in
    /// equipList.
    /// </summary>
    private static string[] equipName = new string[] {
        "Airflow","GuidedMissileEffect","PutUpGatlingGunModel","PutUpGuidedMissileModel",
        "PutUpLaserGunModel","SpeedLineEffect",
    };

    public static string[] garageEquipName = new string[]
    {
        "ShowGatlingGunModel","ShowGuidedMissileModel","ShowLaserGunModel",
    };
    public static string[] garageEquipEffect = new string[]{
		"Nitrogen1Ing","Nitrogen2Ing","Nitrogen3Ing"
	};
    #endregion
    #region 特效
    private static string[] effectName = new string[] { 
        "E_Coin_Flicker","E_D_BigNitrogen","E_D_Box","E_D_HpFlicker","E_D_Nitrogen","E_PZ_Bomb",
        "E_PZ_Bomb2","GhostEffect","RoadKingEffect","SuperEffect","ThiefEffect","OilTankBombEffect",
        "AttackRuneEffect","RecoverRuneEffect","WarningRuneEffect","Nitrogen1End","Nitrogen1Ing","Nitrogen2End",
        "Nitrogen2Ing","Nitrogen3End","Nitrogen3Ing","LaserGunEffect","LaserGunEffect_01",
		"GatlingGunEffect","GatlingGunEffect_01",
    };

    public static Dictionary<string, GameObject> equipList { get; set; }
    #endregion
    #region 障碍
    /// <summary>
    /// With an empty array, GetAllNameAry adds nothing, so barrierList comes back as an empty or
    /// already existing dictionary rather than null.
    /// </summary>
    private static string[] barriersName = new string[]{
    };

    public static Dictionary<string, GameObject> garageEquipList { get; set; }

    public static Dictionary<string, GameObject> effectList { get; set; }

    public static Dictionary<string, GameObject> barrierList { get; set; }
    #endregion

    #region 道具
    private static string[] propName = new string[] { 
        "PropWeapon","NitrogenbottleProp","RecoverRuneProp"
    };
    #endregion

    public static Dictionary<string, GameObject> propList { get; set; }
    #region 武器
    private static string[] weaponName = new string[] { 
        "GuidedMissile","NpcGatlingGun","NpcGuidedMissile","NpcLaserGun"
    };
    #endregion
    public static Dictionary<string, GameObject> weaponList { get; set; }
    #region 地图
    /// <summary>
    /// Counts the random map slots already filled. RandMapName continues from this value, so Clear
    /// resets it to 0 together with mapName.
    /// </summary>
    private static int mapRandCount = 0;
    private static int maxMapRandCount = 3;

    #endregion

    /// <summary>
    /// Cached map list for the current round; null means it has not been chosen yet, and MapLoad
    /// fills it only then.
    /// </summary>
    public static string[] mapName { get; private set; }

    public static Dictionary<string, GameObject> mapList;

    /// <summary>
    /// Decides the map list once per round from StaticInfo.GameModel. NewBie gets three fixed maps.
    /// Boss, both challenges, Hurricane, Arena and career alone-boss levels get a random list.
    /// Every other mode reads the selected level's config through EditMapName. Later calls return
    /// the same cached array.
    /// </summary>
    private static string[] MapLoad()
    {
        if (mapName == null)
        {
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.NewBie:
                    mapName = new string[] { "M_S_09", "M_S_013", "M_S_SD" };
                    break;
                case StaticInfo.ModelType.Boss:
                case StaticInfo.ModelType.EnduranceChallenge:
                case StaticInfo.ModelType.FireChallenge:
                case StaticInfo.ModelType.Hurricane:
                case StaticInfo.ModelType.Arena:
                    RandMapName();
                    break;
                default:
                    if (IsCareerAloneBoss())
                    {
                        RandMapName();
                    }
                    else
                    {
                        EditMapName();
                    }
                    break;
            }
        }
        return mapName;
    }

    /// <summary>
    /// Draws maxMapRandCount distinct maps from the nine candidates, then appends two fixed
    /// entries. With maxMapRandCount 3 and mapRandCount 0, the result has five slots: three random
    /// picks, then M_S_05 and M_S_SD. M_S_05 is also a candidate and may appear twice;
    /// GetAllNameAry's ContainsKey check stores it only once.
    /// </summary>
    private static void RandMapName()
    {
        string[] allMaps = new string[] { "M_S_02", "M_S_05", "M_S_06", "M_S_07", "M_S_08", "M_S_09", "M_S_013", "M_S_032", "M_S_031" };
        List<string> candidates = new List<string>();
        for (int i = 0; i < allMaps.Length; i++)
        {
            candidates.Add(allMaps[i]);
        }
        // Two extra slots hold the fixed trailing maps after the random picks.
        mapName = new string[maxMapRandCount + 2];
        do
        {
            int index = UnityEngine.Random.Range(0, candidates.Count);
            mapName[mapRandCount] = candidates[index];
            // Removing the picked entry keeps later draws from repeating a map.
            candidates.RemoveAt(index);
            mapRandCount++;
        } while (mapRandCount < maxMapRandCount);
        mapName[maxMapRandCount] = "M_S_05";
        mapName[maxMapRandCount + 1] = "M_S_SD";
    }

    /// <summary>
    /// Gathers map names for the selected level and for each of its branch levels from
    /// StaticInfo.ModelCreateMap. The selected level is looked up by the string form of
    /// SelectLevelIndex, and the branches by their BranchID strings. A missing key throws
    /// KeyNotFoundException.
    /// </summary>
    private static void EditMapName()
    {
        Dictionary<string, string> maps = new Dictionary<string, string>();
        ModelCreateMap createMap = StaticInfo.ModelCreateMap[StaticInfo.SelectLevelIndex.ToString()];
        for (int i = 0; i < createMap.MapName.Length; i++)
        {
            // The dictionary serves as a set, so each map name is kept once; names ending in "-"
            // are skipped.
            if (!maps.ContainsKey(createMap.MapName[i]) && !createMap.MapName[i].EndsWith("-"))
            {
                maps.Add(createMap.MapName[i], createMap.MapName[i]);
            }
        }
        for (int i = 0; i < createMap.BranchID.Length; i++)
        {
            ModelCreateMap branchMap = StaticInfo.ModelCreateMap[createMap.BranchID[i]];
            for (int j = 0; j < branchMap.MapName.Length; j++)
            {
                if (!maps.ContainsKey(branchMap.MapName[j]) && !branchMap.MapName[j].EndsWith("-"))
                {
                    maps.Add(branchMap.MapName[j], branchMap.MapName[j]);
                }
            }
        }
        // The array is sized to the distinct names and filled in the dictionary's enumeration
        // order.
        mapName = new string[maps.Count];
        int index = 0;
        foreach (string map in maps.Values)
        {
            mapName[index] = map;
            index++;
        }
    }

    #region Challenge
    private static string[] challengeName = new string[]{
		"ChallengeGuideMissile","FirePlaneChallengeGuidedMissile","PlayerShockWave",
		"PlaneChallengeLaser","LaserContorlChallenge","LaserGunEffectChallenge",
		"SmokeBombBomb","MineContorlChallenge","ChallengeMine","ChallengeMineEffect",
		"PlaneContorlChallenge","PlaneChallengeGuidedMissile","TurreGuidedMissile",
		"AirplaneFireGuidedMissile","AirplaneWing","AirplaneRange1","AirplaneRange2",
	};
    #endregion

    public static Dictionary<string, GameObject> challengeList;

    #region Boss

    /// <summary>
    /// Set by the two-argument LoadAllPrefabs. IsFinishLoadAll maps 2 to BossControl2, 3 to
    /// BossControl3, and any other value to BossControl.
    /// </summary>
    public static int BossNameIndex = 0;
    private static string[] bossName = new string[]
    {
    };
    #endregion
    public static Dictionary<string, GameObject> bossList;

    /// <summary>
    /// Creates the shared instance on first call; the loading members shown are all static and do
    /// not depend on it.
    /// </summary>
    public static GamePrefabsLoad GetLoad()
    {
        if (prefabsLoad == null)
        {
            prefabsLoad = new GamePrefabsLoad();
        }
        return prefabsLoad;
    }

    /// <summary>
    /// Scratch list that exists only during the two-argument LoadAllPrefabs. SetAllNameAry appends
    /// to it, so calling SetAllNameAry at any other time would hit a null list.
    /// </summary>
    private static List<string> allNameList;
    public static GameObject tempObj;

    

    #region 加载



    public delegate void LoadCallBack();



    /// <summary>
    /// Builds the full name list for the current mode. Boss-type modes first set BossNameIndex and
    /// add bossName, and challenge modes add challengeName. The common categories follow, then the
    /// copied list is loaded and IsFinishLoadAll(All) runs on completion. The coroutine runs on
    /// mono, so it stops if that component's GameObject is destroyed or deactivated.
    /// </summary>
    public static void LoadAllPrefabs(MonoBehaviour mono, LoadCallBack callBack)
    {
        allNameList = new List<string>();
        bool isCaerAloneBoss = false;
        if (IsCareerAloneBoss())
        {
            isCaerAloneBoss = true;
        }
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss || StaticInfo.GameModel == StaticInfo.ModelType.NewBie || isCaerAloneBoss)
        {
            if (StaticInfo.GameModel == StaticInfo.ModelType.Boss)
            {
                // Boss mode takes the index from BossMatchManage, NewBie always uses 2, and a
                // career alone-boss level uses its ShowBossType.
                BossNameIndex = BossMatchManage.bossIndex;
            }
            else if (StaticInfo.GameModel == StaticInfo.ModelType.NewBie)
            {
                BossNameIndex = 2;
            }
            else
            {
                ModelLevelData tempLevelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
                BossNameIndex = tempLevelData.ShowBossType;
            }
            // bossName is empty; the boss control prefab itself comes from Resources inside
            // IsFinishLoadAll.
            SetAllNameAry(bossName);
        }
        else if(StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge ||
			StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
        {
            SetAllNameAry(challengeName);
        }


        SetAllNameAry(equipName);
        SetAllNameAry(barriersName);
        SetAllNameAry(propName);
        SetAllNameAry(weaponName);
        // MapLoad fixes mapName here, and IsFinishLoadAll reads the same cached array later, so it
        // must not be cleared while this load is pending.
        SetAllNameAry(MapLoad());
        SetAllNameAry(effectName);

        // The names are copied into an array, and the list is dropped before the coroutine starts,
        // so temp is the only copy the loader sees.
        string[] temp = new string[allNameList.Count];
        for (int i = 0; i < allNameList.Count; i++)
        {
            temp[i] = allNameList[i];
        }
        allNameList.Clear();
        allNameList = null;
        mono.StartCoroutine(LoadPrefabs(mono, AllPathAB, temp, (object senderx, System.EventArgs ex) =>
        {
            IsFinishLoadAll(LoadPrefabsType.All, callBack);
        },
        AllPathConf, "/Game/AllPrefabs/Textures/"));
    }


    /// <summary>
    /// Loads a single category's fixed names, or the cached map list for Map. All and unknown
    /// values leave useName null; only the overload above handles All.
    /// </summary>
    public static void LoadAllPrefabs(MonoBehaviour mono, LoadPrefabsType loadPrefabs, LoadCallBack callBack)
    {
        string[] useName = null;
        switch (loadPrefabs)
        {
            case LoadPrefabsType.Equip:
                useName = equipName;
                break;
            case LoadPrefabsType.Effect:
                useName = effectName;
                break;
            case LoadPrefabsType.Barrier:
                useName = barriersName;
                break;
            case LoadPrefabsType.Weapon:
                useName = weaponName;
                break;
            case LoadPrefabsType.Map:
                useName = MapLoad();
                break;
            case LoadPrefabsType.GarageEquip:
                useName = garageEquipName;
                break;
            case LoadPrefabsType.Boss:
                useName = bossName;
                break;
            case LoadPrefabsType.Challenge:
                useName = challengeName;
                break;
            case LoadPrefabsType.Prop:
                useName = propName;
                break;
            default:
                break;
        }
        mono.StartCoroutine(LoadPrefabs(mono, AllPathAB, useName, (object senderx, System.EventArgs ex) =>
        {
            IsFinishLoadAll(loadPrefabs, callBack);
        },
        AllPathConf, "/Game/AllPrefabs/Textures/"));
    }
	
	/// <summary>
	/// Loads a caller-supplied set of names into the dictionary chosen by loadPrefabs. A null names
	/// array skips loading and invokes callBack at once; in that branch callBack is not
	/// null-checked.
	/// </summary>
	public static void LoadAllPrefabs(MonoBehaviour mono, string[] names,LoadPrefabsType loadPrefabs, LoadCallBack callBack)
	{
		if (names != null) {
			mono.StartCoroutine (LoadPrefabs (mono, AllPathAB, names, (object senderx, System.EventArgs ex) => {
				IsFinishLoadAll (names, loadPrefabs, callBack);
			},
				AllPathConf, "/Game/AllPrefabs/Textures/"));
		} else {
			callBack ();
		}
	}

    /// <summary>
    /// Appends every name in order; both allNameList and names must be non-null.
    /// </summary>
    private static void SetAllNameAry(string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            allNameList.Add(names[i]);
        }
    }

    /// <summary>
    /// Adds into the given dictionary, or a new one if it is null. A name is added only if it is
    /// absent from the dictionary and present with a non-null cacher in prefabsAsset. Existing keys
    /// keep their old value, so reloading Airflow into a populated equipList leaves the earlier
    /// GameObject. MainAsset is cast directly to GameObject.
    /// </summary>
    private static Dictionary<string, GameObject> GetAllNameAry(Dictionary<string, GameObject> Dictionary, string[] names)
    {
        Dictionary<string, GameObject> tempDictionary = Dictionary;
        if (tempDictionary == null)
        {
            tempDictionary = new Dictionary<string, GameObject>();
        }
        for (int i = 0; i < names.Length; i++)
        {
            if (!tempDictionary.ContainsKey(names[i]) && prefabsAsset.ContainsKey(names[i]) && prefabsAsset[names[i]]!=null)
            {
                tempDictionary.Add(names[i], (GameObject)prefabsAsset[names[i]].MainAsset);
            }
        }
        return tempDictionary;
    }

    /// <summary>
    /// Copies loaded main assets into the dictionaries that match loadPrefabs, then runs callBack
    /// if given. The All case repeats the mode test from LoadAllPrefabs so that the boss or
    /// challenge set is harvested only when it was requested.
    /// </summary>
    private static void IsFinishLoadAll(LoadPrefabsType loadPrefabs, LoadCallBack callBack)
    {
        switch (loadPrefabs)
        {
            case LoadPrefabsType.All:
                equipList = GetAllNameAry(equipList, equipName);
                barrierList = GetAllNameAry(barrierList, barriersName);
                propList = GetAllNameAry(propList, propName);
                weaponList = GetAllNameAry(weaponList, weaponName);
                mapList = GetAllNameAry(mapList, mapName);
                effectList = GetAllNameAry(effectList, effectName);

                bool isCaerAloneBoss = false;
                if (IsCareerAloneBoss())
                {
                    isCaerAloneBoss = true;
                }
                if (StaticInfo.GameModel == StaticInfo.ModelType.Boss || StaticInfo.GameModel == StaticInfo.ModelType.NewBie || isCaerAloneBoss)
                {
                    bossList = GetAllNameAry(bossList, bossName);
                    string path = "BossControl";
                    if (BossNameIndex == 2)
                    {
                        path = "BossControl2";
                    }
                    else if(BossNameIndex == 3)
                    {
                        path = "BossControl3";
                    }
                    // The boss control prefab is loaded from Resources, not from the bundles.
                    // Dictionary.Add throws ArgumentException if that key is already in bossList,
                    // for example on a second All load without Clear.
                    GameObject obj = Resources.Load(BossPath + path) as GameObject;
                    bossList.Add(path, obj);
                }
                else if(StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge||
                    StaticInfo.GameModel== StaticInfo.ModelType.FireChallenge)
                {
                    challengeList = GetAllNameAry(challengeList,challengeName);
                }
                break;
            case LoadPrefabsType.Equip:
                equipList = GetAllNameAry(equipList, equipName);
                break;
            case LoadPrefabsType.Effect:
                effectList = GetAllNameAry(effectList, effectName);
                break;
            case LoadPrefabsType.Barrier:
                barrierList = GetAllNameAry(barrierList, barriersName);
                break;
            case LoadPrefabsType.Weapon:
                weaponList = GetAllNameAry(weaponList, weaponName);
                break;
            case LoadPrefabsType.Map:
                mapList = GetAllNameAry(mapList, mapName);
                break;
            case LoadPrefabsType.GarageEquip:
                garageEquipList = GetAllNameAry(garageEquipList, garageEquipName);
                break;
            case LoadPrefabsType.Boss:
                bossList = GetAllNameAry(bossList, bossName);
                break;
            case LoadPrefabsType.Challenge:
                challengeList = GetAllNameAry(challengeList, challengeName);
                break;
            case LoadPrefabsType.Prop:
                propList = GetAllNameAry(propList, propName);
                break;
            default:
                break;
        }
        if (callBack != null)
            callBack();
    }



    /// <summary>
    /// Harvests only the caller's names into the dictionary chosen by loadPrefabs. All falls to the
    /// default case, so nothing is stored, but callBack still runs.
    /// </summary>
    private static void IsFinishLoadAll(string[] names, LoadPrefabsType loadPrefabs, LoadCallBack callBack)
    {
        switch (loadPrefabs)
        {
            case LoadPrefabsType.Equip:
                equipList = GetAllNameAry(equipList, names);
                break;
            case LoadPrefabsType.Effect:
                effectList = GetAllNameAry(effectList, names);
                break;
            case LoadPrefabsType.Barrier:
                barrierList = GetAllNameAry(barrierList, names);
                break;
            case LoadPrefabsType.Weapon:
                weaponList = GetAllNameAry(weaponList, names);
                break;
            case LoadPrefabsType.Map:
                mapList = GetAllNameAry(mapList, names);
                break;
            case LoadPrefabsType.GarageEquip:
                garageEquipList = GetAllNameAry(garageEquipList, names);
                break;
            case LoadPrefabsType.Boss:
                bossList = GetAllNameAry(bossList, names);
                break;
            case LoadPrefabsType.Challenge:
                challengeList = GetAllNameAry(challengeList, names);
                break;
            case LoadPrefabsType.Prop:
                propList = GetAllNameAry(propList, names);
                break;
            default:
                break;
        }
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Cached NPC prefab names; null until GetNpcName fills it, and reset to null by ClearNpc.
    /// </summary>
    public static string[] npcName { get; private set; }

    /// <summary>
    /// Both challenge modes get a fixed fourteen-name list, and career alone-boss levels get four
    /// names. Other modes map each NpcShowID of the selected level through ModelNpcProperty to a
    /// file name. If any ID is 0, the whole result is replaced by a fixed five-name list: IDs {3,
    /// 0, 5} yield the five defaults, not two names.
    /// </summary>
    private static string[] GetNpcName()
    {
        if (npcName == null)
        {
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.FireChallenge:
                case StaticInfo.ModelType.EnduranceChallenge:
                    npcName = new string[]{
						"NpcContorl_Bus","NpcContorl_Coach","NpcContorl_FCD",
						"NpcContorl_JYC","NpcContorl_JHC","NpcContorl_Mafia",
						"NpcContorl_Police","NpcContorl_PTC","NpcContorl_XFC",
						"NpcContorl_OilTank","NpcContorlCoin","NpcContorl_JHJYC",
						"NpcContorl_ZWKC","NpcContorl_Cure"
                    };
                    break;
                default:
                    if (IsCareerAloneBoss())
                    {
                        npcName = new string[4] { "NpcContorl_PTC", "NpcContorl_FCD", "NpcContorl_Mafia", "NpcContorl_Police" };
                    }
                    else
                    {
                        ModelNpcCreateType tempModelNpcType = StaticInfo.ModelNpcCreateType[StaticInfo.SelectLevelIndex.ToString()];
                        int length = tempModelNpcType.NpcShowID.Length;
                        npcName = new string[length];
                        bool isNoData = false;
                        for (int i = 0; i < length; i++)
                        {
                            if (tempModelNpcType.NpcShowID[i] == 0)
                            {
                                isNoData = true;
                            }
                            else
                            {
                                npcName[i] = StaticInfo.ModelNpcProperty[tempModelNpcType.NpcShowID[i]].NpcFileName;
                            }
                        }
                        if (isNoData)
                        {
                            npcName = new string[] { "NpcContorl_PTC", "NpcContorl_FCD", "NpcContorl_Mafia", "NpcContorl_Bus", "NpcContorl_Coach" };
                        }
                    }
                    break;
            }
        }


        return npcName;
    }

    public static Dictionary<string, GameObject> npcControlList { get; set; }

	/// <summary>
	/// Loads one NPC car and passes its prefab to LoadNpcControlCB, which adds it to npcControlList
	/// under the object's name. That dictionary must already exist, and a name that is already
	/// present throws.
	/// </summary>
	private static void LoadNpcMethod(string name)
	{
		UIPrefabManager.share.LoadCarsAtOnce(new string[]{ name }, (object sender, System.EventArgs e) =>
		                                     {
			LoadNpcControlCB(UIPrefabManager.share.DontCreatePrefabs(name));
		});
	}


    /// <summary>
    /// 加载所有推车
    /// </summary>
    public static void LoadAllNpcContorl()
    {
        // The flag stops a second batch from starting while one is loading; callers can poll
        // IsFinishLoadAllNpc to know when the batch is done.
        if (isFinishLoadAllNpc)
        {

            isFinishLoadAllNpc = false;
            
            GetNpcName();
            
            UIPrefabManager.share.LoadCarsAtOnce(npcName, (object sender, System.EventArgs e) =>
            {
                foreach (string name in npcName)
                {
                    // Each loaded car's cacher is registered with ResourceReference, which holds
                    // it until scene index 1 is loaded.
                    ResourceReference.instance.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
                }
                isFinishLoadAllNpc = true;
            });

        }
    }
    /// <summary>
    /// 是否加载完全部推车
    /// </summary>
    /// <returns></returns>
    public static bool IsFinishLoadAllNpc()
    {
        return isFinishLoadAllNpc;
    }

    /// <summary>
    /// 加载推车回调
    /// </summary>
    /// <param name="mainAssets"></param>
    private static void LoadNpcControlCB(GameObject mainAssets)
    {
        npcControlList.Add(mainAssets.name, mainAssets);
    }

    /// <summary>
    /// 清除上局推车
    /// </summary>
    public static void ClearNpc()
    {
        // Destroys every car named in npcName and nulls the list so the next GetNpcName recomputes
        // it for the new mode. npcName must be non-null here, or Length throws.
        for (int i = 0; i < npcName.Length; i++)
        {
            UIPrefabManager.share.DestoryCar(npcName[i]);
        }
        npcName = null;
    }


    #endregion

    #region 清除
    /// <summary>
    /// 清除所有缓存
    /// </summary>
    public static void Clear()
    {
        // Resets the NPC flag, then, for each category dictionary that exists, nulls its values,
        // clears it and drops it, so the next load builds fresh dictionaries. Effects are also
        // destroyed through UIPrefabManager. prefabsAsset, npcName and the dependency config are
        // left untouched; ClearPrefabsAsset and ClearNpc handle the first two.
        isFinishLoadAllNpc = true;

        #region Npc

        if (npcControlList != null)
        {
            // Keys are copied first because assigning through the indexer while enumerating Keys
            // would invalidate the enumerator.
            List<string> name = new List<string>(npcControlList.Keys);
            for (int i = 0; i < npcControlList.Count; i++)
            {
                npcControlList[name[i]] = null;
            }
            npcControlList.Clear();
            npcControlList = null;
        }
        #endregion

        #region 武器
        if (weaponList != null)
        {
            List<string> name = new List<string>(weaponList.Keys);
            for (int i = 0; i < weaponList.Count; i++)
            {
                weaponList[name[i]] = null;
            }
            weaponList.Clear();
            weaponList = null;
        }
        #endregion

        #region 障碍

        if (barrierList != null)
        {
            List<string> name = new List<string>(barrierList.Keys);
            for (int i = 0; i < barrierList.Count; i++)
            {
                barrierList[name[i]] = null;
            }
            barrierList.Clear();
            barrierList = null;
        }
        #endregion

        #region 道具

        if (propList != null)
        {
            List<string> name = new List<string>(propList.Keys);
            for (int i = 0; i < propList.Count; i++)
            {
                propList[name[i]] = null;
            }
            propList.Clear();
            propList = null;
        }
        #endregion

        #region 地图

        // mapName and its counter are reset together, so the next MapLoad chooses maps afresh.
        mapRandCount = 0;
        mapName = null;
        if (mapList != null)
        {
            List<string> name = new List<string>(mapList.Keys);
            for (int i = 0; i < mapList.Count; i++)
            {
                mapList[name[i]] = null;
            }
            mapList.Clear();
            mapList = null;
        }
        #endregion

        #region Boss

        if (bossList != null)
        {
            List<string> name = new List<string>(bossList.Keys);
            for (int i = 0; i < bossList.Count; i++)
            {
                bossList[name[i]] = null;
            }
            bossList.Clear();
            bossList = null;
        }
        #endregion

        #region Challenge
        if (challengeList != null)
        {
            List<string> name = new List<string>(challengeList.Keys);
            for (int i = 0; i < challengeList.Count; i++)
            {
                challengeList[name[i]] = null;
            }
            challengeList.Clear();
            challengeList = null;
        }
        #endregion

        #region 特效

        if (effectList != null)
        {
            List<string> name = new List<string>(effectList.Keys);
            for (int i = 0; i < effectList.Count; i++)
            {
                UIPrefabManager.share.DestoryPrefab(name[i], null);
                effectList[name[i]] = null;
            }
            effectList.Clear();
            effectList = null;
        }

        #endregion

        #region 车配件

        if (equipList != null)
        {
            List<string> name = new List<string>(equipList.Keys);
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[name[i]] = null;
            }
            equipList.Clear();
            equipList = null;
        }

        #endregion

        #region 动作状态车配件

        if (garageEquipList != null)
        {
            List<string> name = new List<string>(garageEquipList.Keys);
            for (int i = 0; i < garageEquipList.Count; i++)
            {
                garageEquipList[name[i]] = null;
            }
            garageEquipList.Clear();
            garageEquipList = null;
        }

        #endregion
    }
    #endregion

    #region 工具

    /// <summary>
    /// Reads the bundle cache directly. It throws KeyNotFoundException if the name was never
    /// loaded, and fails on a null cache after ClearPrefabsAsset.
    /// </summary>
    public static GameObject GetMainAsset(string prefabName)
    {
        return (GameObject)prefabsAsset[prefabName].MainAsset;
    }

	
	#region AB Load

	/// <summary>
	/// Bundle cache keyed by prefab name and shared by all loads. LoadPrefabs creates it lazily,
	/// and ClearPrefabsAsset drops it.
	/// </summary>
	private static Dictionary<string, AssetbundleCacher> prefabsAsset;

	/// <summary>
	/// Creates the cache if needed and loads the dependency config. It then waits for
	/// ABLoader.DoubleLoader, which resolves each name's dependencies through getDependences under
	/// depPath. Each GetLoadedAB result is stored, overwriting any earlier entry, and the callback
	/// receives a null sender and EventArgs.Empty.
	/// </summary>
	private static IEnumerator LoadPrefabs(MonoBehaviour mono, string path,string[] PrefabsName, EventHandler callback,string depConfigPath, string depPath)
	{
		var loader = ABLoader.instance;
		if (prefabsAsset == null) {
			prefabsAsset = new Dictionary<string, AssetbundleCacher> ();
		}

		// Must run before DoubleLoader, because getDependences reads prefabsDepe.
		LoadTexturesConfig (depConfigPath);
		yield return mono.StartCoroutine(loader.DoubleLoader (PrefabsName, path, getDependences, depPath));

		foreach (string name in PrefabsName) {

			prefabsAsset[name] = loader.GetLoadedAB (name);
		}
		
		if (callback != null)
			callback(null, EventArgs.Empty);
	}

	private static Dictionary<string, UIPrefabDependence> prefabsDepe { get; set; }

	/// <summary>
	/// Parses the config only while prefabsDepe is null, so it runs once per session in the shown
	/// code. The expected JSON shape is {"Prefabs":[{"Prefab":name,"Dependence":[names]}]}. A
	/// repeated Prefab value makes Add throw. If the asset is missing, the method logs an error and
	/// leaves prefabsDepe null, and getDependences would then fail.
	/// </summary>
	private static void  LoadTexturesConfig(string confPath) {
		if (prefabsDepe == null) {
			TextAsset asset = Resources.Load (confPath) as TextAsset;
			if (asset == null) {
				Debug.LogError ("配置空");
				return;
			}
			JsonData infos = JsonMapper.ToObject (asset.text);
			
			prefabsDepe = new Dictionary<string, UIPrefabDependence> ();
			for (int i = 0; i < infos["Prefabs"].Count; i++) {
				UIPrefabDependence pre = new UIPrefabDependence ();
				
				JsonData item = infos["Prefabs"] [i];
				pre.Prefab = item ["Prefab"].ToString ();
				for (int j = 0; j < item["Dependence"].Count; j++) {
					string d = item ["Dependence"] [j].ToString ();
					pre.Dependence.Add (d);
				}
				
				prefabsDepe.Add (pre.Prefab, pre);
			}
		}
	}

	/// <summary>
	/// Returns the dependency names for a prefab, or an empty array when the prefab has no entry or
	/// its list is empty.
	/// </summary>
	private static string[] getDependences(string mainPrefab) {
		if (!prefabsDepe.ContainsKey (mainPrefab))
			return new string[0];

		UIPrefabDependence pre = prefabsDepe [mainPrefab];
		if (pre.Dependence.Count > 0) {
			return pre.Dependence.ToArray ();
		}
		return new string[0];
	}
	/// <summary>
	/// Nulls and drops the bundle cache; the next LoadPrefabs call creates a new one.
	/// </summary>
	public static void ClearPrefabsAsset(bool unloadAllLoadedObjects){
		if (prefabsAsset != null)
		{
			List<string> name = new List<string>(prefabsAsset.Keys);
			for (int i = 0; i < prefabsAsset.Count; i++)
			{
				prefabsAsset[name[i]] = null;
			}
			prefabsAsset.Clear();
			prefabsAsset = null;
		}
	}
	#endregion

	public static Dictionary<string,WWW> texturesWWW { get { return null; }}

	public static void ClearTextureAssets(bool unloadAllLoadedObjects)
	{
	}
	
    #endregion
    /// <summary>
    /// Returns true only in Common mode when the selected level exists and its first mission type
    /// equals 23. ModelLevelData is indexed by the int SelectLevelIndex here, not its string form.
    /// </summary>
    private static bool IsCareerAloneBoss()
    {
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Common:
                ModelLevelData tempLevelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
                if (tempLevelData!=null && tempLevelData.MissionType[0] == 23)
                {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }
}
