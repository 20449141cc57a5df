/*
 * Picks up StaticInfo.brain in FixedUpdate once it exists, so a click can change the follow
 * camera's angle.
 */
using UnityEngine;

public class GamingCameraButtonController : MonoBehaviour {

	private Brain brain;
	// Use this for initialization
	void Start () {
	}

	void FixedUpdate(){
		if (brain == null) {
			brain = StaticInfo.brain;
		}
	} 
	public void GamingCameraClick(){
		brain.carContorl.cFollow.ChangeCameraAngle ();
	}
}
