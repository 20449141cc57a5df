/*
 * Registered for NETWORK_MESSAGE by StartupCommand; its Execute has an empty body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class LoadAssetbundleCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
    }
}
