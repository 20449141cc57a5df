/*
 * ButtonClick sends SelectCarOrBuy to the object named Center, which is found at Start.
 */
using UnityEngine;

public class SelectCarButton : MonoBehaviour {
	private GameObject center;

	// Use this for initialization
	void Start () 
	{

		center=GameObject.Find("Center");
	}

	void Update () 
	{

	}
	
	public void ButtonClick()
	{
		center.SendMessage ("SelectCarOrBuy");
	}
}
