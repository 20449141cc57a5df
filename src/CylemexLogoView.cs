using UnityEngine;

/// <summary>
/// Logo view without behaviour; CylemexLogoMediator destroys it on removal.
/// </summary>
public class CylemexLogoView : ViewBase {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
