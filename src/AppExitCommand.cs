/*
 * Registered for APPEXIT by StartupCommand; its Execute has an empty body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class AppExitCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
    }
}
