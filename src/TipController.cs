/*
 * Drives a modal tip dialog with one to three buttons. Callers set the static button texts, the
 * button count and a delegate for each button, then call Show. Show disables every BoxCollider
 * under Root, activates the tip, lays out the buttons and sets the message. Each click handler
 * runs its delegate once and then clears it.
 */
using UnityEngine;

public class TipController : MonoBehaviour {

	/// <summary>
	/// The tip root
	/// </summary>
	public GameObject Root;
	private GameObject Tip;
	private UILabel LabelShowtip;
	private GameObject left;
	private GameObject right;
	private GameObject middle;

	public delegate void DelegateDialogController();
	/// <summary>
	/// Index 0 labels the only button or the left one. With two buttons, index 1 is the right one;
	/// with three, index 1 is the middle one and index 2 the right one.
	/// </summary>
	public static string[] buttonStrs = new string[3];
	public static DelegateDialogController DDialogControllertLeftButton;
	public static DelegateDialogController DDialogControllertRightButton;
	public static DelegateDialogController DDialogControllertMiddleButton;
	public static EnumTipButtonNumber enumTipButtonNumber;

	// Use this for initialization
	void Start () 
	{
	}

	public void Show(string text)
	{
		ShowTip ();
		if (enumTipButtonNumber == EnumTipButtonNumber.ONE) 
		{
			DoOneButton( buttonStrs[0]);
		}
		else if(enumTipButtonNumber == EnumTipButtonNumber.TOW)
		{
			DoTowButton (buttonStrs[0],buttonStrs[1]);
		}
		else
		{
			// Any count other than ONE or TOW falls through to the three-button layout.
			DoThreeButton (buttonStrs[0],buttonStrs[1],buttonStrs[2]);
		}
		LabelShowtip.text = text;
	}

	public void ClickButtonLeftEvent()
	{
		if (DDialogControllertLeftButton!=null) 
		{
			DDialogControllertLeftButton();
			// The delegate is cleared after the call, so a second click does nothing until a
			// caller assigns it again.
			DDialogControllertLeftButton=null;
		}
	}

	public void ClickButtonMiddenEvent()
	{
		if (DDialogControllertMiddleButton != null) 
		{
			DDialogControllertMiddleButton();
			DDialogControllertMiddleButton=null;
		}
		
	}

	public void ClickButtonRightEvent()
	{
		if (DDialogControllertRightButton != null) 
		{
			DDialogControllertRightButton();
			DDialogControllertRightButton=null;
		}
	}

	private void DoThreeButton(string leftButtonText,string middleButtonText,string rightButtonText)
	{
		left.SetActive (true);
		right.SetActive (true);
		middle.SetActive (true);
		left.GetComponentInChildren<UILabel> ().text = leftButtonText;
		right.GetComponentInChildren<UILabel> ().text = rightButtonText;
		middle.GetComponentInChildren<UILabel> ().text = middleButtonText;
	}
	private void DoTowButton(string leftButtonText,string rightButtonText)
	{
		left.SetActive (true);
		right.SetActive (true);
		middle.SetActive (false);
		left.GetComponentInChildren<UILabel> ().text = leftButtonText;
		right.GetComponentInChildren<UILabel> ().text = rightButtonText;
	}
	
	private void DoOneButton(string buttonText)
	{
		left.SetActive (false);
		right.SetActive (false);
		middle.SetActive (true);
		middle.GetComponentInChildren<UILabel> ().text = buttonText;
	}

	public void HideTip()
	{
		RootBoxCollidersController (true);
		Tip.SetActive (false);
	}

	public void ShowTip()
	{
		RootBoxCollidersController (false);
		Tip.SetActive (true);
	}

	public void RootBoxCollidersController(bool isEnabled)
	{
		// Turns off collider-based input for everything under Root while the tip shows. HideTip
		// turns every one of them back on, including any that were off before.
		BoxCollider[] boxes = Root.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider i in boxes)
		{
			i.enabled = isEnabled;
		}
	}
}
