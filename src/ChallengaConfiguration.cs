/*
 * Holds challenge tuning values as settable properties with no logic: two distances, model names,
 * counts of several car kinds and of barriers, and an attack-car hurt value.
 */
using UnityEngine;

public class ChallengaConfiguration
{
    public float checkPointDistance { get; set; }
	public float createDistance { get; set; }
    public string[] MRModelName { get; set; }
    public int changeRoadCarCount { get; set; }
    public int barrierCount { get; set; }
    public int colliderCarCount { get; set; }
	public int carrierCarCount { get; set; }
	public int forkliftCarCount { get; set; }
    public int attackCarCount { get; set; }
    public float attackCarHurt { get; set; }
}
