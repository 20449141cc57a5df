/*
 * Holds the static list of server item objects and the dontselects flag. dontSelect unhighlights
 * every listed item only when the flag is false, then sets it; callers reset the flag to allow
 * another pass.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Collections;
using HighYield;

public class Servercontrol : MonoBehaviour {
	public GameObject Grid;
	public int servers;
	public  static ArrayList serverItem = new ArrayList();

	public GameObject serverLabel;
	public static bool dontselects = false;//控制服务器状态
	// Use this for initialization
	void  Start (){
		
	}
	
	// Update is called once per frame
	void  Update (){
		
	}
	public void  LoadServerMessage (){
		
	}
	
	public static void dontSelect()
	{

		if(dontselects == false)
		{
			for(int i = 0; i <serverItem.Count;i++)
			{
				
				
				((GameObject)serverItem[i]).GetComponent<ServerItemControl>().dontSelect();
				
				
			}
			
			dontselects = true;
		}

	}
}
