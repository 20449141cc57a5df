// Stand-in for the PureMVC framework (standard C# port): its interfaces, PureMVC.Interfaces.
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// PureMVC's INotification also has a Type string, which this stub leaves out.
    /// </summary>
    public interface INotification
    {
        string Name { get; }
        object Body { get; set; }
    }

    public interface INotifier
    {
        void SendNotification(string notificationName);
        void SendNotification(string notificationName, object body);
    }

    public interface ICommand
    {
        void Execute(INotification notification);
    }

    public interface IProxy
    {
        string ProxyName { get; }
        void OnRegister();
        void OnRemove();
    }

    public interface IMediator
    {
        string MediatorName { get; }
        IList<string> ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }

    public interface IObserver
    {
        void NotifyObserver(INotification notification);
        bool CompareNotifyContext(object obj);
    }

    public interface IModel
    {
        void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(string proxyName);
        IProxy RemoveProxy(string proxyName);
    }

    public interface IView
    {
        void RegisterObserver(string notificationName, IObserver observer);
        void RemoveObserver(string notificationName, object notifyContext);
        void NotifyObservers(INotification notification);
        void RegisterMediator(IMediator mediator);
        IMediator RemoveMediator(string mediatorName);
    }

    public interface IController
    {
        void RegisterCommand(string notificationName, Type commandType);
        void RemoveCommand(string notificationName);
        bool HasCommand(string notificationName);
    }

    /// <summary>
    /// PureMVC's IFacade also declares RetrieveMediator, HasProxy and HasMediator, which this stub
    /// does not.
    /// </summary>
    public interface IFacade : INotifier
    {
        void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(string proxyName);
        IProxy RemoveProxy(string proxyName);
        void RegisterCommand(string notificationName, Type commandType);
        void RemoveCommand(string notificationName);
        bool HasCommand(string notificationName);
        void RegisterMediator(IMediator mediator);
        IMediator RemoveMediator(string mediatorName);
    }
}
