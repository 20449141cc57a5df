/*
 * Runs when APP_INITIALIZED is sent. It first unregisters itself. On the main thread it then loads
 * the logo, login and server-selection UI bundles. Once they are loaded, it creates the logo view,
 * pushes it onto the view stack and registers its mediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;


internal class AppInitCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
        // Removing the mapping before doing any work means a repeated APP_INITIALIZED notification
        // does not run this command again.
        Facade.RemoveCommand("APP_INITIALIZED");

        Debuger.Log(Debuger.LogType.eDLI_Common, "AppInitCommand Execute!");

        // Deferred to the main thread because Unity objects can only be created there, and
        // APP_INITIALIZED can be sent from an HTTP worker thread by ApplicationProxy.
        MonoContext.sharedMonoContext.RunOnMainThread(() =>
        {
            PrefabManager.SharedPrefabManager.LoadUI(
                new string[] { "ZenvalorLogo", "CylemexLogo", GlobalDefine.LoginPrefabPath, "SelectServer", "ServerItem" },
                () =>
                {
                    ZenvalorLogoView view = PrefabManager.SharedPrefabManager.Create<ZenvalorLogoView>("ZenvalorLogo");
                    ViewManager.SharedViewManager.Push(view);
                    Facade.RegisterMediator(new ZenvalorLogoMediator(view));
                });
        },0);
        
        Debuger.Log(Debuger.LogType.eDLI_Common, "AppInitCommand Execute End!");
    }
}
