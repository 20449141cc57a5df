/*
 * Shows the state of one achievement row. Each of the three setters turns on exactly one of
 * ButtonAward, SpriteFinished and SpriteRunning and turns the other two off, so calling any setter
 * fully replaces the state set by an earlier call.
 */
using UnityEngine;
using System;

public class AchievementItem : MonoBehaviour {

    public GameObject ButtonAward; //奖励按钮
    public GameObject SpriteFinished;
    public GameObject SpriteRunning;
    public UILabel Name;
    public UILabel Progress;
    public UILabel Gold;
    public UILabel Diamond;
    public UILabel Material;
    public UILabel Card;

    public int ID;

    /// <summary>
    /// 可领取奖励状态
    /// </summary>
    public void SetAward()
    {
        ButtonAward.SetActive(true);
        SpriteFinished.SetActive(false);
        SpriteRunning.SetActive(false);
    }

    /// <summary>
    /// 任务进行中状态
    /// </summary>
    public void SetRunning()
    {
        ButtonAward.SetActive(false);
        SpriteFinished.SetActive(false);
        SpriteRunning.SetActive(true);
    }

    /// <summary>
    /// 已完成或领过奖励
    /// </summary>
    public void SetFinished()
    {
        ButtonAward.SetActive(false);
        SpriteFinished.SetActive(true);
        SpriteRunning.SetActive(false);
    }

}
