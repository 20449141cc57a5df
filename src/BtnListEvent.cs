/*
 * Drives one entry in a girl selection list. Clicking it makes it the only selected entry and
 * publishes it as ScriptControl.Instance.ble. It then shows the matching model from meinvArray and
 * refreshes the description, price, level, upgrade cost and purchase buttons. All entries share
 * state through ScriptControl.Instance (btnListArray, meinvArray, curIndex, ble) and the static
 * ScriptControl.isOnce flag, so one click repaints every entry, not just this one. ble must be set
 * before the price label is updated, because ChangeMeinvShuoming reads ble.isgold.
 */
using System;
using UnityEngine;

/// <summary>
/// 美女列表示例
/// </summary>
public class BtnListEvent : MonoBehaviour
{
	/// <summary>
	/// Position of this entry's model in ScriptControl.Instance.meinvArray; it is also copied to
	/// curIndex on click.
	/// </summary>
	public int index;
	public string ID;
	public string girlID;
	public bool isSelect;
	public bool isBuy;
	/// <summary>
	/// Chooses between the unlocked view (full colour, real upgrade info) and the locked view when
	/// this entry is clicked.
	/// </summary>
	public bool isForeverBuy;
	public bool isEquip;
	public bool isHave;//判断是否包含的标志
	public UILabel nameLabel;
	public UISprite touxiangSprite;
	public UISprite bgSpr;
	public int state;
	/// <summary>
	/// Set only on the entry last clicked; once ScriptControl.isOnce is false it makes repeat
	/// clicks on that entry return early.
	/// </summary>
	private bool isMe;
	public ChangeMeinvShuoming cms;
	public UILabel level;//当前美女等级
	public int curLevel;//当前强化后美女等级
	/// <summary>
	/// Compared with the player's gold to colour the upgrade cost red when the player holds less.
	/// </summary>
	public int curUpdataGold;//改变级别后的升级金币数
	public UILabel description;
	public bool isgold;
	/// <summary>
	/// Sent to the panel as the long-term price; a price of 0 is displayed as free.
	/// </summary>
	public int price;
	public UILabel name;
	public int highLevel;
	public float bloodAdd;		// 氮气瓶加成
	public float n2Add;			// 氮气加成
	public float invincibleTime;	// 无敌加成
	public float ghostTime;		// 幻影时间
	public float roadBarTime;	// 护身滚木时间
	
	public float nextbloodAdd;		// 下级氮气瓶加成
	public float nextn2Add;			// 下级氮气加成
	public float nextinvincibleTime;	// 下级无敌加成
	public float nextghostTime;		// 下级幻影时间
	public float nextroadBarTime;	// 下级护身滚木时间
    public UISprite hotIcon;
    public UISprite useIcon;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// 移出所有美女
	/// </summary>
	public void removeMeinv()
	{
		// Resets every model to the local origin, so only the model placed afterwards sits at the
		// display spot.
		for(int i=0;i<ScriptControl.Instance.meinvArray.Length;i++)
		{
			ScriptControl.Instance.meinvArray[i].transform.localPosition = new Vector3(0f,0f,0f);
		}
	}

	/// <summary>
	/// 美女列表点击按钮
	/// </summary>
	public void clickBtnList()
	{
		// isOnce lets the very first click through even on the already-marked entry, so the panel
		// gets filled once.
		if(!ScriptControl.isOnce)		//如果isOnce为假，并且点击的是默认选中的美女就返回
		{
			if(isMe)return;				//如果点击的是默认选中的美女返回
		}
		StaticInfo.UIMusicSource.PlayEffect(49);


		removeMeinv();
        // Clearing the flags on all entries before setting this one's leaves exactly one entry
        // selected when the repaint loop below runs.
        for (int i = 0; i < ScriptControl.Instance.btnListArray.Length; i++)
        {
            if (ScriptControl.Instance.btnListArray[i] != null)
            {
                ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().isSelect = false;
                ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().isMe = false;
            }
        }
		isSelect=true;
		isMe = true;
		// Must be set before changeAllDayPrice, which reads ble.isgold to pick the currency
		// sprite.
		ScriptControl.Instance.ble=this;
		cms.changeStr(description.text);
		cms.changeAllDayPrice(price.ToString());
		// Moves the chosen model from the origin to its display spot (14, 722, 0).
		ScriptControl.Instance.meinvArray[index].transform.localPosition = new Vector3(14f,722f,0f);
		ScriptControl.Instance.curIndex = index;
        // These calls run after ble and curIndex already point at this entry.
        ScriptControl.Instance.setCurMeiNvNameAndHighLevel(name.text,highLevel);
		ScriptControl.Instance.setFiveAttribute();
		ScriptControl.Instance.setIncrement();

		if(isForeverBuy)				//判断点中的美女是否购买  传值到ScriptControl.Instance.ble
		{
			ScriptControl.Instance.lockIcon.gameObject.SetActive(false);
			ScriptControl.Instance.meinvArray[index].GetComponentInChildren<UISprite>().color =  new Color(1f,1f,1f,1f);
			ScriptControl.Instance.xian.gameObject.SetActive(false);
			ScriptControl.Instance.setUpdataGoldInfo(level.text,curUpdataGold);
		}else
		{
			ScriptControl.Instance.lockIcon.gameObject.SetActive(true);
			// Locked entries are tinted dark grey (0.2), show the lock icon, and pass fixed
			// upgrade values instead of this entry's level and cost.
			ScriptControl.Instance.meinvArray[index].GetComponentInChildren<UISprite>().color = new Color(0.2f,0.2f,0.2f,1f);
			ScriptControl.Instance.xian.gameObject.SetActive(true);
			ScriptControl.Instance.setUpdataGoldInfo("1",123);
		}
		
		// Repaints every entry. The selected one gets the highlighted sprite, a restarted scale
		// tween and a 26-unit shift left. All others get the plain sprite, a stopped tween, x
		// reset to 0 and a refreshed level label.
		for(int i=0;i<ScriptControl.Instance.btnListArray.Length;i++)
		{
			if(ScriptControl.Instance.btnListArray[i] != null)
			{
				if(ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().isSelect)
				{
                    // The clip name uses the array index; for example, the entry at i = 2 plays
                    // Copilot_Click_2.
                    StaticInfo.UIMusicSource.PlayCopilot("Copilot_Click_" + i.ToString());
					ScriptControl.Instance.btnListArray[i].GetComponent<UIButton>().normalSprite = "buttom_fjxuanzhong";
					ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().bgSpr.spriteName = "buttom_fjxuanzhong";
					ScriptControl.Instance.btnListArray[i].GetComponent<TweenScale>().enabled=true;
					ScriptControl.Instance.btnListArray[i].GetComponent<TweenScale>().ResetToBeginning();
					ScriptControl.Instance.btnListArray[i].GetComponent<TweenScale>().PlayForward();
					if(ScriptControl.Instance.ble.isForeverBuy)	//判断美女列表中的美女是否购入
					{
						// curLevel here is this entry's own field, which belongs to the selected
						// entry. A level of 0 is shown as 1, so with highLevel 10 the label reads
						// 1/10.
						if(curLevel==0)				//如果没有购入此美女的级别为0
						{
							curLevel = 1;
						}
						ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().level.text = curLevel + "/" + ScriptControl.Instance.ble.highLevel.ToString();
					}
					ScriptControl.Instance.btnListArray[i].transform.localPosition = new Vector3(ScriptControl.Instance.btnListArray[i].transform.localPosition.x-26f,ScriptControl.Instance.btnListArray[i].transform.localPosition.y,ScriptControl.Instance.btnListArray[i].transform.localPosition.z);
				}else
				{
					for(int j=0;j<StaticInfo.newGirlData.Count;j++)
					{
						
						// The level comes from the newGirlData record whose GIRLID equals the
						// entry's ID; with no match the label keeps its old text.
						if(StaticInfo.newGirlData[j].GIRLID.Equals(ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().ID))
						{
							ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().level.text = StaticInfo.newGirlData[j].level.ToString();
						}
					}
					ScriptControl.Instance.btnListArray[i].GetComponent<UIButton>().normalSprite = "buttom_fjweixuanzhong";
					ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().bgSpr.spriteName = "buttom_fjweixuanzhong";
					ScriptControl.Instance.btnListArray[i].GetComponent<TweenScale>().enabled=false;
					ScriptControl.Instance.btnListArray[i].GetComponent<TweenScale>().ResetToBeginning();
					ScriptControl.Instance.btnListArray[i].transform.localPosition = new Vector3(0f,ScriptControl.Instance.btnListArray[i].transform.localPosition.y,ScriptControl.Instance.btnListArray[i].transform.localPosition.z);
				}
			}			
		}

		// Entries without isHave hide the three-day buy button, the equip button, the long-term
		// buy button and both price sprites.
		if (isHave) {					 //判断此美女是否包含
			ScriptControl.Instance.changeBtnState();
			ScriptControl.Instance.foreverBuy();
			ScriptControl.Instance.equipMeinv();
		} else {						//如果不包含
			ScriptControl.Instance.threeDayBuyBtn.gameObject.SetActive(false);
			ScriptControl.Instance.equipBtn.gameObject.SetActive(false);
			ScriptControl.Instance.foreverBtn.gameObject.SetActive(false);
			ScriptControl.Instance.jiage10Spr.gameObject.SetActive(false);
			ScriptControl.Instance.jiage50Spr.gameObject.SetActive(false);
		}

		// Passed after the 0-to-1 adjustment above.
		ScriptControl.Instance.setGirlStrengthNextVlaue(curLevel);

		// For example, 500 gold against an upgrade cost of 800 turns the cost red; otherwise the
		// cost uses the brown shade.
		if (StaticInfo.Setting.pn.gold < ScriptControl.Instance.ble.curUpdataGold) {
			ScriptControl.Instance.curMeiNvUpdateGold.color = Color.red;
		} else {
			ScriptControl.Instance.curMeiNvUpdateGold.color = new Color(0.498f,0.2117f,0.016f);
		}
		// From now on, a repeat click on the selected entry returns early.
		ScriptControl.isOnce = false;
		// Runs after equipMeinv, so an equipped entry ends this method with the equip button
		// hidden.
		if (isEquip) {
			ScriptControl.Instance.equipBtn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 停止播放所有美女声音
	/// </summary>
	public void stopMeinvMusic()
	{
		// Stops every AudioSource in ScriptControl.Instance.asMeiNv.
		for(int i=0;i<ScriptControl.Instance.asMeiNv.Length;i++)
		{
			ScriptControl.Instance.asMeiNv[i].Stop();
		}
	}

	public void playMusic()
	{
	}

    /// <summary>
    /// 设置提示美女状态图标
    /// </summary>
    /// <param name="kind">0不显示 1高级美女 2新美女</param>
    public void setHotIcon(int kind)
    {
        // Kinds other than 0, 1 and 2 leave the icon as it was.
        switch (kind)
        {
            case 0:
                hotIcon.gameObject.SetActive(false);
                hotIcon.spriteName = " gonggao_new";
                break;
            case 1:
                hotIcon.gameObject.SetActive(true);
                hotIcon.spriteName = "gonggao_hot";
                break;
            case 2:
                hotIcon.gameObject.SetActive(true);
                hotIcon.spriteName = "gonggao_new";
                break;
        }
    }
}
