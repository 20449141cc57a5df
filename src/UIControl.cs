/*
 * Maps on-screen buttons to actions of the player's car held by brain: steering, nitro, weapon
 * fire and camera. Every action first passes IsSureClick, which refuses while there is no car, the
 * game is not operable, or it is paused.
 */
using UnityEngine;

public class UIControl : MonoBehaviour {
	public Brain brain;

	private bool isOnClickLeft = false;

	private bool isOnClickRight = false;

	public UIGamingBtnManage btnManage { get; set; }

	private void Start () {
	}

	private void FixedUpdate () {
	
	}

	/// <summary>
	/// Left and right block each other: once one side is pressed, the other is ignored until
	/// SkipPressTurn clears both flags.
	/// </summary>
	public void PlayerTurnL () {
		if (!IsSureClick())
		{
			return;
		}
		if (isOnClickRight) {
			return;
		} 
		brain.carContorl.ControlWheelLeft();
		isOnClickLeft = true;
	}

	public void PlayerTurnR () {
		if (!IsSureClick())
		{
			return;
		}
		if (isOnClickLeft) {
			return;
		} 
		brain.carContorl.ControlWheelRight();
		isOnClickRight = true;
		
	}

	public void PlayerOpenNitrogen () {
		if (!IsSureClick())
		{
			return;
		}
		brain.carContorl.OpenAcceleration();
	}

	public void PlayerCloseNitrogen () {
		if (!IsSureClick())
		{
			return;
		}
		brain.carContorl.CloseAcceleration();
	}

	public void SkipPressTurn () {
		if (!IsSureClick())
		{
			return;
		}
		isOnClickLeft = false;
		isOnClickRight = false;
		// When armsControl exists, the held-press flag is cleared on it instead of on the car.
		if (brain.carContorl.armsControl != null) {
			brain.carContorl.armsControl.continuousPressWheel = false;
		} else {
			brain.carContorl.continuousPressWheel = false;
		}
	}

	public void FireWeapon () {
		if (!IsSureClick())
		{
			return;
		}
		brain.carContorl.FireCommonWeapon();
	}

	public void ChangeCamera()
	{
		if (!IsSureClick())
		{
			return;
		}
		brain.carContorl.cFollow.ChangeCameraAngle();
	}

	private bool IsSureClick()
	{
		if (brain.carContorl == null)
		{
			return false;
		}
		if (!brain.isOperationGame)
		{
			return false;
		}
		if (StaticInfo.IsPauseGame)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Resets the button visuals, then clears the steering flags. SkipPressTurn still returns early
	/// when IsSureClick fails, which leaves the flags set.
	/// </summary>
	public void ResetBtn()
	{
		btnManage.ResetBtn();

		SkipPressTurn ();
	}

}
