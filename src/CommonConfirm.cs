using UnityEngine;

/// <summary>
/// Tells the player why a request failed, by its result code: the text is the Language table
/// entry whose ID is the code (the code itself when the table has none). In menus a lack of gold
/// (101), diamonds (102) or lottery tickets (176) opens the lack dialog that leads to the store,
/// any other code a warn dialog under the parent. During a race (boss tool, endless tool, revive)
/// the text shows as a common tip under the parent instead, as the race screens do.
/// </summary>
public class CommonConfirm
{
    public const int RESULT_LACK_GOLD = 101;
    public const int RESULT_LACK_DIAMOND = 102;
    public const int RESULT_LACK_LOTTERY = 176;

    public static void ShowWindow(int result, GameObject obj)
    {
        switch (result)
        {
            case RESULT_LACK_GOLD:
                UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD, obj);
                break;
            case RESULT_LACK_DIAMOND:
                UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND, obj);
                break;
            case RESULT_LACK_LOTTERY:
                UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_LOTTERY, obj);
                break;
            default:
                UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_WARN, obj);
                dialog.Init(GetResultText(result), "确定", null, dialog.Close);
                break;
        }
    }

    public static void ShowWindowForBossTool(int result, GameObject obj)
    {
        NetWorkTool.AddCommonTip(obj, GetResultText(result));
    }

    public static void ShowWindowForEndlessTool(int result, GameObject obj)
    {
        NetWorkTool.AddCommonTip(obj, GetResultText(result));
    }

    public static void ShowWindowForGameReset(int result, GameObject obj)
    {
        NetWorkTool.AddCommonTip(obj, GetResultText(result));
    }

    public static string GetResultText(int result)
    {
        string text = LanguageManager.sharedLanguageManager.GetTextById(result);
        return string.IsNullOrEmpty(text) ? result.ToString() : text;
    }
}
