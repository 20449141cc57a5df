using UnityEngine;

/// <summary>
/// Behaviour for the win panel; it has no logic of its own.
/// </summary>
public class GamingWinController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
