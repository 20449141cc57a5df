// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.SimpleCommand.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification)
        {
        }
    }
}
