/*
 * Base for views that map command codes to request actions in _dic. NetWorking queues the action
 * for a known code through NetWorkQueue and records that code as the current command.
 * NetWorkCallback then forwards a reply to _doingEvent only when the reply's code matches that
 * command.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetWorkView
{
    protected event Action<object> _doingEvent;
    protected Action<object> _event;
    protected short _cmd;
    protected Dictionary<short, Action> _dic;

    protected NetWorkView()
    {
        _dic = new Dictionary<short, Action>();
    }

    /// <summary>
    /// 交互
    /// </summary>
    public void NetWorking(short cmd, Action<object> doEvent)
    {
        NetworkMono.StartWait();
        NetWorking(cmd);
        _event = doEvent;
    }

    /// <summary>
    /// 交互采用队列形势 在表面上模拟了同步的感觉
    /// </summary>
    /// <param name="cmd"> 命令 </param>
    /// <param name="doEvent"> 执行的方法 </param>
    public void NetWorkingNew(short cmd, Action<object> doEvent)
    {
        // Runs the action at once, bypassing the queue; a code missing from _dic throws
        // KeyNotFoundException.
        _dic[cmd]();
        _event = doEvent;
    }

    /// <summary>
    /// 交互 封装
    /// </summary>
    private void NetWorking(short cmd)
    {
        // An unknown code queues nothing and leaves _cmd unchanged.
        if (_dic.ContainsKey(cmd))
        {
            _cmd = cmd;
            NetWorkQueue.NetWorking(_dic[cmd]);
        }
    }

    /// <summary>
    /// 接收交互
    /// </summary>
    protected void NetWorkCallback(short cmd, object data)
    {
        if (_cmd == cmd)
        {
            if (_doingEvent != null)
            {
                _doingEvent(data);
            }
        }
    }
}
