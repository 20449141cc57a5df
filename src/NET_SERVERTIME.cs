/*
 * Keeps server time as localTime, which NetUtil.UtcToDateTime fills whenever the write-only time
 * property is assigned.
 */
using System;

/// <summary>
/// 获取当前服务器时间，1970-1-1起的秒数
/// </summary>
public class NET_SERVERTIME
{
    public DateTime localTime
    {
        get;
        set;
    }

    public long time
    {
        set
        {
            localTime = NetUtil.UtcToDateTime(value);
        }
    }
}
