/*
 * Maps connection states to error dialogs shown through NetworkMono.Show. On ConnectFail it closes
 * the wait overlay and shows one button that quits the application. On a timeout it leaves the
 * overlay up and shows one button that runs the caller's callback. Any other failed state closes
 * the overlay, logs an error and offers the callback alongside a quit button.
 */
using UnityEngine;
public class NetworkMonoTip
{
    public static string Tip1 = "网络断开，请检测网络！";
    public static string Tip2 = "连接超时，请重新连接！";
    private static string GetTip(NetState code)
    {
        switch (code)
        {
            case NetState.ConnectionSuccess:
                break;
            case NetState.ConnectFail:
                return Tip1;
            default:
                return Tip2;
        }
        // Only ConnectionSuccess reaches here, giving an empty tip.
        return string.Empty;
    }
    //处理错误框
    public static void ShowFrame(NetState code, NetTip.DelegateButtonClick ClickEvenLeft)
    {
        switch (code)
        {
            case NetState.ConnectionSuccess:
                NetworkMono.Show("继续", "参数错误", ClickEvenLeft);
                break;
            case NetState.ConnectFail:
                NetworkMono.CloseWait();
                NetworkMono.Show("退出游戏", Tip1, ReturnBtn);
                break;
            case NetState.ConnectionTimeout:
                NetworkMono.Show("重新连接", Tip2, ClickEvenLeft);
                break;
            default:
                NetworkMono.CloseWait();
                UnityEngine.Debug.LogError("net state -------------" + code.ToString());
                NetworkMono.Show("确定", "退出游戏", Tip2, ClickEvenLeft, ReturnBtn);
                break;
        }
    }

    private static void ReturnBtn()
    {
        Application.Quit();
    }
}
