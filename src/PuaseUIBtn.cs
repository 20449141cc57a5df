/*
 * Handles the pause screen's buttons. They resume play, switch between the pause and settings
 * panels held by pud, toggle music and sound, and leave the level according to the game mode. In
 * Boss mode both exit paths open the wait overlay and hand off to the boss controller instead of
 * changing scene.
 */
using UnityEngine;

public class PuaseUIBtn : MonoBehaviour
{
    public PuaseUIData pud;

    public void goOnBtn()
    {
        StaticInfo.brain.uiLogic.PauseGame(false);
    }

    /// <summary>
    /// Reloads through the Loading scene with UISkipScript.isAgainGame set, and AloneBoss first
    /// returns the mode to Common. Boss mode instead opens the overlay and calls UploadingEndBoss.
    /// </summary>
    public void settingBtn()
    {
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Boss:
                NetworkMono.StartWait();
                StaticInfo.brain.bossControl.UploadingEndBoss();
                break;
            case StaticInfo.ModelType.AloneBoss:
                UISkipScript.isAgainGame = true;
                StaticInfo.GameModel = StaticInfo.ModelType.Common;
                UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.ExitGame);
                break;
            default:
                UISkipScript.isAgainGame = true;
                UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.ExitGame);
                break;
        }
    }

    /// <summary>
    /// Picks the exit scene by mode: Common and AloneBoss go to Level, the two challenge modes to
    /// Endless, Hurricane to Underground, Arena to Arena, and any other mode to Cover. Boss sends
    /// EndBOSS with the uid and the P2Log result.
    /// </summary>
    public void backMainBtn()
    {
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Common:
            case StaticInfo.ModelType.AloneBoss:
                UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.ExitGame);
                break;
            case StaticInfo.ModelType.Boss:
                NetworkMono.StartWait();
                StaticInfo.brain.bossControl.EndBOSS(StaticInfo.Setting.Uid, StaticInfo.brain.P2Log());
                break;
            case StaticInfo.ModelType.EnduranceChallenge:
            case StaticInfo.ModelType.FireChallenge:
                UISkipScript.SkipSceneChange(UISkipScript.Type.Endless, UISkipScript.SkipSceneType.ExitGame);
                break;
            case StaticInfo.ModelType.Hurricane:
                UISkipScript.SkipSceneChange(UISkipScript.Type.Underground, UISkipScript.SkipSceneType.ExitGame);
                break;
            case StaticInfo.ModelType.Arena:
                UISkipScript.SkipSceneChange(UISkipScript.Type.Arena, UISkipScript.SkipSceneType.ExitGame);
                break;
            default:
                UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
                break;
        }
    }

    public void settingBack()
    {
        pud.pausePanel.SetActive(true);
        pud.pauseSettingPanel.SetActive(false);
    }

    /// <summary>
    /// Does the same as settingBack and also resumes the game.
    /// </summary>
    public void settingGoon()
    {
        pud.pausePanel.SetActive(true);
        pud.pauseSettingPanel.SetActive(false);
        StaticInfo.brain.uiLogic.PauseGame(false);
    }

    /// <summary>
    /// Flips the setting first and then reads back its new state: obj1 shows when the music is off
    /// and obj2 when it is on.
    /// </summary>
    public void SetMusic()
    {
        GameSet.SetMusic();
        pud.musicObj1.SetActive(!GameSet.IsOpenMusic());
        pud.musicObj2.SetActive(GameSet.IsOpenMusic());
    }


    public void SetSound()
    {
        GameSet.SetSound();
        pud.soundObj1.SetActive(!GameSet.IsOpenSound());
        pud.soundObj2.SetActive(GameSet.IsOpenSound());
        
    }

}
