/*
 * Routes a network reply by its state. On ConnectionSuccess it passes the command and data to the
 * stored handler and advances NetWorkQueue; otherwise it opens a warning dialog whose single "重连"
 * button runs the failure callback. In both cases the wait indicator is closed.
 */
using System;

public class NetWorkCallBack
{
    private Action<short, object> _netWork;
    private Action _netWorkFailure;

    public NetWorkCallBack(Action<short, object> callBack)
    {
        _netWork = callBack;
    }

    public void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            if (_netWork != null)
            {
                _netWork(cmd, data);
                NetWorkQueue.NetWorkingNext();
            }
        }
        else
        {
            UIWarnDialogNew dialog = UIDialogFactory.CreateDialog<UIWarnDialogNew>(UIDialogFactory.DIALOG_WARN_NEW);
            // FailureCallback is added first, so the failure callback runs before the dialog
            // closes itself.
            UIEventListener.VoidDelegate m_delegate = FailureCallback;
            m_delegate += dialog.Close;
            dialog.Init(code.ToString(), "重连", m_delegate);
            dialog.SetBackBtn(false);
            // A null cover callback makes taps on the cover do nothing.
            dialog.SetCoverCallback(null);
        }
        NetworkMono.CloseWait();
    }

    public void SetFailureCallBack(Action callback)
    {
        _netWorkFailure = callback;
    }

    public TheNet GetTheNet()
    {
        return TheNet.CreateTheNet(CallBack);
    }

    private void FailureCallback(UnityEngine.GameObject obj)
    {
        _netWorkFailure();
    }
}
