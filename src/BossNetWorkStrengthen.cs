/*
 * Sends a boss strengthen request for an item and passes the server's reply to the caller's
 * callback, keeping the component registered with the shared socket network from Start to
 * OnDestroy.
 */
using UnityEngine;

public class BossNetWorkStrengthen : MonoBehaviour, INetworkProcessor
{
    private System.Action<object> strengthenCallBack;
    
	void Start () 
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}
	
	void OnDestroy(){
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    public void BossRequestStrengthen(string strengthenItemID, System.Action<object> callBack)
    {
        Debug.LogError("强化 " + strengthenItemID );
        // Only one callback is held, so a second request before the reply replaces the first
        // caller's callback.
        strengthenCallBack = callBack;
        BossRequest requestData = new BossRequest();
        requestData.uid = StaticInfo.Setting.pn.uid;
        requestData.itemid = strengthenItemID;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BOSSSTRENGTHEN, requestData);
    }

    public bool Enabled
    {
        get
        {
            return true;
        }
        set
        {
            
        }
    }

    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_BOSSSTRENGTHEN:
                // The reply goes to the stored callback as an HResult and the callback is then
                // cleared; this command returns true, and others return false.
                strengthenCallBack(msg.ToObject<HResult>());
                strengthenCallBack = null;
                return true;
        }
        return false;
    }
}
