/*
 * Proxy holding the server list. On registration it requests the list over HTTP, parses the JSON
 * body into ServerInfoVO entries as its Data, then sets IsDone. The lookups search that list in
 * order and return the first match or null.
 */
using System.Collections.Generic;
using System.Net;
using System.IO;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

internal class ServerListProxy : MonoProxy
{
    public new const string NAME = "ServerListProxy";

    public ServerListProxy() : base(NAME, null)
    {
        
    }
    
    public List<ServerInfoVO> SourceData
    {
        get
        {
            // Null until a response has been parsed, since Data starts null.
            return Data as List<ServerInfoVO>;
        }
    }

    public ServerInfoVO GetServerInfoVOBySID(int sid)
    {
        // Find returns null when nothing matches; with duplicate SIDs the earliest entry wins.
        return SourceData.Find((svo) => { return svo.SID == sid; });
    }

    public ServerInfoVO GetServerInfoVOByServerName(string name)
    {
        return SourceData.Find((svo) => { return svo.Name == name; });
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // The callback runs on a worker thread, with a 5000-step timeout counted by HttpNetwork.
        HttpNetwork.Request("http://192.168.1.1/", 5000, OnHttpGetServerList);
    }

    private void OnHttpGetServerList(WebRequest request, WebResponse response, WebException exception)
    {
        // Timeouts and errors without a body return here, leaving IsDone false and Data null; an
        // error response that has a body is still parsed.
        if (response == null)
        {
            return;
        }
        string result = null;
        using (StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
        {
            result = reader.ReadToEnd();
        }
        Debug.Log(result);
        Data = JsonMapper.ToObject<List<ServerInfoVO>>(result);
        // Set on the worker thread, so PROXY_IS_DONE is also sent from that thread.
        IsDone = true;
    }
}
