/*
 * Pairs a received header with its JSON body text and maps that text to a typed object through
 * LitJson.
 */
using System;

using LitJson;

public class CSocketMsg
{
    public CSocketMsg()
    {

    }

    public CMsgHeader Header { get; set; }
    public String JsonText { get; set; }

    public T ToObject<T>()
    {
        return (T)JsonMapper.ToObject(JsonText, typeof(T));
    }
}
