/*
 * Shows the main-line reward window as a MainLIneNewTask: with no current task the "Over" panel
 * opens, otherwise the "Next" panel opens and scales in once its award grid is built.
 * SetButtonGoOnClick runs at start and again whenever showCallback fires. It makes the go button
 * claim the award when progress reaches 1 and open the task scene otherwise, then refreshes the
 * progress bar and texts. The click handler is replaced at the end of the frame through
 * SetButtonCallback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SqmDll;

/// <summary>
/// 主线任务奖励窗口.
/// </summary>
public class MainLineTask : MainLIneNewTask
{

    public UIProgressBar progress;
    public UILabel progressText;

    public UIGrid grid;
    public UIButton btnClose;

    /// <summary>
    /// 窗口初始化.
    /// </summary>
    public override void Start()
    {
        tipArrows.gameObject.SetActive(false);
        // With the reference set to null, the IsWhether call inside SetMessage creates a fresh
        // arrow under the go button.
        tipArrows = null;
        showCallback += SetButtonGoOnClick;
        if (MainLineTaskStatic.GetCurrenTask == null)
        {
            transform.FindChild("Over").gameObject.SetActive(true);
            StartScale();
        }
        else
        {
            transform.FindChild("Next").gameObject.SetActive(true);
            MainLineTaskStatic.CreateAward(grid, () =>
            {
                StartScale();
            });
        }
        SetButtonGoOnClick();
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }



    /// <summary>
    /// 设置提交按钮的绑定函数.
    /// </summary>
    public void SetButtonGoOnClick()
    {

        if (MainLineTaskStatic.GetCurrenTask == null)
        {
            transform.FindChild("Over").gameObject.SetActive(true);
            transform.FindChild("Next").gameObject.SetActive(false);
            return;
        }
        if (MainLineTaskStatic.GetProgress() >= 1)
        {
            btnGo.GetComponentInChildren<UILabel>().text = "[942800]领取奖励";
            StartCoroutine(SetButtonCallback(GetAward));
        }
		else
		{
			btnGo.GetComponentInChildren<UILabel>().text = "[924800]前往";
            Debug.LogError(btnGo.GetComponentInChildren<UILabel>().text);
			StartCoroutine(SetButtonCallback(GoTaskScene));
		}
        progress.value =MainLineTaskStatic.GetProgress();
        SetMessage();
        // Progress above 1 shows condition/condition, otherwise current/condition; e.g. current 3
        // with condition 5 reads 3/5.
        progressText.text = (MainLineTaskStatic.GetProgress() > 1 ? MainLineTaskStatic.GetCurrenTask.condition : MainLineTaskStatic.SetUserMainTask.current)+ "/" + MainLineTaskStatic.GetCurrenTask.condition;
    }
     
    /// <summary>
    /// Sets the button callback. 每帧结束的调用.
    /// </summary>
    /// <returns>The button callback.</returns>
    /// <param name="callback">Callback.</param>
    public IEnumerator SetButtonCallback(EventDelegate. Callback callback)
    {
        yield return new WaitForEndOfFrame();
        // A new list replaces the old one, so only the latest handler stays bound to the button.
        btnGo.onClick = new List<EventDelegate>();
        EventDelegate.Add(btnGo.onClick ,callback);
    }

    public void GoTaskScene()
    {
        StaticInfo.UIMusicSource.PlayEffect((int)MusicEffectType.ButtonPlay);
        MainLineTaskStatic.GoTaskScene(this);
    }

    /// <summary>
    /// 设置按钮领取奖励的函数.
    /// </summary>
    public void GetAward()
    {
        MainLineTaskStatic.NextTask(this);
    }
}
