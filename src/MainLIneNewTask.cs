using System;
using UnityEngine;
using SqmDll;

/// <summary>
/// 开启新任务窗口类.
/// </summary>
public class MainLIneNewTask : MainLineTaskBase
{
    /// <summary>
    /// The title.　标题
    /// </summary>
    public UILabel lblTitle;
    /// <summary>
    /// The content. 描述
    /// </summary>
    public UILabel lblContent;
    /// <summary>
    /// The tip arrows. 
    /// </summary>
    public GameObject tipArrows;
    /// <summary>
    /// The button go. 前往的按钮
    /// </summary>
    public UIButton btnGo;

    /// <summary>
    /// 窗口初始化.
    /// </summary>
    public override void Start()
    {
        // Hides the inspector-assigned arrow and clears the reference, so IsWhether builds a new
        // arrow on btnGo.
        tipArrows.gameObject.SetActive(false);
        tipArrows = null;
        btnGo = transform.Find("Bottom/BtnGo").GetComponent<UIButton>();
        SetBtn();
        SetMessage();
        base.Start();
        StartScale();
    }
    /// <summary>
    /// 设置开始按钮
    /// </summary>
    public void SetBtn()
    {
        // whether is true when the task is flagged compulsory and not yet complete; the close
        // button is hidden then and Go is centred, otherwise it is offset to 130.
        bool whether= MainLineTaskStatic.GetCurrenTask.whether == 1 && MainLineTaskStatic.GetProgress() < 1;
        BtnClose.gameObject .SetActive(!whether);
        btnGo.transform.localPosition = new Vector3(whether ? 0 : 130, 0, 0);
    }
    /// <summary>
    /// 设置标题描述
    /// </summary>
    public void SetMessage()
    {
        lblTitle.text = MainLineTaskStatic.GetCurrenTask.title;
        lblContent.text = MainLineTaskStatic.GetCurrenTask.content;
        IsWhether();
    }
    /// <summary>
    /// 按钮绑定的点击后跳转场景的函数.
    /// </summary>
    public void SkipScene()
    {
        StaticInfo.UIMusicSource.PlayEffect((int)MusicEffectType.ButtonPlay);
        MainLineTaskStatic.GoTaskScene(this);
    }
    /// <summary>
    /// 设置按钮箭头.
    /// </summary>
    public void IsWhether()
    {
        bool whether= MainLineTaskStatic.GetCurrenTask.whether == 1 && MainLineTaskStatic.GetProgress() < 1;
        if (tipArrows == null)
        {
            // Arrow creation runs through a callback, and CreateArrowCallback sets the visibility
            // itself once the arrow exists.
            NewbieTool.CreateIndicate(btnGo.gameObject, CreateArrowCallback, "UI/NewbieGuideFile/TipArrows");
        }
        else
        {
            tipArrows.SetActive(whether);
        }
    }
    /// <summary>
    /// 创建提示指向箭头的回调函数..
    /// </summary>
    /// <param name="go">Go.</param>
    public void CreateArrowCallback(GameObject go)
    {
        tipArrows = go;
        tipArrows.transform.parent = btnGo.transform;
        tipArrows.transform.localScale = Vector3.one;
        tipArrows.transform.localPosition = Vector3.one;
        NGUITools.SetLayer(tipArrows, btnGo.gameObject.layer);
        tipArrows.SetActive(MainLineTaskStatic.GetCurrenTask.whether == 1 && MainLineTaskStatic.GetProgress() < 1);
    }

    /// <summary>
    /// 当点击关闭按钮进行角标动画结束后绑定的事件.
    /// </summary>
    public override void OverScale1()
    {
        StaticInfo.UIMusicSource.PlayEffect((int)MusicEffectType.ButtonPlay);
        // Closing does nothing further while the current task is flagged and not yet complete, so
        // the guide check and base close are skipped.
        if (MainLineTaskStatic.GetCurrenTask != null && Convert.ToBoolean(MainLineTaskStatic.GetCurrenTask.whether) && MainLineTaskStatic.GetProgress() < 1)
            return;
        StaticInfo.playerguideManage.CheckGuide();
        base.OverScale1();
    }
    public override void OverScale(GameObject go = null)
    {

        StaticInfo.UIMusicSource.PlayEffect((int)MusicEffectType.UIOpen);
        if (MainLineTaskStatic.GetCurrenTask != null && Convert.ToBoolean(MainLineTaskStatic.GetCurrenTask.whether))
            return;
        StaticInfo.playerguideManage.CheckGuide();
        base.OverScale(go);
    }
  
}
