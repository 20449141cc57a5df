/*
 * Restricts device auto-rotation to the two landscape orientations once the component starts; both
 * portrait orientations are turned off.
 */
using UnityEngine;

public class MobileScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
}
