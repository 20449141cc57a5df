/*
 * Handles the flaunt and continue buttons of the settlement screen. While a guide step is active,
 * the first press of either button only clears a shared flag, and a later press acts. Continue
 * picks a scene from the player's guide state. After that, the guide index is reset unless a
 * continue-last-time guide is running. CallBack leaves for the cover scene on a boss-end reply, or
 * shows a disconnect dialog that leads to the login scene.
 */
using UnityEngine;
using Tutorial;

public class SettlementUIBtn : MonoBehaviour {

    /// <summary>
    /// Shared by flauntBtn and SkipScene, so a flaunt press during a guide step also uses up the
    /// first continue press, and the reverse.
    /// </summary>
    private bool isShowGuideFrame = true;
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void flauntBtn()
    {

        // The Setting guide check is reached only when the guide index is not IsHotGamePlaying,
        // and it needs StaticInfo.Setting to be non-null.
        if (StaticInfo.GuideOrderIndex == GuideOrderType.IsHotGamePlaying)
        {
            if (isShowGuideFrame)
            {
                isShowGuideFrame = false;

            }
            else
            {
                Debug.Log("炫耀");
            }
        }
        else if (StaticInfo.Setting.GuideOrderID == GuideOrderType.ToFlaunt)
        {
            if (isShowGuideFrame)
            {
                isShowGuideFrame = false;
            }
            else
            {
                Debug.Log("炫耀");
            }
        }
        else
        {
            Debug.Log("炫耀");
        }
    }
    /// <summary>
    /// A null Setting goes to SkipScene, which then leaves without the ToFlaunt guide check.
    /// </summary>
    public void goOnBtn()
    {
        if (StaticInfo.Setting != null)
        {
            GuideSkipScene();
        }
        else
        {
            SkipScene();
        }
        // The guide index is reset to NoGuide even when SkipScene changed no scene, unless a
        // continue-last-time guide is running.
        if (StaticInfo.GuideOrderIndex == GuideOrderType.ToContinueLastTime || StaticInfo.GuideOrderIndex == GuideOrderType.ToContinueLastTimeAll)
        { return; }
        StaticInfo.GuideOrderIndex = GuideOrderType.NoGuide;
    }
    void GuideSkipScene()
    {
        if (StaticInfo.Setting.GuideOrderID == GuideOrderType.GuideIng)
        {
            UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.GoOnGame);
        }
        else
        {
            SkipScene();
        }
    }
    void SkipScene()
    {
        StaticInfo.ModelType model = StaticInfo.GameModel;
        // Under the ToFlaunt guide, the first call only clears the flag, so the scene changes on
        // the second press.
        if (StaticInfo.Setting != null && StaticInfo.Setting.GuideOrderID == GuideOrderType.ToFlaunt)
        {
            if (isShowGuideFrame)
            {
                isShowGuideFrame = false;
            }
            else
            {
                UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.GoOnGame);
            }
        }
        else
        {

            UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.GoOnGame);
        }
    }

    /// <summary>
    /// A boss-end reply closes the wait indicator and goes to the cover scene.
    /// </summary>
    void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {

                case CMD.CMD_ENDBOSS:
                    NetworkMono.CloseWait();
                    UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
                    break;
            }
        }
        else
        {
            NetworkMono.CloseWait();
            // A failed connection offers one button, which leads to the login scene through Btn.
            NetworkMono.Show("确定", "网络断开!!", Btn);
        }
    }
    void Btn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Login, UISkipScript.SkipSceneType.GoOnGame);
    }


}
