/*
 * Macro command run for STARTUP. It runs ViewPrepCommand and then ModelPrepCommand in that order.
 * It then removes the startup mapping and registers the commands for APP_INITIALIZED, APPEXIT,
 * LOGOUT and NETWORK_MESSAGE.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class StartupCommand : MacroCommand, ICommand
{

    #region 注册表

    protected override void InitializeMacroCommand()
    {
        base.InitializeMacroCommand();
        AddSubCommand(typeof(ViewPrepCommand));      //注册视图控制器的命令
        AddSubCommand(typeof(ModelPrepCommand));		//注册模型控制器的命令
    }

    #endregion

    #region 公开函数
    public override void Execute(INotification notification)
    {
        // Sub-commands run inside base.Execute, so the proxies are registered and loading before
        // the follow-up commands are mapped.
        base.Execute(notification);

        // With STARTUP removed, a second Startup call has no command to run.
        Facade.RemoveCommand(ApplicationFacade.STARTUP);
        Facade.RegisterCommand("APP_INITIALIZED", typeof(AppInitCommand));
        Facade.RegisterCommand("APPEXIT", typeof(AppExitCommand));
        Facade.RegisterCommand("LOGOUT", typeof(LogoutCommand));
        Facade.RegisterCommand("NETWORK_MESSAGE", typeof(LoadAssetbundleCommand));
    }
    #endregion
}
