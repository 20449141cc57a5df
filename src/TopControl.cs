/*
 * Drives the leaderboard window's four tabs (diamond, gold, points, performance) and the player's
 * own score line. Each tab handler ignores a click on the tab that is already active. Otherwise it
 * stores the tab and calls setButton, which resets every button's art, highlights the chosen one
 * and loads that tab's panel under listRoot. PropertyControl reaches this class through Instance
 * to fill in the player's score and rank once its data arrives.
 */
using System;
using UnityEngine;

public class TopControl : MonoBehaviour {
	private static TopControl mInstance = null;
	public UISprite[] buttonBg;
	public UISprite[] buttonText;
	public UILabel myScore;
	public UILabel myRank;
	public GameObject listRoot;
	public GameObject FlaunObj;
	private TOPTYPE topType;
	public UILabel myLabel;
	
	/// <summary>
	/// Finds the scene's TopControl on first access and caches it; returns null when none exists.
	/// </summary>
	public static TopControl Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = FindObjectOfType(typeof(TopControl)) as TopControl;
            return mInstance;
        }
    }

	// Use this for initialization
	void Start () {
		topType = TOPTYPE.INTERGRAL;
		setButton();
	}
	
	private void DiamondKeyEvents()
	{
	    if(topType == TOPTYPE.DIAMOND)
			return;
		topType = TOPTYPE.DIAMOND;
		setButton();
	}
	
	
	private void GoldKeyEvents()
	{
		if(topType == TOPTYPE.GOLD)
			return;
		topType = TOPTYPE.GOLD;
		setButton();
	}
	
	private void IntegralKeyEvents()
	{
		if(topType == TOPTYPE.INTERGRAL)
			return;
		topType = TOPTYPE.INTERGRAL;
		setButton();
	}
	
	private void PropertyKeyEvents()
	{
		if(topType == TOPTYPE.PROPERTY)
			return;
		topType = TOPTYPE.PROPERTY;
		setButton();
	}
	
	/// <summary>
	/// Starts the wait indicator. Only the NONE case closes it here; for the performance tab,
	/// PropertyControl closes it in its reply handler.
	/// </summary>
	private void setButton()
	{
		NetworkMono.StartWait();
		foreach(UISprite sprite in buttonBg)
		{
			sprite.spriteName = "lanBtn";
		}
		
		// Text sprite names end in 1 or 2. Every 1 (or, failing that, every 2) is stripped and 1
		// appended, so "gold2" becomes "gold1". The chosen tab is then set back to its "2" name
		// below.
		foreach(UISprite  spriteText in buttonText)
		{
			string name = "defult";
			name = spriteText.spriteName;
		    
			if(name.Contains("1"))
			{
				name = name.Replace("1",string.Empty);
			}
			else if(name.Contains("2"))
			{
				name = name.Replace("2",string.Empty);
			}
			spriteText.spriteName = name + "1";
		}
		
		UITool.clearListRootChild(listRoot);
		switch(topType)
		{
            // Buttons are indexed 0 diamond, 1 gold, 2 points, 3 performance, so both arrays need
            // at least four entries.
            case TOPTYPE.NONE:
			NetworkMono.CloseWait();
			break;
			
		    case TOPTYPE.DIAMOND:
			myLabel.text = "我的钻石";
		    buttonBg[0].spriteName = "selectBtn";
			buttonText[0].spriteName = "diamond2";
		    UITool.createPanel(listRoot,"UI/Top/DiamondPanel","DiamondPanel");
			break;
			
			case TOPTYPE.GOLD:
			myLabel.text = "我的金币";
		    buttonBg[1].spriteName = "selectBtn";
		    buttonText[1].spriteName = "gold2";
		    UITool.createPanel(listRoot,"UI/Top/GoldPanel","GoldPanel");
			break;
			
			case TOPTYPE.INTERGRAL:
			myLabel.text = "我的积分";
		    buttonBg[2].spriteName = "selectBtn";
		    buttonText[2].spriteName = "sai2";
		    UITool.createPanel(listRoot,"UI/Top/IntergralPanel","IntergralPanel");
			break;
			
			case TOPTYPE.PROPERTY:
			myLabel.text = "我的性能";
		    buttonBg[3].spriteName = "selectBtn";
		    buttonText[3].spriteName = "zong2";
		    UITool.createPanel(listRoot,"UI/Top/PropertyPanel","PropertyPanel");
			break;
		}
	}
	
	public void RefreshKeyEvents()
	{
		DebugWrapper.Log("刷新");
	}
	
	public void FlaunKeyEvents()
	{
		DebugWrapper.Log("炫耀");
	}
	
	public void TipKeyEvents()
	{
		DebugWrapper.Log("提示");
	}
	
	
	/// <summary>
	/// Without the main window controller, the leaderboard clone is destroyed directly. Otherwise
	/// the controller closes it by the "toplist" key.
	/// </summary>
	public void ReturnBtn()
	{
		if(GameObject.Find("MainwindownControl") == null)
		{
			Destroy(GameObject.Find("TopListPanel(Clone)"));
		}
		else
		{
		    GameObject.Find("MainwindownControl").GetComponent<MainwindownBehaviour>().closeWindown("toplist");
		}
	}
	
	/// <summary>
	/// myDataList must hold an entry or indexing throws. The stored rank is shown plus one, so rank
	/// 0 reads 1. The flaunt object shows only for stored ranks 1 to 100, which are displayed as 2
	/// to 101.
	/// </summary>
	public void updataMyData()
	{
		TopData myTopData =  TopUIDataList.Instance.myDataList[0];
		    myScore.text = myTopData.score.ToString();
		    myRank.text = (myTopData.rank + 1).ToString();
		    if(myTopData.rank < 101 && myTopData.rank > 0)
		    {
			     FlaunObj.SetActive(true);
		    }
		    else
		    {
			    FlaunObj.SetActive(false);
		    }
	}
	
	/// <summary>
	/// Same as updataMyData, except the score comes from StaticInfo.PerformanceScore, matching the
	/// value PropertyControl shows on the player's own row.
	/// </summary>
	public void updataMyDataProperty()
	{
		TopData car = TopUIDataList.Instance.myDataList[0];
		Debug.Log("-------------------------------------"+PerformanceMath.PerformanceScore());
		myScore.text = StaticInfo.PerformanceScore +"";
		myRank.text = (car.rank + 1).ToString();
		  if(car.rank < 101 && car.rank > 0)
		    {
			     FlaunObj.SetActive(true);
		    }
		    else
		    {
			    FlaunObj.SetActive(false);
		    }
	}
	
	/// <summary>
	/// A stored score of -1 is shown as 0.
	/// </summary>
	public void updataMyDataIntergral()
	{
		TopData myTopData =  TopUIDataList.Instance.myDataList[0];
		if(myTopData.score == -1d)
		    {
			    myScore.text = "0";    
		    }
		    else
		    {
			    myScore.text = myTopData.score.ToString();
		    }
		    myRank.text = (myTopData.rank + 1).ToString();
		    if(myTopData.rank < 101 && myTopData.rank > 0)
		    {
			     FlaunObj.SetActive(true);
		    }
		    else
		    {
			    FlaunObj.SetActive(false);
		    }
	}
}
