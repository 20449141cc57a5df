/*
 * Login screen component. Its button handlers broadcast LOGIN_* notifications through
 * ApplicationFacade for a mediator to act on. It also offers setters that fill the account and
 * password inputs, and a switch from the login panel to the server-selection panel.
 */
using UnityEngine;

public class LoginNormalView : ViewBase
{
	public GameObject LoginPanel;
	public GameObject SelectServerPanel;
	public UIInput Account;
	public UIInput Password;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void onRegisterButtonTouched()
	{
		Debuger.Log ("注册");
		ApplicationFacade.Instance.SendNotification (NotificationType.LOGIN_REGISTER_BUTTON);
	}

	public void onOpenServerListButtonTouched()
	{
		ApplicationFacade.Instance.SendNotification (NotificationType.LOGIN_SERVER_LIST_BUTTON);
	}
	
	public void onLoginButtonTouched()
	{
		Debug.Log ("登录");
		ApplicationFacade.Instance.SendNotification (NotificationType.LOGIN_LOGIN_BUTTON);

	}
	public void switchToSelectServerPanel()
	{
		LoginPanel.SetActive (false);
		SelectServerPanel.SetActive (true);
		
	}
	/// <summary>
	/// Writes straight into the UIInput value and replaces whatever the user typed.
	/// </summary>
	public void SetAccount(string RegisteAccount)
	{
		Account.value = RegisteAccount;
	}
	public void SetPassword(string RegistePassword)
	{
		Password.value = RegistePassword;
	}
}
