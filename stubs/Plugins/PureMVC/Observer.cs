// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Observer, a callback with
// the object it belongs to.
using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Observer : IObserver
    {
        private readonly Action<INotification> m_notifyMethod;
        private readonly object m_notifyContext;

        public Observer(Action<INotification> notifyMethod, object notifyContext)
        {
            m_notifyMethod = notifyMethod;
            m_notifyContext = notifyContext;
        }

        public void NotifyObserver(INotification notification)
        {
            m_notifyMethod(notification);
        }

        public bool CompareNotifyContext(object obj)
        {
            return ReferenceEquals(obj, m_notifyContext);
        }
    }
}
