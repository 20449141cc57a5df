/*
 * Shows one task reward as an icon and count parsed from a reward string. On click it loads a
 * detail tip with the prop's name, category label and description.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskRewardItem : MonoBehaviour
{
    public UILabel lblCount;
    public UISprite sprIcon;
    private ModelPropType mpt;
    public UIAtlas cardAtlas;
    public static Dictionary<int, string> rewardConfigure;
    public static Dictionary<int, string> GetRewardConfigure
    {
        get
        {
            // Built on first use, or rebuilt if emptied; keys are prop big types.
            if (rewardConfigure == null || rewardConfigure.Count <= 0)
            {
                rewardConfigure = new Dictionary<int, string>();
                rewardConfigure.Add(0, string.Empty);
                rewardConfigure.Add(1, "卡牌");
                rewardConfigure.Add(2, "强化材料");
                rewardConfigure.Add(3, "进阶材料");
                rewardConfigure.Add(4, "兑换材料");
            }
            return rewardConfigure;
        }
    }

    public void Init(string str)
    {
        // Expects propId=count, e.g. "12=5" shows prop 12's icon with label 5; without '=' there
        // is no index 1.
        string[] rewardData = str.Split(new char[] { '=' });
        lblCount.text = rewardData[1];
        mpt = StaticInfo.ModelPropType[rewardData[0]];
        // Card props switch to the card atlas; others keep the current atlas.
        sprIcon.atlas = mpt.BigType == (int)GamingStaticData.PropBigType.Card ? cardAtlas : sprIcon.atlas;
        sprIcon.spriteName = mpt.PropIConName;
    }

    public void OnClick()
    {
        StaticInfo.UIMusicSource.PlayEffect((int)Eumn_Music.Btn_SpriteBtn);
        NetWorkTool.LoadPrefab("RewardDetailTip", transform, RewardDetailCallback);        
    }

    public void RewardDetailCallback(GameObject go)
    {
        UIRewardDetailTip urdt = go.GetComponent<UIRewardDetailTip>();
        go.transform.localPosition = new Vector3(0, 180);
        NGUITools.SetLayer(go, go.transform.parent.gameObject.layer);
        urdt.SetRewardObj(sprIcon.gameObject);
        urdt.SetInfo(mpt.PropName, GetRewardConfigure[mpt.BigType], mpt.PropDescribe);
    }
}
