/*
 * Countdown helper that writes the remaining time into a UILabel and works in two modes. In
 * wall-clock mode it stores an end DateTime from UITool.LongToDataTime, and each SetTime* call
 * recomputes end minus DateTime.Now. In step mode it starts from a duration, and each
 * SetTimeForTimeFrame call subtracts a fixed step. IsOver belongs to the first mode and
 * IsOverForTimeFrame to the second. The formatting methods write to _labText, so they need a
 * constructor that took a label.
 */
using System;
using UnityEngine;

/// <summary>
/// 倒计时句柄
/// </summary>
public class TimeRemainHandle
{
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    private TimeSpan _timeSpanStep;
    private UILabel _labText;

    public TimeRemainHandle()
    {
        
    }

    /// <summary>
    /// 初始化倒计时
    /// </summary>
    /// <param name="_endTime">倒计时时间m</param>
    public TimeRemainHandle(long _endTime)
    {
        this._endTime = UITool.LongToDataTime(_endTime);
    }

    /// <summary>
    /// 初始化倒计时
    /// </summary>
    /// <param name="_endTime">倒计时时间m</param>
    /// <param name="labtext">输出文本</param>
    public TimeRemainHandle(long _endTime, UILabel labtext)
    {
        this._endTime = UITool.LongToDataTime(_endTime);
        _labText = labtext;
    }

    /// <summary>
    /// 初始化倒计时
    /// </summary>
    /// <param name="_endTime">倒计时时间条件时间戳，毫秒</param>
    /// <param name="step">步进</param>
    /// <param name="labtext">输出文本</param>
    public TimeRemainHandle(long _endTime,int step, UILabel labtext)
    {
        // The parameter hides the field, so this divides the millisecond duration with long
        // integer division: 90500 becomes 90 seconds before CeilToInt. This constructor leaves the
        // _endTime field at its default.
        _timeSpan = new TimeSpan(0, 0, 0, Mathf.CeilToInt(_endTime / 1000));
        _timeSpanStep = new TimeSpan(0, 0, 0, step);
        _labText = labtext;
    }

    /// <summary>
    /// 设置时间
    /// </summary>
    public void SetTime()
    {
        _timeSpan = _endTime.Subtract(DateTime.Now);
        // Days are folded into hours, so 1 day, 2 h, 5 min shows 26 hours; once the end time has
        // passed, the parts turn negative.
        _labText.text = string.Format("{0}小时{1}分{2}秒", (_timeSpan.Hours + _timeSpan.Days * 24).ToString(),
                                                           _timeSpan.Minutes.ToString(),
                                                           _timeSpan.Seconds.ToString());
    }
    /// <summary>
    /// 设置时间
    /// </summary>
    public void SetTimeForSeconds()
    {
        _timeSpan = _endTime.Subtract(DateTime.Now);
        // Shows only minutes and seconds; hours and days are dropped, so 1 h 3 min 4 s shows
        // "03:04".
        _labText.text = string.Format("{0}:{1}", _timeSpan.Minutes.ToString().PadLeft(2, '0'),
                                                 _timeSpan.Seconds.ToString().PadLeft(2, '0'));
    }

    /// <summary>
    /// 设置时间
    /// </summary>
    public void SetTimeForHours()
    {
        _timeSpan = _endTime.Subtract(DateTime.Now);

        // Days are dropped, so a span of 25 hours shows hours as "01".
        _labText.text = string.Format("{0}:{1}:{2}", _timeSpan.Hours.ToString().PadLeft(2, '0'),
                                                     _timeSpan.Minutes.ToString().PadLeft(2, '0'),
                                                    _timeSpan.Seconds.ToString().PadLeft(2, '0'));
    }
    /// <summary>
    /// 设置时间（步进时间）
    /// </summary>
    public void SetTimeForTimeFrame()
    {
        // Each call subtracts one step, so with step 1 the label follows real seconds only if it
        // is called once per second.
        _timeSpan = _timeSpan.Subtract(_timeSpanStep);
        _labText.text = string.Format("{0}:{1}", _timeSpan.Minutes.ToString().PadLeft(2, '0'),
                                                 _timeSpan.Seconds.ToString().PadLeft(2, '0'));
    }

    /// <summary>
    /// 赋值开始时间
    /// </summary>
    public void SetStartAndEndTime(UILabel lab,long start,long end)
    {
        DateTime startTime = UITool.LongToDataTime(start);
        DateTime endtTime = UITool.LongToDataTime(end);
        // Shows only month and day; year and time of day are left out.
        lab.text = startTime.Month + "月" + startTime.Day + "日~" + endtTime.Month + "月" + endtTime.Day + "日";
    }

    /// <summary>
    /// 设置时间周期
    /// </summary>
    /// <param name="_endTime">倒计时时间</param>
    public void SetEndTime(long _endTime)
    {
        this._endTime = UITool.LongToDataTime(_endTime);
    }

    /// <summary>
    /// 判断是否倒计时是否结束
    /// </summary>
    /// <returns>true:结束;false:没有结束</returns>
    public bool IsOver()
    {
        // The countdown is over once the end time equals or is earlier than now.
        if (_endTime.CompareTo(DateTime.Now) > 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判断是否倒计时是否结束
    /// </summary>
    /// <returns>true:结束;false:没有结束</returns>
    public bool IsOverForTimeFrame()
    {
        // Zero counts as over, so a 60 s countdown with step 1 ends on the 60th call.
        if(_timeSpan.TotalSeconds<=0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
