/*
 * Drives a test run on an endless straight road with scene objects. Init sets a far end point,
 * creates the player and the level 1 NPC data, turns on scene object creation, picks the first
 * road name and places two pieces. Update then creates scene objects and tries to place a road
 * piece every frame. RoadRand alternates common road with short tunnels, separated by "M_S_SD"
 * transition pieces, and CreateStraightRoad asks it for a new name only after the current one has
 * been placed.
 */
using UnityEngine;

public class TestPattern : GamePattern
{

	/***************************//**
	* Private　Variable　Module
	*===========================
	* declare Variable
	* 
	* Init Method
	* Method Relevant Variable
	* Init CallBack
	* Public Method
	* Unusable Method
	* Private Method
	* Method Are Irrelevant
	******************************/
    #region Declare Variable
    private CreateRoad createRoad;
    private CreateSceneObject createObj;
    private string curRandStraightRoad;
    private enum RandRoadType
    {
        Common,
        Tunnel,
        ExcessiveTunnel,
    }
    private string randRoadCommonName = string.Empty;
    private bool inAndOutTunnel = true;
    private bool isInitRandRoad = true;
    private int randRoadCount;
    private RandRoadType curRandRoadType;
    #endregion
    #region Init Method
    public TestPattern()
    {

    }

    public void Init(Brain b)
    {
        brain = b;
		// Set unreal endPointPos
		brain.endPointPos = 100000f;
        createRoad = brain.createRoad;
        createObj = brain.createObj;
        brain.CreatePlayer(2,0.0f);
        InitCallBack();
        // The level index must be set before InitCreateNpcData, which receives it as the string
        // "1".
        StaticInfo.SelectLevelIndex = 1;
        brain.InitCreateNpcData(StaticInfo.SelectLevelIndex.ToString());
        createObj.isCreateSceneObj = true;

        // Must come before the first CreateStraightRoad, which needs a name to place.
        curRandStraightRoad = RoadRand();

        CreateStraightRoad();
        CreateStraightRoad();
    }
#endregion
    #region Init CallBack
    private void InitCallBack()
    {
    }
    #endregion
    #region Method Relevant Variable
    public void Update()
    {
        createObj.TestPatternCreateObj();
        CreateStraightRoad();
        if (Input.GetKeyDown(KeyCode.V))
        {
            
        }
    }
    #endregion
    #region Public Method
	private void CreateStraightRoad()
    {
        // When the builder does not place the piece, the same name is retried on the next Update.
        if (createRoad.CreateForeverStraightRoad(curRandStraightRoad))
        {
            curRandStraightRoad = RoadRand();
        }
    }
    #endregion
    #region Unusable Method
    public string RoadRand()
    {
        string roadName = string.Empty;

        if (isInitRandRoad)
        {
            ChangeRandRoadType(RandRoadType.Common);
            randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
            isInitRandRoad = false;
        }
        switch (curRandRoadType)
        {
            case RandRoadType.Common:
                // The switch happens on the last piece of the run, and that piece still returns
                // the common name. A count of 4 yields 4 common pieces before M_S_SD.
                if (randRoadCount <= 1)
                {
                    inAndOutTunnel = true;
                    ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
                }
                randRoadCount--;
                roadName = randRoadCommonName;
                break;
            case RandRoadType.Tunnel:
                if (randRoadCount <= 1)
                {
                    inAndOutTunnel = false;
                    ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
                }
                randRoadCount--;
                roadName = "M_S_05";
                break;
            case RandRoadType.ExcessiveTunnel:
                roadName = "M_S_SD";
                // Entering a tunnel leads to Tunnel. Leaving one starts a new Common run with a
                // fresh road name.
                if (inAndOutTunnel)
                {
                    ChangeRandRoadType(RandRoadType.Tunnel);
                }
                else
                {
                    ChangeRandRoadType(RandRoadType.Common);
                    randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
                }
                break;
        }
        return roadName;

    }

    private void ChangeRandRoadType(RandRoadType type)
    {
        curRandRoadType = type;
        switch (type)
        {
            case RandRoadType.Common:
                // Integer Random.Range excludes the upper bound, so Common runs last 4 to 7 pieces
                // and Tunnel runs always last 2, giving common road, M_S_SD, two M_S_05 pieces,
                // then M_S_SD again.
                randRoadCount = Random.Range(4, 8);
                break;
            case RandRoadType.Tunnel:
                randRoadCount = Random.Range(2, 3);
                break;
            case RandRoadType.ExcessiveTunnel:
                break;
        }
    }
    #endregion
    #region Private Method

    #endregion
}
