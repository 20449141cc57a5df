/*
 * Holds one set of double-valued tuning figures for AI detection, exposed as read/write properties
 * with no logic of their own.
 */
using UnityEngine;

public class AIdetection_OL_parameter {
	//攻車最短距離
	public double attackdistance { get; set; }
	public double attackCD { get; set; }
	
	public double impactededistance { get; set; }
	public double impactContinueTiem { get; set; }
	
	public double player_dangerHP { get; set; }
	
	public double impactRate_change { get; set; }
	//n2o最短距離
	public double n2odetection { get; set; }
	public double n2oCD { get; set; }
	//閃車最短距離
	public double dodgededistance { get; set; }
	//超車最短距離
	public double overtrackdistance_1 { get; set; }
	public double overtrackdistance_2 { get; set; }
	public double overtracktime { get; set; }
	public double alldetectionCD { get; set; }
	public double changeRoad1_area { get; set; }
	public double changeRoad2_area { get; set; }
	public double changeRoadCD { get; set; }
	
	public double kenout { get; set; }
	public double keninside { get; set; }
	
	public double overtrackdistance { get; set; }
	public double impacttime { get; set; }
	
	/// <summary>
	/// Every property starts at 0, so a new instance carries no tuning until callers assign each
	/// value.
	/// </summary>
	public AIdetection_OL_parameter () {
		attackdistance = 0;
		attackCD = 0;
		impactededistance = 0;
		impactContinueTiem = 0;
		player_dangerHP = 0;
		impactRate_change = 0;
		n2odetection = 0;
		n2oCD = 0;
		dodgededistance = 0;
		overtrackdistance_1 = 0;
		overtrackdistance_2 = 0;
		overtracktime = 0;
		alldetectionCD = 0;
		changeRoad1_area = 0;
		changeRoad2_area = 0;
		changeRoadCD = 0;
		kenout = 0;
		keninside = 0;
		attackdistance = 0;
		overtrackdistance = 0;
		impacttime = 0;
	}
}
