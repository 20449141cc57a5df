/*
 * Handles the Android back key. A debounced poll in FixedUpdate does one of three things: it opens
 * a quit-confirmation dialog in the Gaming, Login and Cover scenes, switches to the Cover scene,
 * or closes a dialog that is already open. An active guide panel or a non-null StaticInfo.brain
 * makes the key do nothing. While a treasure view is active, its camera depth is lowered for as
 * long as the dialog shows, and the dismiss delegate restores it through TreasureConfig.
 * LateSetLayer keeps polling after the dialog opens so that it can move the dialog's Close object
 * onto the Guide layer.
 */
using UnityEngine;
using LitJson;
using BrivoRix.Unity3d;

public class AndroidSystemButton : MonoBehaviour
{

    UISkipScript.Type skipType;
    UIWarnDialogNew _tempDialog;
    bool isPress = false;
    /// <summary>
    /// Time of the last accepted press. It is static, so every instance shares one debounce window.
    /// It is compared with Time.realtimeSinceStartup, which keeps running while the time scale is
    /// zero.
    /// </summary>
    public static double lastInterval;
    public static float intervalTime = 0.5f;
    void FixedUpdate()
    {
        if (!isPress && Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            // A GuidePanel with more than one child is treated as a running guide, and the key
            // press is ignored.
            if (GameObject.Find("GuidePanel") != null)
            {
                Debug.Log("检测是否有新手引导");
                if (GameObject.Find("GuidePanel").transform.childCount > 1)
                {
                    Debug.Log("有新手引导跳出");
                    return;
                }
            }
            float time = Time.realtimeSinceStartup;
            // Debounce with the 0.5 second interval: of presses at 10.0 and 10.3 seconds, only the
            // first is kept. A press at 10.6 is accepted and becomes the new reference point.
            // Rejected presses leave lastInterval unchanged.
            if (time - lastInterval >= intervalTime)
            {
                lastInterval = time;
            }
            else
            {
                return;
            }
            isPress = true;
            if (_tempDialog == null)
            {
                Debug.Log("等于空");
                // Scene types are compared by their enum names. Gaming gets its own dialog text,
                // and Login and Cover share another.
                if (UISkipScript.curSceneType.ToString().Equals(UISkipScript.Type.Gaming.ToString()))
                {
                    Debug.Log("Gaming");

                    UIEventListener.VoidDelegate act = null;
                    if (TreasureConfig.IsTreasure)
                    {
                        TreasureConfig.ViewCamera.depth = 0;
                        // Chained so that the first delegate first restores the effect camera
                        // depth and then closes the dialog. The second delegate in the array quits
                        // the application.
                        act += UpdateEffCamera;
                    }

                    _tempDialog = UIDialogFactory.CreateDialogGuide<UIWarnDialogNew>(13);
                    act += _tempDialog.Close;
                    _tempDialog.Init("确定要退出游戏吗？已消耗的体力不会返还", "继续游戏", "退出游戏", new UIEventListener.VoidDelegate[] { act, CloseApplation });
                    _tempDialog.SetLayer("Guide");//把UI的深度提升到上传到新手层
                    // LateSetLayer retries every 0.2 seconds until an object named Close exists.
                    Invoke("LateSetLayer", 0.2f);
                }
                else
                {
                    UIEventListener.VoidDelegate act = null;
                    if (TreasureConfig.IsTreasure)
                    {
                        TreasureConfig.ViewCamera.depth = 0;
                        act += UpdateEffCamera;
                    }
                    if (UISkipScript.curSceneType.ToString().Equals(UISkipScript.Type.Login.ToString()) || UISkipScript.curSceneType.ToString().Equals(UISkipScript.Type.Cover.ToString()))
                    {
                        _tempDialog = UIDialogFactory.CreateDialogGuide<UIWarnDialogNew>(13);
                        act += _tempDialog.Close;
                        _tempDialog.Init("你确定要退出游戏", "继续游戏", "退出游戏", new UIEventListener.VoidDelegate[] { act, CloseApplation });
                        _tempDialog.SetLayer("Guide");//把UI的深度提升到上传到新手层
                        Invoke("LateSetLayer", 0.2f);
                    }
                    else
                    {
                        if (StaticInfo.brain != null)
                        {

                            // While the brain exists, back does nothing in this scene.
                            isPress = false;
                            return;
                        }
                        // Any other scene returns to Cover instead of offering to quit.
                        skipType = UISkipScript.Type.Cover;
                        UISkipScript.ChangeScene(skipType);
                    }
                }
            }
            else
            {
                if (StaticInfo.brain != null)
                {
                    isPress = false;
                    return;
                }
                Debug.Log("不等于空");
                // A back press while the dialog reference is set closes that dialog instead of
                // opening another.
                _tempDialog.Close(_tempDialog.gameObject);
            }
            isPress = false;
        }
    }
    public void CloseApplation(GameObject obj)//点击UI的退出按钮
    {
        Application.Quit();
    }
    /// <summary>
    /// This dismiss handler is added only when a treasure view has lowered ViewCamera's depth.
    /// </summary>
    void UpdateEffCamera(GameObject obj)
    {
        TreasureConfig.SetDepthEffCamera();
    }
    /// <summary>
    /// Reschedules itself every 0.2 seconds until a GameObject named Close is found, then moves
    /// that one object onto the Guide layer. If no such object ever appears, it keeps polling.
    /// </summary>
    void LateSetLayer()
    { 
        if (GameObject.Find("Close") != null)
        {
            GameObject.Find("Close").gameObject.layer = LayerMask.NameToLayer("Guide");
        }
        else
        {
            Invoke("LateSetLayer", 0.2f);
        }
        
    }
}
