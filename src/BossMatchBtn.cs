/*
 * Button handlers for the boss match screen. Each one plays a UI effect and then toggles a
 * BossMatchManage panel or leaves for the net-mode scene. Opening actions use effect 49, and
 * closing or back actions use effect 50.
 */
using UnityEngine;
using System;

public class BossMatchBtn : MonoBehaviour {
    public BossMatchManage bmm;

    void Start () {
    }

    void Update () {
	}

    /// <summary>
    /// 伤害排行关闭按钮
    /// </summary>
    public void hurtTopCloseBtn()
    {
        // Rows built by hurtTop are destroyed on close, so the next opening starts from an empty
        // list.
        NetWorkTool.DestoryChild(bmm.otherPlayerFather.transform);
        StaticInfo.UIMusicSource.PlayEffect(50);
        bmm.rankTopPanel.SetActive(false);
    }

    /// <summary>
    /// 伤害奖励按钮
    /// </summary>
    public void topAwardBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        bmm.awardPanel.SetActive(true);
    }
    /// <summary>
    /// 规则按钮
    /// </summary>
    public void ruleBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        bmm.rulePanel.SetActive(true);
    }
    /// <summary>
    /// 奖励关闭按钮
    /// </summary>
    public void closeAwardPanel()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        bmm.awardPanel.SetActive(false);
    }
    /// <summary>
    /// 规则关闭按钮
    /// </summary>
    public void closeRulePanel()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        bmm.rulePanel.SetActive(false);
    }
    /// <summary>
    /// 顶部返回按钮
    /// </summary>
    public void backBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        UISkipScript.ChangeScene(UISkipScript.Type.NetMode);
    }
}
