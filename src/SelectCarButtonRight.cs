using UnityEngine;

public class SelectCarButtonRight : MonoBehaviour 
{

	GameObject _2DUI;
	// Use this for initialization
	void Start () 
	{
		_2DUI=GameObject.Find("2DUI");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each click is forwarded by name to the TipController handlers on "2DUI".
	/// </summary>
	public void RightClick()
	{

		_2DUI.SendMessage ("ClickButtonRightEvent");
	}
	
	public void MiddenClick()
	{
		_2DUI.SendMessage ("ClickButtonMiddenEvent");
	}
	
	public void LeftClick()
	{
		_2DUI.SendMessage ("ClickButtonLeftEvent");
	}
}
