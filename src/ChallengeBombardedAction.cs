using UnityEngine;

/// <summary>
/// Its methods are empty, so setting an action time has no effect.
/// </summary>
public class ChallengeBombardedAction : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetActionTime(float time)
    {
    }
}
