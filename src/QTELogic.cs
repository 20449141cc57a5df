/*
 * Reads quick-time-event input for the car. Every Update mirrors the four manage flags onto the
 * arrow objects. A touch that begins in Update, or a mouse drag in OnGUI, is mapped to directions.
 * Each direction fires the one-shot static winCallback and is compared with
 * carControl.GetQTEUIType (0 up, 1 down, 2 left, 3 right). A match calls ClickSureQTE, otherwise
 * OpenQTELost runs, and the matching flag is cleared either way. carControl is cached from
 * StaticInfo.brain once that object exists.
 */
using UnityEngine;

public class QTELogic : MonoBehaviour
{
	private Dir _touchDir;
	private Vector2 first = Vector2.zero;
	private Vector2 second = Vector2.zero;
	
    public delegate void Callback(Dir d);
	public static event Callback winCallback;
	
	private float x;
	private float y;
	public GameInfoUIManage manage ;
	private CarControl  carControl;

	/// <summary>
	/// Subscribers are cleared after one invocation, so each subscription receives only the first
	/// direction reported.
	/// </summary>
	public static void WinCallback(Dir d)
	{
		{
			if(winCallback != null)
			{
				winCallback(d);
				winCallback = null;
			}
		}
	}
	
	void Update ()
	{
		// Nothing runs, not even the arrow refresh, until the brain and its car control exist.
		if (StaticInfo.brain == null)
			return;
		if (StaticInfo.brain.carContorl == null) {
			return;
		}
		if (carControl == null) {
			carControl = StaticInfo.brain.carContorl;

		}

		visbleLogic ();
		if (Input.touchCount > 0) {

			// One began touch always resolves two directions, a horizontal and a vertical one.
			// Example: deltaPosition (0,0) gives Left then Down. With type 2, Left succeeds and
			// Down then calls OpenQTELost.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (Input.GetTouch(0).deltaPosition.x < 80) {

					_touchDir = Dir.Left;

					WinCallback (_touchDir);
					if (carControl.GetQTEUIType () == 2) {
						carControl.ClickSureQTE ();
					} else {
						carControl.OpenQTELost ();
					}
					manage.isLeftQTE = false;
				} else {

					_touchDir = Dir.Right;
					
					WinCallback (_touchDir);
					if (carControl.GetQTEUIType () == 3) {
						carControl.ClickSureQTE ();
					} else {
						carControl.OpenQTELost ();
					}
					manage.isRightQTE = false;
				}
				if (Input.GetTouch(0).deltaPosition.y < 80) {

					_touchDir = Dir.Down;
					
					WinCallback (_touchDir);
					if (carControl.GetQTEUIType () == 1) {
						carControl.ClickSureQTE ();
					} else {
						carControl.OpenQTELost ();
					}
					manage.isDownQTE = false;
				} else {
					_touchDir = Dir.Up;
					
					WinCallback (_touchDir);
					if (carControl.GetQTEUIType () == 0) {
						carControl.ClickSureQTE ();
					} else {
						carControl.OpenQTELost ();
					}
					manage.isUpQTE = false;
				}
			}
		}
		
		
	}

	void OnGUI()
	{
		if (Event.current.type == EventType.mouseDown) {

			// The press point is recorded even before carControl is cached, so later drags compare
			// against it.
			first = Event.current.mousePosition;
		}
		if (carControl == null) {
			return;
		}
		// GUI coordinates grow downward, so a larger y means Down. The start point stays fixed
		// during the drag, so every drag event beyond 20 pixels repeats the calls. A diagonal such
		// as (+30,+30) reports both Down and Right.
		if (Event.current.type == EventType.MouseDrag) {
			second = Event.current.mousePosition;
			if(second.x < first.x-20)
			{
				WinCallback (Dir.Left);
				if (carControl.GetQTEUIType () == 2) {
					carControl.ClickSureQTE ();
				} else {
					carControl.OpenQTELost ();
				}
				manage.isLeftQTE = false;
			}
			if(second.y > first.y + 20)
			{
				WinCallback (Dir.Down);
				if (carControl.GetQTEUIType () == 1) {
					carControl.ClickSureQTE ();
				} else {
					carControl.OpenQTELost ();
				}
				manage.isDownQTE = false;
			}
			if(second.x > first.x +20)
			{
				WinCallback (Dir.Right);
				if (carControl.GetQTEUIType () == 3) {
					carControl.ClickSureQTE ();
				} else {
					carControl.OpenQTELost ();
				}
				manage.isRightQTE = false;
			}
			if(second.y < first.y -20)
			{
				WinCallback (Dir.Up);
				if (carControl.GetQTEUIType () == 0) {
					carControl.ClickSureQTE ();
				} else {
					carControl.OpenQTELost ();
				}
				manage.isUpQTE = false;
			}
		}
	}

	/// <summary>
	/// Each of the four flags directly sets whether its arrow object is active.
	/// </summary>
	public void visbleLogic()
	{
		if (manage.isUpQTE) {
			manage.upQTE.SetActive(true);
		}else {
			manage.upQTE.SetActive(false);
		}
		if (manage.isDownQTE) {
			manage.downQTE.SetActive(true);
		}else {
			manage.downQTE.SetActive(false);
		}
		if (manage.isLeftQTE) {
			manage.leftQTE.SetActive(true);
		}else {
			manage.leftQTE.SetActive(false);
		}
		if (manage.isRightQTE) {
			manage.rightQTE.SetActive(true);
		}else {
			manage.rightQTE.SetActive(false);
		}
	}
}
