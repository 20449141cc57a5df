/*
 * Drives a special skill's button and cooldown as a state machine that advances on each Update
 * call. StartCDAction wakes it into Wait, and ClickTheSkillButton moves Wait to Click. Update then
 * fires the skill callbacks and walks Start, Ing and Over back to Wait. SetIsAutoComeingCD chooses
 * whether the cooldown begins right after the click or only after SetSpecialSkillOver. Callers
 * hook in through four Add/Remove/Clear sets of Action delegates, and OnDestroy drops all four.
 */
using UnityEngine;
using System;

public class BaseSpecialSkillCDAction {

    private float skillCDTime = 0;
    private float currentSkillCDTime = 0;

    public enum CDActionState
    {
        Wait,
        Click,
        WaitSkillEnd,
        Start,
        Ing,
        Over,
        HangUp
    }

    /// <summary>
    /// Starts in HangUp with cdIsHangUp true, so Update does nothing until StartCDAction runs.
    /// </summary>
    protected CDActionState currentCDActionState = CDActionState.HangUp;

    private Action RareSkillAction = null;
    private Action OverSpecialSkillOverAction = null;
    private Action StartOnceCDAction = null;
    private Action OverOnceCDAction = null;

    /// <summary>
    /// While true, Update skips the whole switch; StartCDAction clears it and the HangUp case sets
    /// it again.
    /// </summary>
    private bool cdIsHangUp = true;
    /// <summary>
    /// When true, the cooldown starts straight after the click and SetSpecialSkillOver parks the
    /// machine in HangUp. When false, the click waits in WaitSkillEnd and SetSpecialSkillOver is
    /// what starts the cooldown.
    /// </summary>
    private bool isAutoGoingCD = false;
    /// <summary>
    /// False from the click until the cycle reaches Over or HangUp; while it is false,
    /// StartCDAction is ignored, so a running cycle cannot be restarted.
    /// </summary>
    private bool isOverOnceCD = true;

    public BaseSpecialSkillCDAction()
    {
    }

    public void StartCDAction()
    {
        if (isOverOnceCD)
        {
            UnityEngine.Debug.LogError("开始CD动作");
            cdIsHangUp = false;
            currentCDActionState = CDActionState.Wait;
            ShowOrHideSkillUIButton(true);
        }
    }

    public void Update()
    {
        CDActionStateLogic();
    }

    private void CDActionStateLogic()
    {
        if (!cdIsHangUp)
        {
            switch (currentCDActionState)
            {
                case CDActionState.Wait:
                    CDActionWaitLogic();
                    break;
                case CDActionState.Click:
                    CDActionClickLogic();
                    break;
                // WaitSkillEnd has no per-frame work; only SetSpecialSkillOver moves it on.
                case CDActionState.WaitSkillEnd:
                    break;
                case CDActionState.Start:
                    CDActionStartLogic();
                    break;
                case CDActionState.Ing:
                    CDActionIngLogic();
                    break;
                case CDActionState.Over:
                    CDActionOverLogic();
                    break;
                case CDActionState.HangUp:
                    CDActionHangUpLogic();
                    break;
            }
        }
    }

    private void CDActionWaitLogic()
    {
        // Runs on every Update while in Wait, so the effect is requested repeatedly, not once.
        ShowOrHideSkillUIButtonEffect(true);
    }

    private void CDActionClickLogic()
    {
        UnityEngine.Debug.LogError("点击逻辑");
        ShowOrHideSkillUIButtonEffect(false);
        // The skill fires exactly once, on the first Update after the click, before the next state
        // is chosen.
        RareSkill();
        if (isAutoGoingCD)
        {
            currentCDActionState = CDActionState.Start;
        }
        else
        {
            currentCDActionState = CDActionState.WaitSkillEnd;
        }
    }

    /// <summary>
    /// Start lasts a single Update: it fires the start callbacks and moves straight on to Ing.
    /// </summary>
    private void CDActionStartLogic()
    {
        UnityEngine.Debug.LogError("点击后进行的逻辑");
        if (StartOnceCDAction != null)
        {
            StartOnceCDAction();
        }
        currentCDActionState = CDActionState.Ing;
    }

    private void CDActionIngLogic()
    {
        SkillCDTimeLogic();
    }

    private void CDActionOverLogic()
    {
        isOverOnceCD = true;
        if (OverOnceCDAction != null)
        {
            OverOnceCDAction();
        }
        currentCDActionState = CDActionState.Wait;
    }

    private void CDActionHangUpLogic()
    {
        // Re-arms isOverOnceCD so that a later StartCDAction is accepted again.
        isOverOnceCD = true;
        cdIsHangUp = true;
    }

    private void ShowOrHideSkillUIButton(bool isShow)
    {
    }

    private void ShowOrHideSkillUIButtonEffect(bool isShow)
    {
    }

    public void ClickTheSkillButton()
    {
        UnityEngine.Debug.LogError("点击技能按钮 " + currentCDActionState);

        // Clicks in any state other than Wait are ignored, which keeps a second click from
        // triggering the skill while it or its cooldown is running.
        if (currentCDActionState == CDActionState.Wait)
        {
            isOverOnceCD = false;
            currentCDActionState = CDActionState.Click;
        }
    }

    virtual public void RareSkill()
    {
        UnityEngine.Debug.LogError("稀放技能");
        if (RareSkillAction != null)
        {
            RareSkillAction();
        }
    }

    private void SkillCDTimeLogic()
    {
        // Accumulates frame time: with skillCDTime 3 at 60 fps, Over comes after about 180 frames.
        // With skillCDTime left at its default of 0, the first Ing frame already ends the
        // cooldown.
        currentSkillCDTime += Time.deltaTime;
        if (currentSkillCDTime >= skillCDTime)
        {
            // The timer resets to 0 instead of keeping the overshoot, so every cycle starts from
            // zero.
            currentSkillCDTime = 0;
            currentCDActionState = CDActionState.Over;
        }
    }

    public void SetSkillCDTime(float time)
    {
        // Zero or negative times are ignored and the previous value is kept.
        if (time > 0)
        {
            skillCDTime = time;
        }
    }

    public void AddRareSkillAction(Action callBack)
    {
        RareSkillAction += callBack;
    }

    public void RemoveRareSkillAction(Action callBack)
    {
        if (RareSkillAction != null)
        {
            RareSkillAction -= callBack;
        }
    }

    public void ClearRareSkillAction()
    {
        RareSkillAction = null;
    }

    public void AddOverSpecialSkillOverAction(Action callBack)
    {
        OverSpecialSkillOverAction += callBack;
    }

    public void RemoveOverSpecialSkillOverAction(Action callBack)
    {
        if (OverSpecialSkillOverAction != null)
        {
            OverSpecialSkillOverAction -= callBack;
        }
    }

    public void ClearOverSpecialSkillOverAction()
    {
        OverSpecialSkillOverAction = null;
    }

    public void AddStartOnceCDAction(Action callBack)
    {
        StartOnceCDAction += callBack;
    }

    public void RemoveStartOnceCDAction(Action callBack)
    {
        if (StartOnceCDAction != null)
        {
            StartOnceCDAction -= callBack;
        }
    }

    public void ClearStartOnceCDAction()
    {
        StartOnceCDAction = null;
    }

    public void AddOverOnceCDAction(Action callBack)
    {
        OverOnceCDAction += callBack;
    }

    public void RemoveOverOnceCDAction(Action callBack)
    {
        if (OverOnceCDAction != null)
        {
            OverOnceCDAction -= callBack;
        }
    }

    public void ClearOverOnceCDAction()
    {
        OverOnceCDAction = null;
    }

    public void SetSpecialSkillOver()
    {
        if (OverSpecialSkillOverAction != null)
        {
            OverSpecialSkillOverAction();
        }
        // In auto mode the cooldown was already started by the click, so the machine is parked:
        // the next Update runs the HangUp case and stops until StartCDAction. Otherwise this call
        // starts the cooldown.
        if (isAutoGoingCD)
        {
            currentCDActionState = CDActionState.HangUp;
        }
        else
        {
            currentCDActionState = CDActionState.Start;
        }
    }

    public void SetIsAutoComeingCD(bool isAuto)
    {
        isAutoGoingCD = isAuto;
    }

    public void OnDestroy()
    {
        // Resets the state to Wait but leaves cdIsHangUp and isOverOnceCD as they are.
        currentCDActionState = CDActionState.Wait;
        ClearRareSkillAction();
        ClearStartOnceCDAction();
        ClearOverOnceCDAction();
        ClearOverSpecialSkillOverAction();
    }
}
