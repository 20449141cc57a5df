using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class StartTests : TestScene
{
    [Fact]
    public void BootSceneBuildsPersistentObjectAndRegistersStartupCommands()
    {
        BootScene.Build();
        FrameLoop.Run(3);

        GameObject persistent = GameObject.Find("PersistentObject");
        Assert.NotNull(persistent);
        Assert.NotNull(persistent.GetComponent<HotfixUpdateBehaviour>());
        Assert.NotNull(persistent.GetComponent<MonoContext>());
        Assert.NotNull(persistent.GetComponent<ApplicationFocus>());
        Assert.NotNull(persistent.GetComponent<CacheObject>());
        Assert.NotNull(persistent.GetComponent<BrivoRix.Unity3d.SdkU3dCallbackMessage>());

        IFacade facade = ApplicationFacade.Instance;
        Assert.False(facade.HasCommand(ApplicationFacade.STARTUP));
        Assert.True(facade.HasCommand("APP_INITIALIZED"));
        Assert.True(facade.HasCommand("APPEXIT"));
        Assert.True(facade.HasCommand("LOGOUT"));
        Assert.True(facade.HasCommand("NETWORK_MESSAGE"));
    }
}
