/*
 * Produces the name of the next road piece for the brain's road builder, alternating runs of
 * ordinary road with short tunnels. Each RoadRand call advances a small state machine. A Common
 * run repeats one name chosen by createRoad.SetDIYRoadOdds, a transition piece "M_S_SD" is emitted
 * when entering and when leaving a tunnel, and a Tunnel run emits "M_S_05" with at most one wheel
 * road piece. ChangeRandRoadType sets the state and the run length.
 */
using UnityEngine;

public class PatternRandCreateRoad {
    /*******************************//**
    * 声明模块
    *===============================
    * 变量
    * 方法  
    ************************************/
    
	// 大脑
	private Brain brain;
	
    private int randRoadCount;
	
	private RandRoadType curRandRoadType;
    private enum RandRoadType
    {
        Common,
        Tunnel,
        ExcessiveTunnel,
    }

    private string randRoadCommonName = string.Empty;
    private bool inAndOutTunnel = true;
    private bool isInitRandRoad = true;
	
	private bool isAllowWheelRoad;
	private bool isBeginWheelRoad;
	
	/**********************************
	 * Init
	 * *******************************/
    public PatternRandCreateRoad(Brain _brain)
    {
        brain = _brain;
    }
	
	/**********************************
	 * Logic
	 * *******************************/
	public string RoadRand()
    {
		// 先只有一种直线赛道配比
		string roadName = string.Empty;
		
        // First call only: starts a Common run and picks its road name.
        if (isInitRandRoad)
        {
            ChangeRandRoadType(RandRoadType.Common);
            randRoadCommonName =  brain.createRoad.SetDIYRoadOdds(100, 0);
            isInitRandRoad = false;
        }
        switch (curRandRoadType)
        {
			case RandRoadType.Common:
                // The switch is made on the last piece of the run, and that piece is still
                // returned as common road. With a count of 7 the run yields 7 pieces before the
                // next call returns M_S_SD.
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
				// The first tunnel piece is always M_S_05 because isBeginWheelRoad is set only
				// after it. A later piece may try for a wheel road, but only if the car is more
				// than 600 units short of the end point and this is not the last piece. A wheel
				// result stops further tries in this tunnel; any other result falls back to
				// M_S_05.
				if(isBeginWheelRoad && isAllowWheelRoad)
				{
					if(brain.carContorl.transform.position.z < brain.endPointPos - 600f && randRoadCount > 0)
					{
						roadName = brain.createRoad.SetDIYRoadOdds(100, 0);
						if(roadName.Equals("RoadWheelL") || roadName.Equals("RoadWheelR"))
							isAllowWheelRoad = false;
						else
							roadName = "M_S_05";
					}
					else
						roadName = "M_S_05";
				}
				else
					roadName = "M_S_05";
				
				isBeginWheelRoad = true;
                break;
			case RandRoadType.ExcessiveTunnel:
                roadName = "M_S_SD";
                // inAndOutTunnel tells whether this transition enters a tunnel or leaves one.
                // Leaving picks a fresh common road name.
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
                // Integer Random.Range excludes the upper bound, so Common runs last 7 to 9 pieces
                // and Tunnel runs always last 3.
                randRoadCount = Random.Range(7, 10);
				break;
			case RandRoadType.Tunnel:
				isAllowWheelRoad = true;
				isBeginWheelRoad = false;
                randRoadCount = Random.Range(3, 4);
                break;
			case RandRoadType.ExcessiveTunnel:
                break;
        }
   }
   
		public void CreateRoadLogic ()
		{
			brain.createRoad.InitDIYRoadLogic();
			brain.createRoad.CreateDIYRoad();
		}
}
