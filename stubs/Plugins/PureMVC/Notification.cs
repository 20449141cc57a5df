// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.Notification.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name) : this(name, null) { }

        public Notification(string name, object body)
        {
            Name = name;
            Body = body;
        }

        public string Name { get; private set; }

        public object Body { get; set; }
    }
}
