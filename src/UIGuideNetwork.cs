/// <summary>
/// Keeps a single static guide callback. Set logs the guide id, writes it to
/// StaticInfo.Setting.GuideUIOrderID and replaces any callback stored before. CallBack, which has
/// the shape of a network reply handler, runs the stored callback only for a CMD_UPLOADNEWHAND
/// reply whose state is ConnectionSuccess, and only if a callback has been set.
/// </summary>
public class UIGuideNetwork
{
    public delegate void UIGuide();
    private static UIGuide uiGuide;

    public static void Set(UIGuide guide,int uiGuideID)
    {
        UnityEngine.Debug.Log("OOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO = "+uiGuideID);
        StaticInfo.Setting.GuideUIOrderID = uiGuideID;
        uiGuide = guide;
    }

    static void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_UPLOADNEWHAND:
                    {
                        if(uiGuide != null)
                            uiGuide.Invoke();
                    }
                    break;
            }
        }
    }
}
