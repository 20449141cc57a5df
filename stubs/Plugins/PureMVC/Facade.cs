// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Facade, the one entry to
// the Model (proxies), the View (mediators, observers) and the Controller (commands).
// The first facade made (the application's subclass) becomes Facade.Instance, so that commands,
// mediators and proxies reach the application's own facade.
using System;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// Unlike PureMVC's Facade, this stub has no RetrieveMediator, HasProxy or HasMediator, and
    /// SendNotification has no overload that takes a type.
    /// </summary>
    public class Facade : IFacade
    {
        protected static volatile IFacade m_instance;

        protected IModel m_model;
        protected IView m_view;
        protected IController m_controller;

        protected Facade()
        {
            if (m_instance == null) m_instance = this;
            InitializeFacade();
        }

        public static IFacade Instance
        {
            get
            {
                if (m_instance == null) new Facade();
                return m_instance;
            }
        }

        protected virtual void InitializeFacade()
        {
            InitializeModel();
            InitializeView();
            InitializeController();
        }

        protected virtual void InitializeModel()
        {
            if (m_model == null) m_model = new Model();
        }

        protected virtual void InitializeView()
        {
            if (m_view == null) m_view = new View();
        }

        protected virtual void InitializeController()
        {
            if (m_controller == null) m_controller = new Controller(m_view);
        }

        public virtual void RegisterProxy(IProxy proxy)
        {
            m_model.RegisterProxy(proxy);
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            return m_model.RetrieveProxy(proxyName);
        }

        public virtual IProxy RemoveProxy(string proxyName)
        {
            return m_model.RemoveProxy(proxyName);
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            m_controller.RegisterCommand(notificationName, commandType);
        }

        public virtual void RemoveCommand(string notificationName)
        {
            m_controller.RemoveCommand(notificationName);
        }

        public virtual bool HasCommand(string notificationName)
        {
            return m_controller.HasCommand(notificationName);
        }

        public virtual void RegisterMediator(IMediator mediator)
        {
            m_view.RegisterMediator(mediator);
        }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            return m_view.RemoveMediator(mediatorName);
        }

        public virtual void NotifyObservers(INotification notification)
        {
            m_view.NotifyObservers(notification);
        }

        public virtual void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            NotifyObservers(new Notification(notificationName, body));
        }
    }
}
