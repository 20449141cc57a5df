using System.Collections.Generic;
using UnityEngine;

public class EveryDayMissionManager : MonoBehaviour{

	/// <summary>
	/// Static and never assigned here, so it stays null until other code creates the list.
	/// </summary>
	public static List<EveryDayMission> mission;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
