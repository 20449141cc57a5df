/*
 * Runs the game-start panel, which combines the UIGamingBegin countdown with a list of task rows.
 * InitTip must run first: it creates the hidden rows and the arrays they use. AddText then fills
 * the rows in order, while SetValue and SetComplete update a row by index. If the task panel is
 * active, PlayStart starts the countdown and polls until the countdown object hides. The panel is
 * then moved under the top-left anchor, tweened into place and its background resized, and the
 * tween-finished callback stops the polling.
 */
using System.Collections;
using UnityEngine;
public class UIGameBeginTaskTip : MonoBehaviour {

    public UIGamingBegin GamingBegin;

    public UISprite SprBg;
    public UISprite SprBigCircle;
    public TweenScale TweScaleBg;
    public TweenPosition TwePosition;

    public GameObject Task;

    [HideInInspector]
    public string[] Titles;
    [HideInInspector]
    public string[] Values;
    [HideInInspector]
    public string[] Ends;
    private UIGameTaskTip[] Tasks;

    private int _taskIndex;
    private GameObject _offsetObj;

    void Start()
    {
        _taskIndex = 0;
        TwePosition.eventReceiver = gameObject;
        UITool.SetParent(gameObject, "AnchorCenter");
    }

    /// <summary>
    /// 初始化开始倒计时
    /// </summary>
    public void Init(CardTips cardTips, UIGamingMoveManage moveManage)
    {
        GamingBegin.Init(cardTips, moveManage);
    }

    public void InitTip(int count)
    {
        Titles = new string[count];
        Values = new string[count];
        Ends = new string[count];
        Tasks = new UIGameTaskTip[count];

        for (int index = 0; index < count; index++)
        {
            // Rows stack 40 units apart from y 48 downward: index 0 sits at 48, index 1 at 8 and
            // index 2 at -32.
            UIGameTaskTip gameTask = UITool.CreatGameObjectAssetBundle<UIGameTaskTip>("GamingBeginTask", Task, new Vector3(80, 48 - index * 40, 0));
            gameTask.gameObject.SetActive(false);
            Tasks[index] = gameTask;
        }
    }

    public void SetInActiveTask()
    {
        Task.SetActive(false);
    }

    public void PlayStart()
    {
        GamingBegin.PlayStart(TweScaleBg);
        if (Task.activeSelf)
        {
            GamingBegin.transform.localPosition = new Vector3(-160, 20, 0);
            Task.transform.localPosition = new Vector3(-160, 20, 0);
            // Polling starts at once and repeats every 0.1 s. It keeps going until
            // TwePositionEndCallback cancels it.
            InvokeRepeating("CheckPlayMoveTask", 0, 0.1f);
        }
        TwePosition.callWhenFinished = "TwePositionEndCallback";
    }

    public IEnumerator PlayStart(float delay)
    {
        // Start this overload as a coroutine. It waits delay seconds, then runs the synchronous
        // PlayStart.
        yield return new WaitForSeconds(delay);
        PlayStart();
    }

    public void PlayPause()
    {
        GamingBegin.transform.localPosition = Vector3.zero;
        GamingBegin.PlayPause();
    }

    public void AddText(string title, string value, string end)
    {
        Titles[_taskIndex] = title;
        Values[_taskIndex] = value;
        Ends[_taskIndex] = end;
        Tasks[_taskIndex].gameObject.SetActive(true);
        Tasks[_taskIndex].LabText.text = Titles[_taskIndex] + Values[_taskIndex] + Ends[_taskIndex];
        // Each call takes the next row, so call this at most count times after InitTip.
        _taskIndex++;
    }

    public void SetValue(string value, int index)
    {
        Values[index] = value;
        Tasks[index].LabText.text = Titles[index] + Values[index] + Ends[index];
    }

    public void SetComplete(int index)
    {
        Tasks[index].SprQuan.enabled = false;
        Tasks[index].SprGou.gameObject.SetActive(true);
    }

    void CheckPlayMoveTask()
    {
        // Runs only after the countdown object has been deactivated. It also waits for an
        // AnchorTopLeft object to exist, checking again on the next poll if it does not.
        if (!GamingBegin.gameObject.activeSelf)
        {
            GameObject TopLeftObj = GameObject.Find("AnchorTopLeft");
            if (TopLeftObj == null)
            {
                return;
            }
            Task.transform.parent = TopLeftObj.transform;
            TwePosition.from = Task.transform.localPosition;
            TwePosition.to = new Vector3(-74, -135, 0);
            TwePosition.PlayForward();

            int width = 0;
            int height = 0;
            for(int t = 0; t < Tasks.Length; t++)
            {
                // Width follows the widest row and height adds up every row. For two added rows of
                // widths 100 and 140, each 20 high: the width is 120+140=260 and the height is
                // 40+8+2*10=68.
                width = width < Tasks[t].LabText.width ? Tasks[t].LabText.width : width;
                height += Tasks[t].LabText.height;
            }
            SprBg.width = 120 + width;
            SprBg.height = height + 8 + _taskIndex * 10;
            
        }
    }

    void TwePositionEndCallback()
    {
        // Stops the polling that PlayStart began, once the move tween has finished.
        CancelInvoke("CheckPlayMoveTask");
    }
}
