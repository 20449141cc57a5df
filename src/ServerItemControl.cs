/*
 * Controls one entry in the server list. Awake sets the item's highlight from the saved serverSID
 * and binds its click and press events. It then adds the object to Servercontrol.serverItem and
 * finds either the LoginUnisdk or the LoginWindown screen, depending on UISkipScript.Unisdklogin.
 * A click writes this item's IP, port and sid into UriUtil and StaticInfo.Setting, unhighlights
 * all items and highlights this one. It then returns the chosen login screen to its main view with
 * the server name shown, and saves the profile.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using HighYield;

public class ServerItemControl : MonoBehaviour{
	
	public LoginWindown loginwindown;
	
	public LoginUnisdk loginunisdk;
	public GameObject ServeItem;
	public GameObject Backgroud_select;
	public GameObject Backgroud_Notselect;
	public GameObject Icon_HOT;
	public GameObject Icon_New;
	public GameObject ServerLabel;
	public string IP;
	public string port;
	public string sid;
	public int ServerID;
	// Use this for initialization
	void Awake(){

		// With no saved server info, the highlight objects keep their scene state.
		if(StaticInfo.Setting.pn != null)
		{
			if(StaticInfo.Setting.pn.serverSID == sid)
			{
				Backgroud_select.SetActive(true);
				Backgroud_Notselect.SetActive(false);
			}else
			{
				Backgroud_select.SetActive(false);
				Backgroud_Notselect.SetActive(true);
				
			}
		}


		UIEventListener.Get(ServeItem).onClick += SeverOnClick;
		UIEventListener.Get(ServeItem).onDrag += SeverDrag;
		UIEventListener.Get(ServeItem).onPress += SeverPress;
		// Each awakened item joins the shared static list that Servercontrol.dontSelect and the
		// label lookups scan.
		Servercontrol.serverItem.Add(gameObject);

		Debug.Log("serverItem添加对象>>>"+Servercontrol.serverItem.Count);
		if(UISkipScript.Unisdklogin)
		{
			Debug.Log("进入服务1--StaticInfo.Setting.pn"+StaticInfo.Setting.pn);
			
			// Found by scene object names, so the matching login prefab instance must already
			// exist when this item wakes.
			loginunisdk = GameObject.Find("LoginUniSdk(Clone)/Script").GetComponent<LoginUnisdk>();
		}
		else
		{
			loginwindown = GameObject.Find("LoginPrefabs_Evteno(Clone)").GetComponent<LoginWindown>();
		}
		
	}
	void SeverOnClick(GameObject Button)
	{
		
		StaticInfo.UIMusicSource.PlayEffect(49);
		
		if(StaticInfo.Setting.pn.serverSID==sid)
		{
			Backgroud_select.SetActive(true);
			Backgroud_Notselect.SetActive(false);
		}else
		{
			Backgroud_select.SetActive(false);
			Backgroud_Notselect.SetActive(true);
		}
		
		//-------根据不同渠道登录选服切换方式-----------------------------------------
		UriUtil._BasePort = Int32.Parse(port);
		UriUtil._BaseIP = IP;
		StaticInfo.Setting.pn.serverSID = sid;
		Debug.Log("StaticInfo.Setting.pn.serverSID"+ StaticInfo.Setting.pn.serverSID);
		Debug.Log(UriUtil._BasePort);  
		Debug.Log(UriUtil._BaseIP); 
		// dontSelect unhighlights every item only while dontselects is false, then sets the flag
		// to true. Resetting it here lets the next click clear the items again. Example: with A
		// selected, clicking B leaves A and B unselected, and then B is highlighted.
		Servercontrol.dontSelect();
		Servercontrol.dontselects = false;
		Backgroud_select.SetActive(true);
		Backgroud_Notselect.SetActive(false);
		//变换界面层级
		if(UISkipScript.Unisdklogin)
		{
			loginunisdk.ServerScrollview.SetActive(false);
			loginunisdk.showSelectBG.SetActive(false);
			
		}else
		{
			loginwindown.TweenScaleClose(loginwindown.serversWindon);
			loginwindown.TweenScaleOpen(loginwindown.loginMainWindon);
			loginwindown.GameIcon.SetActive(true);
			loginwindown.GameLogoEffect.SetActive(true);
		}
		
		// Shows the name of the item whose sid now matches, on whichever login screen is in use.
		for(int i = 0; i <Servercontrol.serverItem.Count;i++){
			GameObject item = (GameObject)Servercontrol.serverItem[i];
			
			if(item.GetComponent<ServerItemControl>().sid ==StaticInfo.Setting.pn.serverSID)
			{
				Debug.Log("进入");
				
				if(UISkipScript.Unisdklogin)
				{
					loginunisdk.ChoseServer.SetActive(true);
					loginunisdk.ServerSidLeabel.SetActive(true);
					loginunisdk.PlayerGameButton.SetActive(true);
					loginunisdk.ServerSidLeabel.GetComponent < UILabel > ().text = "[FEFFB6]"+item.GetComponent<ServerItemControl>().ServerLabel.GetComponent < UILabel > ().text+"[-]";
					
					loginunisdk.ServerMessage.SetActive(true);
				}
				else
				{
					loginwindown.serverLabel.GetComponent < UILabel > ().text ="[FEFFB6]" +item.GetComponent<ServerItemControl>().ServerLabel.GetComponent < UILabel > ().text+"[-]";
				}
			}
		}
		//变换界面层级end
		FileOperation.SaveProfile();//储存记录服务器
		//-------根据不同渠道登录选服切换方式-----------------------------------------
		
	}
	private void SeverDrag(GameObject go,Vector2 delta){
		
	}
	private void SeverPress(GameObject Button, bool isPressed){
		// Releasing a press while the flag is set clears dontselects, so the next dontSelect call
		// unhighlights the items again.
		if(!isPressed && Servercontrol.dontselects)

		{
			
			Servercontrol.dontselects = false;

		}
	}
	public void dontSelect()
	{

		Backgroud_select.SetActive(false);
		Backgroud_Notselect.SetActive(true);

	}
}
