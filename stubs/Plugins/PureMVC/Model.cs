// Stand-in for the PureMVC framework (standard C# port): PureMVC.Core.Model, the proxies by name
// (the map locked, as proxies may be looked up from other threads).
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    public class Model : IModel
    {
        protected IDictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();
        protected readonly object m_syncRoot = new object();

        public virtual void RegisterProxy(IProxy proxy)
        {
            lock (m_syncRoot) m_proxyMap[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            lock (m_syncRoot) return m_proxyMap.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public virtual IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            lock (m_syncRoot)
            {
                if (!m_proxyMap.TryGetValue(proxyName, out proxy)) return null;
                m_proxyMap.Remove(proxyName);
            }
            proxy.OnRemove();
            return proxy;
        }
    }
}
