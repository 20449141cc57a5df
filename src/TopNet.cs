using UnityEngine;


/// <summary>
/// Empty behaviour; it does nothing at run time.
/// </summary>
public class TopNet : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
