/*
 * Handles mouse input on a car model. Holding the press long enough switches to the showcase view,
 * where a horizontal drag spins the car. Outside that view, a drag of more than 10 pixels sends
 * ClickPre or ClickNext to the Center object. isShowCar is a static flag, and the return buttons
 * clear it.
 */
using UnityEngine;

public class DragCar : MonoBehaviour {
	GameObject MainCamera;
	GameObject certer;
	float carPositionY;
	float carPositionX;
	float presstime;
	bool isMouseDown;
	public static bool isShowCar = false;
	/// <summary>
	/// The position and rotation the car takes when it enters the showcase.
	/// </summary>
	private Vector3 dragPosition = new Vector3 (-0.2f, 0, 0);
	private Vector3 dragRotate = new Vector3 (270, 230, 0);

	private bool isfirst=true;
	void Start () 
	{
		certer = GameObject.Find ("Center");
		MainCamera = GameObject.Find ("Main Camera");
	}

	// Update is called once per frame
	void Update () {
		if (!isShowCar && isMouseDown) 
		{
			EnterShowCar();
		}
	}

	void EnterShowCar()
	{
		if (presstime >= 1.5f) 
		{
			presstime = 0;
			isShowCar = true;
			this.gameObject.transform.localPosition = dragPosition;
			this.gameObject.transform.eulerAngles = dragRotate;
			MainCamera.SendMessage("ShowCarUI");
			Debug.Log("show car");
		}
		else
		{
			// Adds the fixed timestep once per rendered frame, so reaching 1.5 depends on the
			// frame count.
			presstime += Time.fixedDeltaTime;
		}
	}
	void OnMouseDrag()
	{
		// The first drag event after a press only records the x position, so no delta is taken
		// from a stale value.
		if(!isfirst)
		{
		if (isShowCar) 
		{
			transform.Rotate (new Vector3 (0f,carPositionY - Input.mousePosition.x, 0f));
		}
		else 
		{ 
			if (Input.mousePosition.x - carPositionY > 10)
			{
				certer.SendMessage ("ClickPre");
				presstime = 0;
			}
			else if (Input.mousePosition.x - carPositionY < -10)
			{
				certer.SendMessage ("ClickNext");
				presstime = 0;
			}
		}
		}
		else
		{
			isfirst=false;
		}
		carPositionY = Input.mousePosition.x;
	}
	void OnMouseUp()
	{
		isfirst=true;
		presstime = 0;
		isMouseDown = false;
	}
	void OnMouseDown()
	{
		isMouseDown = true;		
	}
}
