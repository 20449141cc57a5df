/*
 * Starts the online newbie guide. Start sets the static guide flag to 1, then builds the guide
 * panel and a hidden tip window from prefabs under their parent objects. The tip's controller and
 * root object are kept in static fields, so the static NextGuideStory can show the next hint.
 * NextGuideStory requires InitialPlayStory to have run first.
 */
using UnityEngine;

public class OnlineScript : MonoBehaviour
{
    public GameObject ParentPanel;
    public Object GuidePanel;
    public GameObject ParentPosition;
    public Object TipWindow;
    public static GameObject tipWindow;
    public static OnlineTipScript tipManage;
    public static int OnlineNewbieGuide;//判断是否是在线新手引导

    // Use this for initialization
    void Start()
    {
        OnlineNewbieGuide = 1;
        InitialPlayStory();
    }

    #region ----新手剧情引导----
    public void InitialPlayStory()
    {
        GameObject PlayStory = (GameObject)Instantiate(GuidePanel);
        PlayStory.transform.parent = ParentPanel.transform;
        PlayStory.transform.position = ParentPanel.transform.position;
        PlayStory.transform.localScale = new Vector3(1, 1, 1);
        // Depth 6 sets where the guide panel draws among the other UIPanels.
        PlayStory.GetComponent<UIPanel>().depth = 6;

        GameObject go = (GameObject)Instantiate(TipWindow);
        go.transform.parent = ParentPosition.transform;
        go.transform.position = ParentPosition.transform.position;
        go.transform.localScale = new Vector3(1, 1, 1);
        tipManage = go.GetComponentInChildren<OnlineTipScript>();
        // The tip stays hidden until NextGuideStory opens it.
        tipManage.OpenTipWindow(false);
        tipWindow = go;
    }

    public static void NextGuideStory()
    {
        tipManage.OpenTipWindow(true);
        tipManage.SetTipContent("快看这里！点击【联赛】按钮选择赛事吧。", "9");
    }
    #endregion
}
