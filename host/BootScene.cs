using System;
using System.Net;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// The boot scene, as Unity would load it: one GameObject with ZenvalorLogo (the logo chain the game
/// uses) and one with ApplicationStartupMonoBehaviour (the PureMVC chain). Before it runs, the
/// setting GAME_SERVER_HOST (read once; this machine when unset) points the server addresses the
/// scripts hold at runtime to this machine, and sends every HTTP request of the scripts (WWW and
/// WebRequest alike) through this machine's port 8080, whatever address the code names.
/// </summary>
public static class BootScene
{
    public static readonly string ServerHost = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";

    public static void Build()
    {
        UriUtil._BaseIP = ServerHost;
        UriUtil.SERVERLIST_URL = "http://" + ServerHost + ":4010";
        UISkipScript.SERVERLIST_URL = "http://" + ServerHost + ":4999";
        WebProxy thisMachine = new WebProxy("http://" + ServerHost + ":8080");
        WebRequest.DefaultWebProxy = thisMachine;
        HttpClient.DefaultProxy = thisMachine;

        new GameObject("ZenvalorLogo").AddComponent<ZenvalorLogo>();
        new GameObject("ApplicationStartup").AddComponent<ApplicationStartupMonoBehaviour>();
    }
}
