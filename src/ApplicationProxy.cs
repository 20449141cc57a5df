/*
 * Proxy that, once registered, requests a version response over HTTP and logs it, or logs the
 * warning on failure, then marks itself done. It shares a completion handshake with
 * AssetBundleConfigProxy: whichever of the two finishes second sees the other's IsDone and sends
 * APP_INITIALIZED, which runs AppInitCommand.
 */
using System.Net;
using System.IO;
using System.Text;

using UnityEngine;
using PureMVC.Interfaces;

public class ApplicationProxy : MonoProxy
{
    public new const string NAME = "ApplicationProxy";

    public ApplicationProxy()
        : base(NAME, null)
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // Registration starts the request, and its callback retrieves AssetBundleConfigProxy by
        // name, so that proxy has to be registered first, as ModelPrepCommand does.
        GetLatestVersion();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void GetLatestVersion()
    {
        string url = string.Format("http://www.version.example", Application.platform.ToString());
        // HttpNetwork counts the 1000 down in roughly one-millisecond sleeps, and the callback
        // runs on a worker thread, not Unity's main thread.
        HttpNetwork.Request(url, 1000, (request, response ,exception) =>
        {

            // HttpNetwork always passes a WebException, with Status Success for a normal response,
            // so exception is not null here.
            if (exception.Status == WebExceptionStatus.Success)
            {
                string responseString = string.Empty;
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    responseString = reader.ReadToEnd();
                }

                Debug.Log(responseString);
            }
            else
            {
                Debug.LogWarning(exception.Message);
            }

            // Set on both success and failure, so a failed version check still lets startup
            // continue.
            IsDone = true;
            AssetBundleConfigProxy assetQueryDispProxy = (AssetBundleConfigProxy)Facade.RetrieveProxy("AssetBundleConfigProxy");
            if (assetQueryDispProxy.IsDone)
            {
                SendNotification("APP_INITIALIZED");
            }
        });
    }
}
