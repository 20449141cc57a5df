/*
 * Forwards network-screen buttons: match goes through the NetWorkController on Root, and return
 * saves the network object before opening Cover.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Object = System.Object;

public class NetWorkButtonController : MonoBehaviour {

    public GameObject Root = null;
    private NetWorkController script;

    void Start()
    {
        // GotoMacth depends on this lookup, so Root must carry a NetWorkController before the
        // first click.
        script = Root.GetComponent<NetWorkController>();
    }

    void Update()
    {
    }

    public void GotoMacth()
    {
        script.GotoMacth();
    }

    public void GotoReturn()
    {
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
        UISkipScript.ChangeScene(UISkipScript.Type.Cover);
    }
}
