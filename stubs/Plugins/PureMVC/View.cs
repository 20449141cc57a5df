// Stand-in for the PureMVC framework (standard C# port): PureMVC.Core.View, the mediators by name
// and the observers of each notification name. The maps are locked, as notifications may come
// from other threads (network callbacks); observers are called outside the lock.
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    /// <summary>
    /// PureMVC's View also has RetrieveMediator and HasMediator, which this stub lacks.
    /// </summary>
    public class View : IView
    {
        protected IDictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
        protected IDictionary<string, IList<IObserver>> m_observerMap = new Dictionary<string, IList<IObserver>>();
        protected readonly object m_syncRoot = new object();

        public virtual void RegisterObserver(string notificationName, IObserver observer)
        {
            lock (m_syncRoot)
            {
                IList<IObserver> observers;
                if (!m_observerMap.TryGetValue(notificationName, out observers))
                {
                    observers = new List<IObserver>();
                    m_observerMap[notificationName] = observers;
                }
                observers.Add(observer);
            }
        }

        public virtual void NotifyObservers(INotification notification)
        {
            List<IObserver> observers;
            lock (m_syncRoot)
            {
                IList<IObserver> registered;
                if (!m_observerMap.TryGetValue(notification.Name, out registered)) return;
                // A copy, since an observer may register or remove observers while it is notified.
                observers = new List<IObserver>(registered);
            }
            foreach (IObserver observer in observers)
            {
                observer.NotifyObserver(notification);
            }
        }

        public virtual void RemoveObserver(string notificationName, object notifyContext)
        {
            lock (m_syncRoot)
            {
                IList<IObserver> observers;
                if (!m_observerMap.TryGetValue(notificationName, out observers)) return;
                for (int i = 0; i < observers.Count; i++)
                {
                    if (observers[i].CompareNotifyContext(notifyContext))
                    {
                        observers.RemoveAt(i);
                        break;
                    }
                }
                if (observers.Count == 0) m_observerMap.Remove(notificationName);
            }
        }

        public virtual void RegisterMediator(IMediator mediator)
        {
            lock (m_syncRoot)
            {
                if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;
                m_mediatorMap[mediator.MediatorName] = mediator;
            }
            foreach (string interest in mediator.ListNotificationInterests())
            {
                RegisterObserver(interest, new Observer(mediator.HandleNotification, mediator));
            }
            mediator.OnRegister();
        }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            lock (m_syncRoot)
            {
                if (!m_mediatorMap.TryGetValue(mediatorName, out mediator)) return null;
                m_mediatorMap.Remove(mediatorName);
            }
            foreach (string interest in mediator.ListNotificationInterests())
            {
                RemoveObserver(interest, mediator);
            }
            mediator.OnRemove();
            return mediator;
        }
    }
}
