/*
 * Registered for LOGOUT by StartupCommand; its Execute has an empty body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class LogoutCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
    }
}
