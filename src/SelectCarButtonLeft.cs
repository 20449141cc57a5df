using UnityEngine;

public class SelectCarButtonLeft : MonoBehaviour {
	private GameObject _2DUI;
	// Use this for initialization
	void Start () {
		_2DUI=GameObject.Find("2DUI");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This sends the right-button event, the same as RightClick.
	/// </summary>
	public void Click()
	{
		_2DUI.SendMessage ("ClickButtonRightEvent");	
	}
}
