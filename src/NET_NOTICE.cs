/*
 * Holds one notice: nid, content, grade, the long values startDate, endDate, spaceTime and
 * sendNum, sendType and receiveType, acceptUid and the daily schedule fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class NET_NOTICE
{
    public NET_NOTICE() { }

    public string nid { get; set; }

    public string content { get; set; }

    public int grade { get; set; }

    public long startDate { get; set; }

    public long endDate { get; set; }

    public long spaceTime { get; set; }

    public long sendNum { get; set; }

    public int sendType { get; set; }

    public int receiveType { get; set; }

    public string acceptUid { get; set; }

    //每日公告需要的时间
    public string everyTime { get; set; }

    /// <summary>
    /// everyEndTime and everySendTime are strings, so any time parsing happens outside this class.
    /// </summary>
    public string everyEndTime { get; set; }

    public string everySendTime { get; set; }

    /// <summary>
    /// everyWeek is a list of ints that stays null until assigned.
    /// </summary>
    public List<int> everyWeek { get; set; }
}
