// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Notifier, the base of
// commands, mediators and proxies; it sends through the application's facade.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier : INotifier
    {
        public virtual void SendNotification(string notificationName)
        {
            Facade.SendNotification(notificationName);
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            Facade.SendNotification(notificationName, body);
        }

        protected IFacade Facade
        {
            get { return PureMVC.Patterns.Facade.Instance; }
        }
    }
}
