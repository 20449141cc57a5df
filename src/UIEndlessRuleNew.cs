/*
 * Reusable rule popup that also lists the rank rewards. Init writes the title and the rule text,
 * then adds one reward row for each entry in StaticInfo.MyChallengeConfig.challengeConfig and
 * passes each row its index. Close only deactivates the popup and rewinds the tween, so the same
 * instance can be opened again.
 */
using UnityEngine;

public class UIEndlessRuleNew : MonoBehaviour {
    public GameObject MianView;
    public UILabel LabRule;
    public UILabel LabTitle;
    public TweenScale TweScale;
    public GameObject RewardParent;

    void Start()
    {
        new CommonCover(gameObject).Open(1800, 1000, "Default", Close);
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MianView))
            .SetCommonBgInfo(706, 420, 3, "Default", Close);
    }

    public void Init(string title, string rule)
    {
        LabTitle.text = title;
        LabRule.text = rule;
        for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeConfig.Count; i++)
        {
            // Rows start 30 units below the rule label's height and step down 70 units each; a
            // label 200 high puts rows at y -230, -300 and -370.
            UIEndlessRuleReward rule_Reward = UITool.CreatGameObjectAssetBundle<UIEndlessRuleReward>("EndlessRuleReward", RewardParent, new Vector3(0, -(LabRule.height + 30) + i * -70));
            rule_Reward.Init(i);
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
        TweScale.ResetToBeginning();
    }
}
