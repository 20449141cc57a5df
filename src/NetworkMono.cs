/*
 * Static hub for network UI and per-frame dispatch. InitNetworkMono loads the NetworkMonoTest
 * prefab, keeps it across scene loads, caches its NetworkMono and NetTip, starts disposeEvent and
 * installs the global socket callback. It also instantiates the wait overlay and caches its
 * NetWait. AddNetDelegate queues work, and disposeEvent runs the queued delegates once per frame
 * under a shared lock and then clears them. The static StartWait, CloseWait and Show wrappers
 * forward to the cached components, so they depend on InitNetworkMono having finished.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Diagnostics;

public class NetworkMono : MonoBehaviour
{
    public delegate void NetworkDelegate();
    static NetworkMono mNetwork;
    public static GameObject UILoading;
    public static NetWait mWaitting;
    static NetTip mShowTip;
    public static bool ShowTip;

    private static event NetworkDelegate NetDel;
    public static GameObject networkMonoObj;
    /// <summary>
    /// Lock object shared by disposeEvent, AddNetDelegate and RemoveNetDelegate, so that adding and
    /// removing never interleave with a run-and-clear.
    /// </summary>
    static byte[] lockByte = new byte[0];

    public static NetworkMono myMono;

    static Action<GameObject> xx;
    public static bool isUILoading = true;
    public static bool isNetwork = true;

    // Use this for initialization
    void Awake()
    {
    }

    void Star()
    {

    }

    /// <summary>
    /// Detaches each persistent object from its parent once, guarded by the flags, and records the
    /// first instance that runs as myMono.
    /// </summary>
    void FixedUpdate()
    {
        if (isUILoading && UILoading != null)
        {
            UILoading.transform.parent = null;
            isUILoading = false;
        }

        if (isNetwork && networkMonoObj != null)
        {
            networkMonoObj.transform.parent = null;
            isNetwork = false;
        }
        if (myMono == null)
        {
            myMono = this;
        }
    }

    public static void InitNetworkMono(SocketGlobalCallback.SocketGlobalHandler handler)
    {
        if (networkMonoObj == null)
        {
            // mNetwork and mShowTip stay null until this callback runs, and Show or Quit called
            // before then throws.
            NetWorkTool.LoadPrefab("NetworkMonoTest", (go) =>
            {
                networkMonoObj = go;
                networkMonoObj.transform.position = new Vector3(20000, 20000, 0);
                mNetwork = networkMonoObj.GetComponent<NetworkMono>();
                mShowTip = networkMonoObj.GetComponent<NetTip>();
                DontDestroyOnLoad(networkMonoObj);
                mNetwork.StartCoroutine(mNetwork.disposeEvent());
                SocketGlobalCallback.SetGlobalCallback(CallBackGrobal.GlobalCallBack);
            });
        }

        if (UILoading == null)
        {
            UILoading = Instantiate(Resources.Load("UI/UIWaittingPrefabTest")) as GameObject;
            UILoading.transform.position = new Vector3(20000, 20000, 0);
            mWaitting = UILoading.GetComponent<NetWait>();
            DontDestroyOnLoad(UILoading);
        }
    }

    /// <summary>
    /// Inits the network.
    /// </summary> 
    public static void InitNetworkMono()
    {
        if (mNetwork == null)
        {
            UnityEngine.Debug.Log("mNetwork new1");
        }
    }

    public static void ParentPoint(GameObject parentPoing, GameObject gameObj)
    {
    }


    public static void saveNetMono(GameObject newmonoObj)
    {
    }

    /// <summary>
    /// Runs on the main thread once per frame while the application plays. The whole multicast
    /// chain is invoked and then dropped, so each queued delegate runs at most once.
    /// </summary>
    IEnumerator disposeEvent()
    {
        while (Application.isPlaying)
        {
            lock (lockByte)
            {
                if (NetDel != null)
                {
                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    try
                    {
                        // If one delegate in the chain throws, the ones after it are skipped for
                        // this frame and are still cleared below.
                        NetDel();
                    }
                    catch (Exception e)
                    {
                        DebugWrapper.Log("disposeEvent: " + e);
                    }
                    watch.Stop();
                    
                    DebugWrapper.RedLog("time consume=" + watch.Elapsed.TotalMilliseconds);

                    
                    // This also discards any delegate that the batch itself added through
                    // AddNetDelegate during the run.
                    NetDel = null;
                }
            }
            yield return null;
        }
    }

    void OnApplicationQuit()
    {
        TheNet.ClearNetwork();
        SocketTransporter.socketFlag = false;
    }

    private void ExitCallBack(short cmd, NetState code, object data)
    {

        CloseWait();
        Application.Quit();
    }
    //如果玩家在线杀死应用则退出
    public static void Quit()
    {
        // With a logged-in Uid, the exit request is sent first and ExitCallBack quits when the
        // reply arrives; otherwise the application quits at once.
        if (StaticInfo.Setting.Uid != null)
        {
            StartWait();
            TheNet.CreateTheNet(mNetwork.ExitCallBack).Exit(StaticInfo.Setting.Uid);
        }
        else
        {
            Application.Quit();
        }
    }

    public static void StartWait()
    {
        if (StaticInfo.brain != null)
        {
            StaticInfo.brain.uiControl.ResetBtn();
        }
        // This overload resets the UI buttons first; the positioned overload does not.
        mWaitting.StartWait();
    }

    public static void StartWait(Vector3 position)
    {
        mWaitting.StartWait(position);
    }
    //关闭waitting界面
    public static void CloseWait()
    {
        if (mWaitting != null)
        {
            mWaitting.CloseWait();
        }
    }

    //一个按钮tip
    public static void Show(string middle, string tipText, NetTip.DelegateButtonClick ClickEven = null)
    {
        // Only the first Show takes effect while ShowTip is true, and nothing in these methods
        // sets it back to false.
        if (!ShowTip)
        {
            ShowTip = true;
            mShowTip.Show(middle, tipText, ClickEven);
        }
    }

    public static GameObject GetShowTipObj()
    {
        return mShowTip.gameObject;
    }

    //三个按钮的方法
    public static void Show(string Left, string middle, string Right, string tipText, NetTip.DelegateButtonClick ClickEvenLeft, NetTip.DelegateButtonClick ClickEvenMiddle, NetTip.DelegateButtonClick ClickEvenRight)
    {
        if (!ShowTip)
        {
            ShowTip = true;
            mShowTip.Show(Left, middle, Right, tipText, ClickEvenLeft, ClickEvenMiddle, ClickEvenRight);
        }
    }
    //两个按钮时候的方法
    public static void Show(string Left, string Right, string tipText, NetTip.DelegateButtonClick ClickEvenLeft, NetTip.DelegateButtonClick ClickEvenRight = null)
    {
        if (!ShowTip)
        {
            ShowTip = true;
            mShowTip.Show(Left, Right, tipText, ClickEvenLeft, ClickEvenRight);
        }
    }

    public static void AddNetDelegate(NetworkDelegate newDeleg)
    {
        lock (lockByte)
        {
            // Callers can add from any context; the lock keeps this in step with disposeEvent
            // clearing the field.
            NetDel += newDeleg;
            DebugWrapper.Log("AddNetDelegate");
        }
    }

    static void RemoveNetDelegate(NetworkDelegate newDeleg)
    {
        //连续登陆时可能会发生多次调用which can cause null exceptions 出现这个一定是空指针
        lock (lockByte)
        {
            if (NetDel != null)
                NetDel -= newDeleg;
        }
    }

    /// <summary>
    /// Checks the internet.检查是否应该访问网络
    /// 目前移动设备能够访问就是访问了网络
    /// </summary>
    /// <returns><c>true</c>, if internet was checked, <c>false</c> otherwise.</returns>
    public static bool CheckInternet()
    {
        // Any reachability other than NotReachable, whether carrier or local network, counts as
        // online.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
