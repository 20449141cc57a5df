using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class StartTests : TestScene
{
    [Fact]
    public void BootSceneBuildsPersistentObjectAndRegistersStartupCommands()
    {
        UseShippedData();
        UIPrefabLoad.share_UIPrefabLoad.LoadStatus = 0;
        // a fresh bundle loader, as at the game's start: an earlier test's one runs on a destroyed object
        typeof(ABLoader).GetField("st", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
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
        Assert.True(facade.HasCommand("APPEXIT"));
        Assert.True(facade.HasCommand("LOGOUT"));
        Assert.True(facade.HasCommand("NETWORK_MESSAGE"));

        // the update check reads the four start tables from the shipped data folder
        Assert.True(FrameLoop.RunUntil(() => UIPrefabLoad.share_UIPrefabLoad.LoadStatus == 15, 60), "LoadStatus " + UIPrefabLoad.share_UIPrefabLoad.LoadStatus);

        // no version server answers: the version request fails and AppInitCommand runs all the
        // same (it removes its own command)
        for (int i = 0; i < 200 && facade.HasCommand("APP_INITIALIZED"); i++) { FrameLoop.Step(); System.Threading.Thread.Sleep(20); }
        Assert.True(((ApplicationProxy)facade.RetrieveProxy(ApplicationProxy.NAME)).IsDone);
        Assert.False(facade.HasCommand("APP_INITIALIZED"), "AppInitCommand never ran");
    }
}
