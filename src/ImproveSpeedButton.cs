using UnityEngine;

/// <summary>
/// Empty component with only placeholder callbacks.
/// </summary>
public class ImproveSpeedButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
