/*
 * Creates dialogs from asset-bundle prefabs chosen by the DIALOG_ type constants. They go under a
 * given parent, under the "WindownAnchor" object, or under "DialogMessageanchor" for the guide
 * variants. The non-generic overloads run PreProcess to set panel depth and layer; for the gold,
 * diamond and lottery shortage types it also sets the text and a single buy button. The generic
 * overloads return the requested component with no further setup.
 */
using UnityEngine;

public class UIDialogFactory
{
    public const int DIALOG_WARN = 0;

    public const int DIALOG_REWARD = 3;

    public const int DIALOG_LACK_GOLD = 7;

    public const int DIALOG_LACK_DIAMOND = 8;

    public const int DIALOG_LACK_ACHIEVEMENT = 9;

    public const int DIALOG_LACK_GRAIL = 10;

    public const int DIALOG_LACK_LOTTERY = 11;

    public const int DIALOG_LACK_CARPIECE = 12;

    public const int DIALOG_WARN_NEW = 13;

    public const int DIALOG_Buy = 14;

    /// <summary>
    /// 生成弹出窗口
    /// </summary>
    public static UIDialogBehaviour CreateDialog(int type, GameObject parent)
    {
        string prefab = null;

        // Several shortage types share the "ResourceLackTips" prefab. DIALOG_Buy has a prefab only
        // in the generic overload, and a type without a case leaves prefab null.
        switch (type)
        {
            case DIALOG_WARN:
                prefab = "WarnDialog";
                break;
           
            case DIALOG_REWARD:
                prefab = "RewardDialog";
                break;
            case DIALOG_LACK_GOLD:
            case DIALOG_LACK_DIAMOND:
            case DIALOG_LACK_ACHIEVEMENT:
            case DIALOG_LACK_GRAIL:
            case DIALOG_LACK_LOTTERY:
                prefab = "ResourceLackTips";
                break;
            case DIALOG_WARN_NEW:
                prefab = "WarnDialog_New";
                break;
        }

        return PreProcess(type, UITool.CreatGameObjectAssetBundle(prefab, parent).GetComponent<UIDialogBehaviour>());
    }

    /// <summary>
    /// 生成弹出窗口（补充重载，继承自不同的component类型）
    /// </summary>
    public static T CreateDialog<T>(int type, GameObject parent) where T : Component
    {
        // Uses the same mapping as the non-generic overload plus DIALOG_Buy; callers configure the
        // returned component themselves.
        string prefab = null;

        switch (type)
        {
            case DIALOG_WARN:
                prefab = "WarnDialog";
                break;

            case DIALOG_REWARD:
                prefab = "RewardDialog";
                break;
            case DIALOG_LACK_GOLD:
            case DIALOG_LACK_DIAMOND:
            case DIALOG_LACK_ACHIEVEMENT:
            case DIALOG_LACK_GRAIL:
            case DIALOG_LACK_LOTTERY:
                prefab = "ResourceLackTips";
                break;
            case DIALOG_WARN_NEW:
                prefab = "WarnDialog_New";
                break;
            case DIALOG_Buy:
                prefab = "WarnBuyDialog";
                break;
        }

        // Unlike the non-generic path, no depth or layer is set here.
        return UITool.CreatGameObjectAssetBundle<T>(prefab, parent);
    }

    /// <summary>
    /// 生成弹出窗口
    /// </summary>
    public static T CreateDialog<T>(int type) where T : Component
    {
        return CreateDialog<T>(type, GameObject.Find("WindownAnchor"));
    }

    /// <summary>
    /// 生成弹出窗口（引导专用）
    /// </summary>
    public static T CreateDialogGuide<T>(int type) where T : Component
    {
        return CreateDialog<T>(type, GameObject.Find("DialogMessageanchor"));
    }

    /// <summary>
    /// 生成弹出窗口
    /// </summary>
    public static UIDialogBehaviour CreateDialog(int type)
    {
        return CreateDialog(type, GameObject.Find("WindownAnchor"));
    }

    /// <summary>
    /// 生成弹出窗口（引导专用）
    /// </summary>
    public static UIDialogBehaviour CreateDialogGuide(int type)
    {
        return CreateDialog(type, GameObject.Find("DialogMessageanchor"));
    }

    /// <summary>
    /// 生成窗口预处理
    /// </summary>
    private static UIDialogBehaviour PreProcess(int type, UIDialogBehaviour go)
    {
        // Depth 100 and the parent's layer are applied to every dialog, whatever its type.
        go.GetComponent<UIPanel>().depth = 100;
        NGUITools.SetLayer(go.gameObject, go.transform.parent.gameObject.layer);
        switch (type)
        {
            case DIALOG_LACK_GOLD:
                const int textIndexGold = 101;
                string contentGold = LanguageManager.sharedLanguageManager.GetTextById(textIndexGold);
                string contentBtn = LanguageManager.sharedLanguageManager.GetTextById("BuyGoldButtonText");
                // Passing null as the right text hides the right button in UIDialogBehaviour.Init,
                // leaving one buy button that gets this delegate.
                go.Init(contentGold, contentBtn, null, new UIEventListener.VoidDelegate(delegate(GameObject gameObj)
                {
                    // Close is called first. Unity destroys the object at the end of the frame, so
                    // go.transform.parent can still be read for CreateStore right after.
                    go.Close(go.gameObject);
                    // Gold always opens a new store, unlike the diamond and lottery cases, which
                    // first look for an existing one.
                    NetWorkTool.CreateStore(StoreEnum.Gold, go.transform.parent.gameObject, delegate
                    {
                        
                    });
                }));
                return go;
            case DIALOG_LACK_DIAMOND:
                const int textIndexDiamond = 102;

                string contentDiamond = LanguageManager.sharedLanguageManager.GetTextById(textIndexDiamond);
                string contentBtn2 = LanguageManager.sharedLanguageManager.GetTextById("BuyDiamondButtonText");
                go.Init(contentDiamond, contentBtn2, null, new UIEventListener.VoidDelegate(delegate(GameObject gameObj)
                {
                    go.Close(go.gameObject);
                    // The selected tab is stored before either branch. An open store only switches
                    // its box to Diamond rather than being created again.
                    StoreScript.CurrentSelected = StoreEnum.Diamond;
                    if (GameObject.Find("Store(Clone)") != null)
                    {
                        GameObject.Find("Store(Clone)/StoreScript").GetComponent<StoreScript>().ChangedBox(StoreEnum.Diamond);
                    }
                    else
                    {
                        NetWorkTool.CreateStore(StoreEnum.Diamond, go.transform.parent.gameObject, delegate
                        {
                           
                        });
                    }
                }));
                return go;
            // Lottery uses fixed text rather than LanguageManager entries. It follows the same
            // reuse-or-create store logic as the diamond case.
            case DIALOG_LACK_LOTTERY:

                string tipsText = "您的彩券不足哦，赶快去购买吧！";
                string btnText = "购买彩券";

                UnityEngine.Debug.LogError(tipsText);

                go.Init(tipsText, btnText, null, new UIEventListener.VoidDelegate(delegate(GameObject gameObj) {

                    go.Close(go.gameObject);
                    StoreScript.CurrentSelected = StoreEnum.Lottery;
                    
                    if (GameObject.Find("Store(Clone)") != null)
                    {
                        GameObject.Find("Store(Clone)/StoreScript").GetComponent<StoreScript>().ChangedBox(StoreEnum.Lottery);
                    }
                    else
                    {
                        NetWorkTool.CreateStore(StoreEnum.Lottery, go.transform.parent.gameObject, delegate
                        {

                        });
                    }
                    
                }));
                return go;
            // Other types, including DIALOG_LACK_ACHIEVEMENT and DIALOG_LACK_GRAIL, come back
            // without text or button callbacks, so the caller must call Init.
            default:
                return go;
        }

        
    }
    
    /// <summary>
    /// 关闭商城界面
    /// </summary>
    private void CloseStore(GameObject obj)
    {
        
    }
}
