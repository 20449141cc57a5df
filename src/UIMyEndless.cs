/*
 * Shows the player's best score and rank from the rank reply and opens the server rank popup. Init
 * stores the reply, shows no-score text when hurtValue or number is negative, and wires the
 * button. OpenView builds the popup from the stored reply on the first click and only reopens it
 * on later clicks.
 */
using UnityEngine;

public class UIMyEndless : MonoBehaviour {

    
    public UILabel LabTitle;
    public UICommonBtn BtnRank;
    public UILabel LabScore;
    public UILabel LabRank;

    private UIEndlessRankView _view;
    private ChallengeRespone _data;

    public void Init(ChallengeRespone data)
    {
        _data = data;
        if (data.rank.hurtValue < 0 || data.rank.number < 0)
        {
            LabScore.text = "暂无积分";
            // Font size 20 is set only in this branch and is not reset in the other one.
            LabRank.fontSize = 20;
            LabRank.text = "暂无排名";
        }
        else
        {
            LabScore.text = data.rank.hurtValue.ToString();
            LabRank.text = data.rank.number.ToString();
        }
        LabTitle.text = "最高得分";
        BtnRank.LabText.text = "全服排行榜";
        BtnRank.SetCallBack(OpenView);
    }

    private void OpenView(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if(_view == null)
        {
            _view = UITool.CreatGameObjectAssetBundle<UIEndlessRankView>("EndlessRankView", GameObject.Find("WindownAnchor"),new Vector3(21,38));
            _view.Init(_data);
            _view.Open();
        }
        else
        {
            _view.Open();
        }
    }
}
