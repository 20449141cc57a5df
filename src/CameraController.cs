/*
 * Switches the scene between the 2D UI and the car showcase UI. It narrows the camera's field of
 * view to 38 for the showcase and sets it back to 60 otherwise.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	private GameObject _2DUI;
	private GameObject showCarUI;

	void Start () 
	{
		_2DUI = GameObject.Find("2DUI");
		showCarUI = GameObject.Find("ShowCarUI");
		Show2DUI ();
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	
	void Show2DUI()
	{
		_2DUI.SetActive (true);
		showCarUI.SetActive (false);
		MainCameraForShowCar (false);
	}
	
	/// <summary>
	/// Reached through SendMessage from DragCar after a long press.
	/// </summary>
	void ShowCarUI()
	{
		_2DUI.SetActive (false);
		showCarUI.SetActive (true);
		MainCameraForShowCar (true);
	}
	
	void MainCameraForShowCar(bool sure)
	{
		if (sure)
		{
			this.gameObject.GetComponent<Camera>().fieldOfView=38;
		}
		else
		{
			this.gameObject.GetComponent<Camera>().fieldOfView=60;		
		}
	}

}
