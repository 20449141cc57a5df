/*
 * Second startup step: registers the config proxy, then the application proxy. Each proxy starts
 * loading on registration, and this order lets the second find the first by name.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using LitJson;

public class ModelPrepCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
        //注册数据Proxy
        Facade.RegisterProxy(new AssetBundleConfigProxy());
        //预加载资源Proxy
        Facade.RegisterProxy(new ApplicationProxy());
    }
}
