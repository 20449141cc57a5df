using UnityEngine;

/// <summary>
/// Empty guide dialogue component; GuideTalk does nothing.
/// </summary>
public class PlayerGuideTalk : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void GuideTalk(string IconViewPoint, string Message, GameObject DialogObj, string End)
    {

    }
}
