/*
 * Guards the registration password. Start finds the login button and the password input, and saves
 * the input's current value in passwordold. CheckPassword rejects lengths outside 6 to 8, for
 * example 5 characters, by messaging the login button and queuing KeepPasswork, which restores
 * passwordold.
 */
using UnityEngine;
using System.Net.Sockets;
using HighYield;

public class RegditButtonOK : MonoBehaviour{
	private UIInput  redgitPossword;
	GameObject buttonlogin;
	private string password;

	// Use this for initialization
	void Start(){
		buttonlogin=GameObject.Find("Button-login");
		redgitPossword=GameObject.Find("Input-regditpasswork").GetComponent<UIInput>();
		passwordold=redgitPossword.value;

	
	}

	
	public void CheckPassword()
	{
		string password=redgitPossword.value;
		if(password.Length>8||password.Length<6)
		{
			buttonlogin.SendMessage("DealwithCheckLogin","密码必须为6到8位");
			buttonlogin.SendMessage("AfterCheckLoginClear");
			BeforeLogin.AfterCheckLoginAddMethod(KeepPasswork);
		}

	}
	void KeepPasswork()
	{
		redgitPossword.value=passwordold;
	}
	public string passwordold{get;set;}
}
