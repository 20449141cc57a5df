/*
 * Plain holder of six integer run statistics, each starting at zero, with no logic.
 */
using UnityEngine;

public class StatisticsData {

    public StatisticsData(){

	}
	public int statisticsNitrogen { get; set; }
    public int statisticsSuper { get; set; }
    public int statisticsRoadKing { get; set; }
    public int statisticsGhost { get; set; }
    public int statisticsInSky { get; set; }
    public int statisticsAccBand { get; set; }
}
