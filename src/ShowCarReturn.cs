/*
 * ReturnBack leaves the showcase. It restores the 2D UI and the field of view of 60, sends
 * SelectCarKeepOrignal to Center and clears DragCar.isShowCar.
 */
using UnityEngine;

public class ShowCarReturn : MonoBehaviour {

	GameObject MainCamera;
	GameObject center;
	// Use this for initialization
	void Start () 
	{
		MainCamera=GameObject.Find("Main Camera");
		center = GameObject.Find ("Center");
	}
	public void ReturnBack()
	{
		MainCamera.SendMessage ("Show2DUI");
		MainCamera.SendMessage ("MainCameraForShowCar",false);
		center.SendMessage ("SelectCarKeepOrignal");
		DragCar.isShowCar=false;
	}
}
