/*
 * Handles the buttons on the screen shown after a level is finished. Start registers the shared
 * NetWorkLevel processor and caches the scene's NewSettlementUIManage, and OnDestroy unregisters
 * the processor. The continue button sends one NetWorkLevel request, guarded by _isClick so that
 * it is sent only once. Its reply stores the stage list and difficulty in StaticInfo and then
 * changes scene. The other handlers switch between the win and share panels through gium, replay
 * the level, or jump to the garage or weapon scenes, and several play a click sound first.
 */
using UnityEngine;

public class NewSettlementBtn : MonoBehaviour
{
    /// <summary>
    /// gium is assigned in the Inspector and drives the panel toggles. nsum is looked up at Start
    /// and is used only by BreakBtn.
    /// </summary>
    public NewSettlementUIManage gium;
    private NewSettlementUIManage nsum;
    /// <summary>
    /// Set true at Start and cleared on the first continue press. Nothing in this class sets it
    /// back, so GoonBtn sends its request at most once per instance.
    /// </summary>
    private bool _isClick;

    private void OnDestroy()
    {
        NetWorkLevel.DefaultCenter().NetWorkUnregister();
    }

    private void Start()
    {
        NetWorkLevel.DefaultCenter().NetWorkRegister();
        _isClick = true;
        // FindObjectOfType returns null when no NewSettlementUIManage exists in the scene.
        nsum = FindObjectOfType(typeof(NewSettlementUIManage)) as NewSettlementUIManage;
    }

    private void Update()
    {

    }

    public void paradeBtn()
    {
        StaticInfo.GamingMusicSource.PlaySource("25");
        gium.passWinPanel.SetActive(false);
        gium.passSharePanel.SetActive(true);
    }

    public void GoonBtn()
    {
        if (_isClick==true)
        {
            _isClick = false;
            StaticInfo.GamingMusicSource.PlaySource("25");
            // The reply object is delivered to NetWorkSussecc.
            NetWorkLevel.DefaultCenter().NetWorkingNew(96, NetWorkSussecc);
        }
    }

    private void NetWorkSussecc(object obj)
    {
        // Copies the finished stage list and the difficulties into StaticInfo and applies the
        // difficulty, then unregisters and leaves the scene.
        StagesFinishingStatus status = obj as StagesFinishingStatus;
        StaticInfo.StageIDs = status.stages;
        StaticInfo.Difficultys = status.difficulty;
        LevelDataHandler.SetDifficulty();

        // Unregisters here as well as in OnDestroy, so no further replies reach this screen during
        // the scene change.
        NetWorkLevel.DefaultCenter().NetWorkUnregister();
        SkipScene();
    }

    private void SkipScene()
    {
        // The guide level goes back to the cover scene, and every other level returns to the level
        // scene.
        if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
        {
            UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
        }
        else
        {
            UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.GoOnGame);
        }
    }

    public void BreakBtn()
    {
        nsum.setStopAnim();
    }

    public void shareBackBtn()
    {
        gium.passWinPanel.SetActive(true);
        gium.passSharePanel.SetActive(false);
    }

    public void QQkongjianBtn()
    {
    }

    public void WeiXinBtn()
    {
    }

    public void WeiBoBtn()
    {
    }

    public void backBtn()
    {
        StaticInfo.GamingMusicSource.PlaySource("25");
        SkipScene();
    }

    public void buyCardBtn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Garage, UISkipScript.SkipSceneType.GoOnLoad);
    }

    public void buyWeaponBtn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Weapon, UISkipScript.SkipSceneType.GoOnLoad);
    }

    /// <summary>
    /// 再来一次按扭回调
    /// </summary>
    public void againBtn()
    {
        StaticInfo.GamingMusicSource.PlaySource("25");
        if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
        {
            UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
        }
        else
        {
            // IsAgain is set before the scene change so that the next scene can read it. The guide
            // level skips it and goes to the cover scene.
            LevelDataHandler.IsAgain = true;
            UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.GoOnGame);
        }
    }

    /// <summary>
    /// Opens the wait overlay and sends an enter request with the uid and the selected level index
    /// as text. The reply goes to CallBack.
    /// </summary>
    private void LostAgainGame()
    {
        // The wait overlay opened here is closed in CallBack for every reply.
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).EnterBefore(StaticInfo.Setting.Uid, StaticInfo.SelectLevelIndex.ToString());
    }

    /// <summary>
    /// When the connection succeeds with the enter command, stores the returned text in
    /// StaticInfo.Secret and closes the overlay, then branches on the game mode. Any other command,
    /// or a failed connection, only closes the overlay.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_ENTERBEFORE:
                    NET_SINGLE_LEVEL result1 = (NET_SINGLE_LEVEL)data;
                    StaticInfo.Secret = result1.text;
                    NetworkMono.CloseWait();
                    switch (StaticInfo.GameModel)
                    {
                        case StaticInfo.ModelType.Boss:
                            // Reopens the overlay for the boss upload that follows.
                            NetworkMono.StartWait();
                            StaticInfo.brain.bossControl.UploadingEndBoss();
                            break;
                        case StaticInfo.ModelType.AloneBoss:
                            // Resets the mode to Common before loading, so the next scene doesn't
                            // start in AloneBoss mode.
                            StaticInfo.GameModel = StaticInfo.ModelType.Common;
                            UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.ExitGame);
                            break;
                        default:
                            UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.ExitGame);
                            break;
                    }
                    break;
                default:
                    NetworkMono.CloseWait();
                    break;
            }
        }
        else
        {
            NetworkMono.CloseWait();
        }
    }

    private void checkguid()
    {
        StaticInfo.playerguideManage.CheckGuide();
    }

}
