/*
 * Forwards ClickNext and ClickPre to the object named Center, which is found at Start.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {

	GameObject certer;
	// Use this for initialization
	void Start () 
	{
        certer = GameObject.Find("Center");
	}
	
	void Update () 
	{
	}

	
	public void ClickNext()
	{
		certer.SendMessage ("ClickNext");
	}

	public void ClickPre()
	{
		certer.SendMessage ("ClickPre");
	}

}
