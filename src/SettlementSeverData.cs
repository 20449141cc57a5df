/*
 * When it starts, sends a BeginGame request and then an EndGame request with hard-coded arguments.
 * CallBack only casts a command 10000 reply to NET_BEGINGAME and ignores every other reply and
 * failure.
 */
using UnityEngine;

public class SettlementSeverData : MonoBehaviour {
  
    void Start()
    {
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).BeginGame(StaticInfo.Setting.Uid , 0, 1);
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).EndGame(StaticInfo.Setting.Uid , 0 , 1, 101010 , 1010101 , "asdadas");

    }
	// Update is called once per frame
	void Update () {   
	}

     void CallBack(short cmd, NetState code, object data)
	{
		if( code == NetState.ConnectionSuccess)
		{
			switch(cmd)
			{
				case(10000):
				NET_BEGINGAME result = (NET_BEGINGAME)data;
				break;
			}
		}
	}
}
