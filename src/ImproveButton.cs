using UnityEngine;

/// <summary>
/// Empty component that only attaches a type to a button object.
/// </summary>
public class ImproveButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

}
