using UnityEngine;

/// <summary>
/// Holds the icon and count label of one reward entry in the pause menu.
/// </summary>
public class PuaseAwardData : MonoBehaviour {
    public UISprite icon;
    public UILabel num;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
