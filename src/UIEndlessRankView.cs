/*
 * Popup showing the server-wide rank list. Start sets up the background and cover, both of which
 * close through Close. Init builds one bar per rank on its first call only; later calls leave the
 * existing bars as they are, and a null list shows LabNull instead. Open reactivates the popup and
 * plays the scale tween. Close deactivates it, so UIMyEndless can reopen the same instance.
 */
using UnityEngine;

public class UIEndlessRankView : MonoBehaviour
{
    public UILabel LabTitle;
    public UILabel LabNull;
    public GameObject MainView;
    public TweenScale TweScale;
    public UIGrid Grid;
    public SpringPanel Spring;

    private UIEndlessRankBar[] _bars;

    private void Start()
    {
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView))
            .SetCommonBgInfo(710, 454, "Default", Close);
        new CommonCover(gameObject).Open("Default", Close);
        LabTitle.text = "全服排行榜";
    }

    public void Init(ChallengeRespone data)
    {
        if (data.ranks == null)
        {
            LabNull.gameObject.SetActive(true);
            return;
        }
        LabNull.gameObject.SetActive(false);
        if (_bars == null)
        {
            // The array is sized from the rank count of the first data passed in.
            _bars = new UIEndlessRankBar[data.ranks.Count];
            for (int i = 0; i < _bars.Length; i++)
            {
                _bars[i] = UITool.CreatGameObjectAssetBundle<UIEndlessRankBar>("EndlessRankBar", Grid.gameObject);
                _bars[i].Init(data.ranks[i]);
            }
            Grid.Reposition();
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
        TweScale.PlayForward();  
    }

    private void Close(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        gameObject.SetActive(false);
    }
}
