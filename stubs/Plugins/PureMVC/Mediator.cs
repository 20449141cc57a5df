// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Mediator, a named view
// holder that hears the notifications it lists.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Mediator : Notifier, IMediator
    {
        public const string NAME = "Mediator";

        protected string m_mediatorName;
        protected object m_viewComponent;

        /// <summary>
        /// PureMVC also offers a parameterless constructor, which this stub does not.
        /// </summary>
        public Mediator(string mediatorName) : this(mediatorName, null) { }

        public Mediator(string mediatorName, object viewComponent)
        {
            m_mediatorName = mediatorName ?? NAME;
            m_viewComponent = viewComponent;
        }

        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public string MediatorName
        {
            get { return m_mediatorName; }
        }

        public object ViewComponent
        {
            get { return m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
