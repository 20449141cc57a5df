/*
 * Builds the tool-card list for endless mode. Init sends request 2503, and on success a
 * random-draw card comes first, followed by one card per unlocked challenge item. The chosen items
 * are then stored in StaticInfo and the counts filled in. The guide check runs after both success
 * and failure.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEndlessUseTool : UIEndlessBase
{
    private List<UIUseToolBar> _toolBars;//所有卡片

    private ContinueBtn continueBtn;
    public override void Init()
    {
        base.Init();
        _toolBars = new List<UIUseToolBar>();
		// Needs the EndlessView instance, with UIEndless on its Panel child, to be in the scene
		// before Init.
		continueBtn = GameObject.Find ("EndlessView(Clone)/Panel").GetComponent<UIEndless>().continueBtn;
        NetWorkEndless.DefaultCenter().NetWorkingNew(2503, GetToolSuccess);
    }

    void GetToolSuccess( object obj )
    {
        ChallengeItemInfo p = obj as ChallengeItemInfo;
        if(p.result.result == 0)
        {
			_toolBars.Add(UITool.CreatGameObjectAssetBundle<UIUseToolBar>("UseToolBar", Grid.gameObject));
			continueBtn.SetRandom(p.drawItemid);
            _toolBars[0].SetRandomInfo(StaticInfo.MyChallengeConfig.challengeItem[0].drawCost[0] , p.drawItemid);
            _toolBars[0].RefreshCallback = RefreshBars;
            for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeItem.Count; i++)
            {
                if (StaticInfo.MyChallengeConfig.challengeItem[i].isBuy)//如果解锁
                {
                    _toolBars.Add(UITool.CreatGameObjectAssetBundle<UIUseToolBar>("UseToolBar", Grid.gameObject));
                    _toolBars[_toolBars.Count - 1].SetInfo(StaticInfo.MyChallengeConfig.challengeItem[i]);
                }
            }
            // Cleared first so that a reply without itemid leaves no stale selection.
            StaticInfo.ChallengeTools = null;
            StaticInfo.ChallengeRandomTools = p.drawItemid;
            if (p.itemid != null)
            {
                StaticInfo.ChallengeTools = p.itemid;
                RefreshBars(p, false);
            }
            Grid.Reposition();

        }
        else
        {
            CommonConfirm.ShowWindow(p.result.result, GameObject.Find("WindownAnchor"));
        }
        StaticInfo.playerguideManage.CheckGuide();
    }

    void RefreshBars( ChallengeItemInfo data , bool timeNum )
    {
        // itemid and value are parallel lists: value[i] is shown on every card whose ID equals
        // itemid[i], and IDs with no card are skipped.
        for (int i = 0; i < data.itemid.Count; i++)
        {
            for (int j = 0; j < _toolBars.Count; j++)
            {
                if (_toolBars[j].ID == data.itemid[i])
                {
                    _toolBars[j].timeNum = timeNum;
                    _toolBars[j].SetNum(data.value[i]);
                }
            }
        }
    }

    /// <summary>
    /// Sends the request and returns true at once; no reply is handled here.
    /// </summary>
    public bool GetChallengeUserProps(string uid)//分享道具预览
    {
        NET_RACEREQ q = new NET_RACEREQ();
        q.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCHALLENGEUSERPROPS, q);
        return true;
    }
}
