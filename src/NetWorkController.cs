using System.Security;
using UnityEngine;
using System;

public class NetWorkController : MonoBehaviour
{
    /// <summary>
    /// The tips point.
    /// </summary>
    public GameObject TipsPoint = null;//Canvas

    /// <summary>
    /// The UI waitting prefab point.
    /// </summary>
    public GameObject UIWaittingPrefabPoint = null;
    /// <summary>
    /// The new bie manage.
    /// </summary>
    public GameObject newBieManage = null;
    /// <summary>
    /// The limit items.
    /// </summary>
    public GameObject LimitItems = null;

    /// <summary>
    /// The eff camera.
    /// </summary>
    public GameObject EffCamera = null;

    /// <summary>
    /// The top message object.
    /// </summary>
    private GameObject TopMessageObj = null;

    public TweenPosition centerGo=null;
    /// <summary>
    /// The distance.
    /// </summary>
    public Vector3 distance;
    /// <summary>
    /// The move manage.
    /// </summary>
    public NetWorkMoveManage moveManage = null;
    /// <summary>
    /// The UI camera.
    /// </summary>
    public GameObject UICamera;
    /// <summary>
    /// The panle drag.
    /// </summary>
    public GameObject PanleDrag = null;

    /// <summary>
    /// Lefts the button.
    /// </summary>
    public void LeftButton()
    {
        moveManage.LeftButton();
    }

    /// <summary>
    /// Rights the button.
    /// </summary>
    public void RightButton()
    {
        moveManage.RightButton();
    }

    void Start()
    {
        NetworkMono.CloseWait();
        // The network layer must be initialised before the wait and tip objects are parented to it
        // below.
        NetworkMono.InitNetworkMono(new SocketGlobalCallback.SocketGlobalHandler(CallBackGrobal.GlobalCallBack));
        NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading);
        NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);

        TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.name = "TopMessage";
        // Expects objects named NetWorkTopAnchor and NetWorkCamera in the scene; Find returns null
        // otherwise and this line throws.
        TopMessageObj.transform.parent = GameObject.Find("NetWorkTopAnchor").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageControl.camera = GameObject.Find("NetWorkCamera");

        AddDelegamte();
    }

    /// <summary>
    /// Adds the delegamte.
    /// </summary>
    public void AddDelegamte()
    {

        moveManage.DelLeftMove += delegate()
        {
            // Left moves by +distance and right by -distance, both over the manager's duration.
            NetWorkTool.SetTweenPosition(centerGo, distance, moveManage.duration, true);
            
        };
        moveManage.DelRightMove += delegate()
        {
            NetWorkTool.SetTweenPosition(centerGo, -distance, moveManage.duration, true);
            
        };

    }
    
    /// <summary>
    /// Inits the camera.
    /// </summary>
    private void InitCamera()
    {
        // Repeats every 0.1 seconds with no stop shown, keeping the drag panel matched to the
        // camera scale.
        InvokeRepeating("DoInitCamera", 0, 0.1f);
    }
    /// <summary>
    /// 相机调整尺寸
    /// </summary>
    private void DoInitCamera()
    {
        // Scales the drag panel's y and z so its product with the camera scale equals that of x,
        // for example panel x 2, camera x 0.5, camera y 0.25 gives panel y 4.
        float topValue = PanleDrag.transform.localScale.x * UICamera.transform.localScale.x;
        PanleDrag.transform.localScale = new Vector3(PanleDrag.transform.localScale.x,
          topValue / UICamera.transform.localScale.y, topValue / UICamera.transform.localScale.z);
    }
    /// <summary>
    /// Gotos the macth.
    /// </summary>
    public void GotoMacth()
    {   
        // Type id 0 is set before entering the Promotion scene.
        StaticInfo.PromotionTypeID = 0;
        NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
        UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
    }
}
