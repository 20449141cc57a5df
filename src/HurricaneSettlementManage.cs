/*
 * Fills the ranking rows of a settlement screen, then shows the win panel half a second after an
 * animation ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HurricaneSettlementManage : MonoBehaviour {
    /// <summary>
    /// 胜利领奖面板渐入
    /// </summary>
    public GameObject winPanel;
    /// <summary>
    /// Must hold at least as many items as any ranking list passed in; row i gets rank i+1, and
    /// rows past the list's count keep their old content.
    /// </summary>
    public List<RankingItem> rankingItemList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 通用排行
    /// </summary>
    /// <param name="modelList"></param>
    /// <param name="accountManager"></param>
    public void UpdateRankingList(List<RankingAccountModel> modelList, RankingAccountManager accountManager)
    {
        for (int i = 0; i < modelList.Count; i++)
        {
            rankingItemList[i].UpdateInfo(modelList[i], i + 1, accountManager);                       
        }
    }

    /// <summary>
    /// 使用CommTitle头像框
    /// </summary>
    /// <param name="modelList"></param>
    public void UpdateRankingList(List<RankingAccountModel> modelList)
    {
        for (int i = 0; i < modelList.Count; i++)
        {
            rankingItemList[i].UpdateInfo(modelList[i], i + 1);
        }
    }

    public void DoActionOnAnimationFinish()
    {
        StartCoroutine(SetWinPanelActionTrue());
    }

    /// <summary>
    /// Waits 0.5 s, then shows winPanel only if it is assigned.
    /// </summary>
    IEnumerator SetWinPanelActionTrue()
    {
        yield return new WaitForSeconds(0.5f);
        if (winPanel != null)
        {
            winPanel.SetActive(true);
        }
    }
}
