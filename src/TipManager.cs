/*
 * Hides the ShowTip object and sends BoxColliderManager(true) and AfterCheckLoginInvoke to the
 * Button-login object.
 */
using UnityEngine;

public class TipManager : MonoBehaviour{
	GameObject showtip;
	GameObject buttonLogin;
	// Use this for initialization
	void Start(){
		showtip=GameObject.Find("ShowTip");
		buttonLogin=GameObject.Find("Button-login");
	
	}
	public void TipOk()
	{
		showtip.SetActive(false);
		buttonLogin.SendMessage("BoxColliderManager",true);
		buttonLogin.SendMessage("AfterCheckLoginInvoke");
	}
}
