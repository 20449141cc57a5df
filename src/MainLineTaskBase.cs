/*
 * Runs a task popup's lifetime: it pops in by scaling from zero past full size and back to one,
 * attaches close handlers, then shrinks away, destroys the prefab root and fires a one-shot
 * destroy callback. The static isShow flag is set by Create and cleared when shrinking starts, so
 * only one popup is loaded at a time. While alive, the instance is registered as a network
 * processor. The award-claim reply goes to MainLineTaskStatic.GetAwardCallback.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class MainLineTaskBase : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Clicking this object shrinks and closes the popup, the same as the close button.
    /// </summary>
    public GameObject hide;
    /// <summary>
    /// Root object destroyed after the shrink tween; destroyCallback fires only when this is set.
    /// </summary>
    public GameObject prefabs;
    public UIButton BtnClose;
    /// <summary>
    /// One-shot callbacks: each is cleared after it runs, so handlers added with += fire once per
    /// assignment.
    /// </summary>
    public EventDelegate.Callback destroyCallback;
    public EventDelegate.Callback showCallback;
    /// <summary>
    /// Shared by all popups and looked up only while null; later calls reuse it.
    /// </summary>
    public static GameObject parentGo;

    public virtual void Awake()
    {       
        // Opening a popup removes any open common form and resets MaterialInsufficient's flag.
        transform.localPosition = Vector3.zero;
        if (MaterialInsufficient.isShow)
        {
            MaterialInsufficient.isShow = false;
            Destroy(GameObject.Find("CW_CommonForms(Clone)"));
        }
        if (GameObject.Find("CW_CommonForms(Clone)") != null)
        {
            Destroy(GameObject.Find("CW_CommonForms(Clone)"));
        }
    }
        
    public virtual void Start()
    {        
        // StartScale sets the scale to zero first and only then reactivates the object.
        gameObject.SetActive(false);
        StartScale();
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    public static string Prefab_Path = string.Empty;
    public static bool isShow = false;

    /// <summary>
    /// 创建
    /// </summary>
    public static void Create(string parent)
    {
        // Returns while a popup is open; isShow is cleared only when the shrink tween starts in
        // OverScale2.
        if (Prefab_Path != string.Empty || isShow)
            return;
        if (parentGo == null)
        {
            parentGo = GameObject.Find("PlayerGuide/GuidePanel/DialogMessageanchor");

            //当前界面不是玩法引导界面时，找不到“DialogMessageanchor”，此时改用“GuidePanel”作为父对象，以免对象为空;
            if (parentGo == null)
            {
                parentGo = GameObject.Find("PlayerGuide/GuidePanel");
            }
        }
        isShow = true;
        NetWorkTool.LoadPrefab(parent, parentGo, delegate(GameObject go) { });
    }

    public void ShowCallback()
    {
        if (showCallback != null)
        {
            showCallback();
            showCallback = null;
        }
    }

    public void DestroyCallback()
    {
        if (destroyCallback != null)
        {
            destroyCallback();
            destroyCallback = null;
        }
    }

    public void StartScale()
    {
        transform.localScale = MainLineTaskStatic.START_SCALE;
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms().Prop("localScale", MainLineTaskStatic.CENTRE_SCALE)
                                                                                            .OnComplete(CentreScale));
        gameObject.SetActive(true);
        // Requires a parent and grandparent; puts the parent on the grandparent's layer.
        NGUITools.SetLayer(transform.parent.gameObject, transform.parent.parent.gameObject.layer);
    }

    void CentreScale()
    {
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms().Prop("localScale", MainLineTaskStatic.OVER_SCALE)
                                                                                       .OnComplete(CenterScaleCallback));
    }


	public void CenterScaleCallback()
	{       
        // Close handlers are attached only after the pop-in finishes, so the popup cannot be
        // closed mid-animation.
        if(BtnClose != null)  EventDelegate.Add(BtnClose.onClick,OverScale1);
        if (hide != null)     UIEventListener.Get(hide).onClick = OverScale;
        ShowCallback();
    }

    public virtual void OverScale1()
    {
        OverScale2();
    }
    public void OverScale2()
    {
        // Clearing here lets a new popup be created while this one is still shrinking.
        isShow = false;
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms().Prop("localScale", MainLineTaskStatic.START_SCALE)
                                                                                                .OnComplete(DestroyPrefabs));

    }

	public virtual void OverScale(GameObject go = null)
	{        
        OverScale2();
	}

    public void DestroyPrefabs()
    {
        if (prefabs != null)
        {
            DestroyCallback();
            Destroy(prefabs);
        }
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

    /// <summary>
    /// Returns false for every command, including the one handled here.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_GETMAINLINEAWARD:
                StaticInfo.UIMusicSource.PlayEffect((int)Eumn_Music.Btn_GetCardAward);
                MainTaskRespone data = msg.ToObject<MainTaskRespone>();
                MainLineTaskStatic.GetAwardCallback(this, data);
                break;
        }
        return false;
    }

    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }


    /// <summary>
    /// Sends a claim request only when a current task exists; the reply arrives in Process.
    /// </summary>
    public bool GetMainLineTaskAward()
    {
        if (MainLineTaskStatic.GetCurrenTask != null)
        {
            NET_BOSSPLAYERNUM num = new NET_BOSSPLAYERNUM();
            num.uid = StaticInfo.Setting.pn.uid;
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETMAINLINEAWARD, num);
            return true;
        }
        return false;
    }
}
