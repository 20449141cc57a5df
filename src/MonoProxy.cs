/*
 * Proxy base with a completion flag. Setting IsDone to true, even repeatedly, sends PROXY_IS_DONE
 * with the proxy as the body; false is stored without a notification.
 */
using PureMVC.Patterns;

public class MonoProxy : Proxy
{
    bool m_bIsDone;
    public MonoProxy(string proxyName, object data)
        : base(proxyName, data)
    {
        m_bIsDone = false;
    }

    public bool IsDone
    {
        get
        {
            return m_bIsDone;
        }
        protected set
        {
            m_bIsDone = value;
            if (m_bIsDone)
            {
                SendNotification("PROXY_IS_DONE", this);
            }
        }
    }
}
