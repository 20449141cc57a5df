// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Proxy, a named data holder.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Proxy : Notifier, IProxy
    {
        public const string NAME = "Proxy";

        protected string m_proxyName;
        protected object m_data;

        /// <summary>
        /// PureMVC also offers Proxy() and Proxy(name); this stub has only this constructor.
        /// </summary>
        public Proxy(string proxyName, object data)
        {
            m_proxyName = proxyName ?? NAME;
            if (data != null) m_data = data;
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public string ProxyName
        {
            get { return m_proxyName; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
