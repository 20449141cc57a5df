/*
 * Fills and reveals the arena end-of-match screens from an ArenaAccountModel. SetWinAccount and
 * SetFailAccount first store the model, then write the ranks, the defense and the rewards into
 * labels and show their panel. The overload that takes a kill name first shows the kill panel for
 * three seconds and then calls the single-argument SetWinAccount. Callbacks for the end of an
 * animation start short coroutines that reveal the win panel, or the fail buttons and reward
 * panel, after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaEndPanelManager : MonoBehaviour {

    public GameObject bg;
	public GameObject winPanel;
	public GameObject winGameTitle;
	
	
	public GameObject failPanel;
	public GameObject failBtns;
    public GameObject failAwardPanel;
	
	public GameObject killPanel;
	public UILabel killNameLabel;

    //竞技名次
    public GameObject rankingObject;
    public UILabel rankingBeforeLabel;
    public UILabel rankingafterLabel;

    //防御值label
    public UILabel defenseLabel;

    /// <summary>
    /// Assigned by each SetWinAccount or SetFailAccount call before any fill runs;
    /// DoEnumeratorShowWinPanel reuses it after its wait.
    /// </summary>
    private ArenaAccountModel accountModel;

    //奖励
    public List<UISprite> awardIconList;
    public List<UILabel> awardLabelList;

    public List<UISprite> failAwardIconList;
    public List<UILabel> failAwardLabelList;

    /// <summary>
    /// Fills the win side. The rank row shows only when afterRanking is smaller than beforeRanking,
    /// meaning the rank improved. For example, 12 then 8 shows both labels, while 8 then 8, or 8
    /// then 12, hides the row.
    /// </summary>
    void UpdateInfo()
    {
        //每个label的实时更新状态操作不同
        #region 
        //启动第一排
        //竞技名次
        if (accountModel.afterRanking >= accountModel.beforeRanking)
        {
            rankingObject.SetActive(false);
        }
        else
        {

            if (rankingBeforeLabel != null)
            {
                rankingBeforeLabel.text = accountModel.beforeRanking.ToString();
            }
            if (rankingafterLabel != null)
            {
                rankingafterLabel.text = accountModel.afterRanking.ToString();
            }
            rankingObject.SetActive(true);
        }


        //启动第二排   防御值
        
        if (defenseLabel != null)
        {
            // Defense is rounded up for display, so 3.2 shows as "+4".
            defenseLabel.text ="+"+ Mathf.CeilToInt(accountModel.defense);
        }
        #endregion


        //动态生成奖励
        int number = 0;
        // Requires award to exist, which happens only after AddAward has run at least once on the
        // model.
        for (int i = 0; i < accountModel.award.Count; i++)
        {
            Debug.LogError(accountModel.award[i]);
            string str = accountModel.award[i];
            // Entries that are not exactly name=count, or whose count is not a positive integer,
            // are skipped and take no slot.
            string[] arr = str.Split('=');
            if (arr.Length == 2)
            {
                int count = 0;
                if (int.TryParse(arr[1], out count) && count > 0)
                {
                    // number counts the filled slots, and the test stops one short of the list
                    // size: with 4 labels, at most slots 0, 1 and 2 receive rewards. awardIconList
                    // is indexed by the same number, so it needs at least as many entries.
                    if (number < awardLabelList.Count - 1)
                    {
                        if (awardIconList[number] != null)
                        {
                            awardIconList[number].gameObject.SetActive(true);
                            // The reward name is used directly as the sprite name.
                            awardIconList[number].spriteName = arr[0];
                        }
                        if (awardLabelList[number] != null)
                        {
                            // Activates the label's parent, so each label is expected to sit under
                            // its own slot container.
                            awardLabelList[number].transform.parent.gameObject.SetActive(true);
                            awardLabelList[number].text = count.ToString();
                        }
						number++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the fail side with the same parsing and slot limit as UpdateInfo, but on the fail
    /// lists; it writes no rank or defense.
    /// </summary>
    void UpdateFailInfo()
    {
        int number = 0;
        for (int i = 0; i < accountModel.award.Count; i++)
        {
            string str = accountModel.award[i];
            string[] arr = str.Split('=');
            if (arr.Length == 2)
            {
                int count = 0;
                if (int.TryParse(arr[1], out count) && count > 0)
                {
                    if (number < failAwardLabelList.Count - 1)
                    {
                        if (failAwardIconList[number] != null)
                        {
                            failAwardIconList[number].gameObject.SetActive(true);
                            failAwardIconList[number].spriteName = arr[0];
                        }
                        if (failAwardLabelList[number] != null)
                        {
                            failAwardLabelList[number].transform.parent.gameObject.SetActive(true);
                            failAwardLabelList[number].text = count.ToString();
                        }
                        number++;
                    }
                }
            }
        }
    }

    public void SetFailAccount(ArenaAccountModel model)
    {
        accountModel = model;
        UpdateFailInfo();
        if (failPanel != null)
        {
            failPanel.SetActive(true);
        }
    }

    public void SetWinAccount(ArenaAccountModel model)
    {
        accountModel = model;
        UpdateInfo();
        if (winGameTitle != null)
        {
			winGameTitle.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the win data right away, hides bg and shows the kill name. DoEnumeratorShowWinPanel
    /// then restores bg and finishes the win display 3 seconds later.
    /// </summary>
    public void SetWinAccount(string killName,ArenaAccountModel model)
    {
		accountModel = model;
        UpdateInfo();
		if (bg != null) {
				bg.SetActive(false);
		}
        if (killPanel != null)
        {
            killPanel.SetActive(true);
            if (killNameLabel != null)
            {
                killNameLabel.text = killName;
            }
        }
        StartCoroutine(DoEnumeratorShowWinPanel());
    }

    IEnumerator DoEnumeratorShowWinPanel()
    {
		yield return new WaitForSeconds (3.0f);
        if (killPanel != null)
        {
            killPanel.SetActive(false);
        }
		if(bg != null){
				bg.SetActive(true);
		}
        // Calls the one-argument overload, which runs UpdateInfo again on the same model and
        // activates winGameTitle.
        SetWinAccount(accountModel);
    }

	/// <summary>
	/// Reveals the fail buttons and the fail reward panel 0.5 seconds after this call.
	/// </summary>
	public void DoActionOnFailAnimationFinish(){
		StartCoroutine (SetFailButtonTrue());

	}

    IEnumerator SetFailButtonTrue()
    {
		yield return new WaitForSeconds (0.5f);
        if (failBtns != null)
        {
            failBtns.SetActive(true);
        }
        if (failAwardPanel != null)
        {
            failAwardPanel.SetActive(true);
        }
    }

	/// <summary>
	/// Reveals winPanel 1 second after this call.
	/// </summary>
	public void DoActionOnWinAnimationFinish(){
        StartCoroutine(SetWinPanelActionTrue());
	}

	IEnumerator SetWinPanelActionTrue(){
		yield return new WaitForSeconds (1.0f);
		if (winPanel != null) {
			winPanel.SetActive(true);
		}
	}
}
