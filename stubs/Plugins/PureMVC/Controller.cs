// Stand-in for the PureMVC framework (standard C# port): PureMVC.Core.Controller, which maps
// notification names to command types and runs a new command each time one of them is sent (the map
// locked, as notifications may come from other threads).
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    public class Controller : IController
    {
        protected IView m_view;
        protected IDictionary<string, Type> m_commandMap = new Dictionary<string, Type>();
        protected readonly object m_syncRoot = new object();

        public Controller(IView view)
        {
            m_view = view;
        }

        public virtual void ExecuteCommand(INotification notification)
        {
            Type commandType;
            lock (m_syncRoot)
            {
                if (!m_commandMap.TryGetValue(notification.Name, out commandType)) return;
            }
            ICommand commandInstance = (ICommand)Activator.CreateInstance(commandType);
            commandInstance.Execute(notification);
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            lock (m_syncRoot)
            {
                if (!m_commandMap.ContainsKey(notificationName))
                {
                    m_view.RegisterObserver(notificationName, new Observer(ExecuteCommand, this));
                }
                m_commandMap[notificationName] = commandType;
            }
        }

        public virtual bool HasCommand(string notificationName)
        {
            lock (m_syncRoot) return m_commandMap.ContainsKey(notificationName);
        }

        public virtual void RemoveCommand(string notificationName)
        {
            lock (m_syncRoot)
            {
                if (m_commandMap.Remove(notificationName))
                {
                    m_view.RemoveObserver(notificationName, this);
                }
            }
        }
    }
}
