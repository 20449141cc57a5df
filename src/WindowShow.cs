/*
 * Scale animation for popup windows, built on each window's TweenScale component. OpenWindow
 * parents the window under a root and tweens it from WindowFrom up to WindowTo; when that
 * finishes, it tweens to WindowDefault, so the window overshoots and settles. CloseWindow tweens
 * from the current target down to zero and destroys the window when that tween ends. Start
 * publishes this instance as StaticInfo.WindowShow, and Windown tracks one window at a time.
 */
using UnityEngine;

public class WindowShow : MonoBehaviour
{
    //默认值
    public Vector3 WindowFrom = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// With the defaults the window grows from 0 to 1.25 and then settles back to 1.
    /// </summary>
    public Vector3 WindowTo = new Vector3(1.25f, 1.25f, 1.00f);
    public Vector3 WindowDefault = new Vector3(1.0f, 1.0f, 1.0f);
    //新建窗口
    public GameObject Windown;

    public float DelayTime;
    //持续时间
    public float DurationTime = 0.2f;

    void Start()
    {
        StaticInfo.WindowShow = this;
    }


    //定义窗体函数
    public void OpenWindow(GameObject g, Transform WindowRoot)
    {
        if (g == null)
        {
            Debug.Log("没有窗体对象");
        }
        if (WindowRoot == null)
        {
            Debug.Log("没有挂点对象");
        }
        Windown = new GameObject();

        Windown = g;
        // Setting transform.parent keeps the world transform, so the window keeps its world
        // position under the new root.
        g.transform.parent = WindowRoot;

        //添加缩放
        Windown_TweenScaleOpen();

    }

    public void CloseWindow()
    {
        // The destroy handler is added before the shrink starts, so it fires when the shrink
        // completes.
        EventDelegate.Add(Windown.GetComponent<TweenScale>().onFinished, WindowDestroy);

        Windown_TweenScaleClose();
    }

    void Windown_TweenScaleOpen()
    {

        // The handler removes itself when it runs, so only the opening tween triggers the settle
        // step.
        EventDelegate.Add(Windown.GetComponent<TweenScale>().onFinished, Windown_TweenScaleOpen_return);

        Windown.GetComponent<TweenScale>().from = WindowFrom;
        Windown.GetComponent<TweenScale>().to = WindowTo;
        Windown.GetComponent<TweenScale>().delay = DelayTime;
        Windown.GetComponent<TweenScale>().duration = DurationTime;
        Windown.GetComponent<TweenScale>().PlayForward();
    }

    void Windown_TweenScaleOpen_return()
    {
        // Starts from the previous target, WindowTo, so the settle tween runs from 1.25 to 1
        // without a jump.
        Windown.GetComponent<TweenScale>().from = Windown.GetComponent<TweenScale>().to;
        Windown.GetComponent<TweenScale>().to = WindowDefault;
        Windown.GetComponent<TweenScale>().duration = DurationTime;
        EventDelegate.Remove(Windown.GetComponent<TweenScale>().onFinished, Windown_TweenScaleOpen_return);
        Windown.GetComponent<TweenScale>().PlayForward();
    }

    void Windown_TweenScaleClose()
    {
        Windown.GetComponent<TweenScale>().from = Windown.GetComponent<TweenScale>().to;
        // Shrinks from the last target, WindowDefault after a full open, down to zero.
        Windown.GetComponent<TweenScale>().to = Vector3.zero;
        Windown.GetComponent<TweenScale>().duration = DurationTime;
        Windown.GetComponent<TweenScale>().PlayForward();
    }

    void WindowDestroy()
    {
        Destroy(Windown);
    }
}
