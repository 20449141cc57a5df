using System;
using System.Collections.Generic;

/// <summary>
/// A static FIFO of requests; the next one starts only when NetWorkingNext is called after a
/// successful reply.
/// </summary>
public class NetWorkQueue
{
    private static List<Action> _queue = new List<Action>();

    private static bool IsEnd = true;

    public static void Add(Action item)
    {
        _queue.Add(item);
    }

    public static void NetWorking()
    {
        // Starts the first queued item right away, even if one is already running.
        IsEnd = false;
        DoQueue();
    }

    public static void NetWorking(Action item)
    {
        _queue.Add(item);
        NetWorking();
    }

    public static void NetWorkingNext()
    {
        if (_queue.Count > 0)
        {
            DoQueue();
        }
        else
        {
            IsEnd = true;
            NetworkMono.CloseWait();
        }
    }

    public static bool IsDone()
    {
        return IsEnd;
    }

    /// <summary>
    /// The item is removed before it runs, so an item that re-enters the queue sees the next one
    /// at the front.
    /// </summary>
    private static void DoQueue()
    {
        Action action = _queue[0];
        _queue.RemoveAt(0);
        action();
    }
}
