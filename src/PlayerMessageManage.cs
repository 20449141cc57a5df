/*
 * Fills a player profile window from the data held by a PlayerMessageNET component and drives its
 * popups. InitWindow, called once that data has arrived, writes names, sprites and digit images
 * into the widgets referenced by PlayerAttribute, loads and spins a 3D car model under the scene
 * camera, subscribes the button handlers and closes the wait indicator. The card, weapon and
 * assistant buttons each fill a detail popup from the same data and hide the scene camera while it
 * is open; their close handlers hide the popup and show the camera again.
 */
using System;
using UnityEngine;
public class PlayerMessageManage : MonoBehaviour {

	#region 字段、属性
	public PlayerAttribute p_Attribute;
	public PlayerMessageNET p_Net;
	#endregion

	#region ICON
	/// <summary>
	/// Icons are indexed by weapon id minus one, so id "1" picks the first entry; ids are parsed as
	/// integers and must lie in 1 to 3 to stay inside the array.
	/// </summary>
	string[] ViewIconName = new string[]
	{
		"arms_jiqiang",
		"arms_daodan",
		"arms_jiguang",
	};	
	#endregion 


	#region Unity函数
	// Use this for initialization
	void Start () {
	
	}
	#endregion

	#region 实例方法
	/// <summary>
	/// Expects p_Net to be filled already; PlayerMessageNET calls this half a second after the
	/// profile reply. Each section only activates widgets for data that is present, so absent data
	/// leaves its widgets as they were.
	/// </summary>
	public void InitWindow()
	{		
		//玩家基础信息设置
		p_Attribute.PlayerName.text = p_Net.user.nickName;
		// The avatar sprite name is the prefix tx followed by the avatar value as text.
		p_Attribute.PlayerIcon.spriteName = "tx" + p_Net.user.avatar;
		p_Attribute.PlayerIcon.gameObject.SetActive(true);
		
		// Gender 1 selects one sprite; every other value, including 0, selects the other.
		if(p_Net.user.gender == 1)
		{
			p_Attribute.PlayerSex.spriteName = "course_boy";
		}
		else
		{			
			p_Attribute.PlayerSex.spriteName = "course_gril";
		}
		p_Attribute.PlayerSex.gameObject.SetActive(true);
		
		// VIP level is drawn one sprite per decimal digit: 7 sets only the first sprite to "7", 12
		// sets "1" and "2"; levels with three or more digits activate neither sprite.
		if(p_Net.user.vipLevel.ToString().Length == 1)
		{
			p_Attribute.PlayerVip_1.spriteName = p_Net.user.vipLevel.ToString();
			p_Attribute.PlayerVip_1.gameObject.SetActive(true);	
		}
		else if(p_Net.user.vipLevel.ToString().Length == 2)
		{			
			p_Attribute.PlayerVip_1.spriteName = p_Net.user.vipLevel.ToString()[0].ToString();
			p_Attribute.PlayerVip_2.spriteName = p_Net.user.vipLevel.ToString()[1].ToString();
			p_Attribute.PlayerVip_1.gameObject.SetActive(true);	
			p_Attribute.PlayerVip_2.gameObject.SetActive(true);	
		}	
		
		// Without a car the level sprite stays inactive and only the name label gets the fallback
		// text; LoadCarMode also returns early in that case.
		if(p_Net.userPcar != null)
		{
			p_Attribute.CarLevel.spriteName = p_Net.userPcar.userCarScale;
			p_Attribute.CarLevel.gameObject.SetActive(true);
			p_Attribute.CarName.text = p_Net.userPcar.VehicleName;
		}
		else
		{
			p_Attribute.CarName.text = "未拥有过车辆！";
		}
		//分数
		for(int i = 0; i < p_Net.Score.ToString().Length; i++)
		{			
			// One digit sprite per character of the score: 350 fills slots 0 to 2 with Jiesuan_3,
			// Jiesuan_5 and Jiesuan_0, so Score needs at least as many slots as the score has
			// digits.
			p_Attribute.Score[i].spriteName = "Jiesuan_" + p_Net.Score.ToString()[i].ToString();
			p_Attribute.Score[i].gameObject.SetActive(true);
		}
		
		//技能卡
		if(p_Net.userCards != null)
		{
			// Card i fills slot i, so the Card, CardIcon and CardLevelLabel arrays need as many
			// entries as userCards has cards.
			for(int i = 0; i < p_Net.userCards.Count; i++)
			{
				// Frame colour by level: below 20 red, 20 through 45 inclusive purple, above 45
				// yellow; for example, level 30 gets card_purple.
				if(p_Net.userCards[i].level < 20)
				{
					p_Attribute.Card[i].spriteName = "card_red";
					p_Attribute.CardIcon[i].spriteName = p_Net.userCards[i].PrefabName;
					p_Attribute.CardIcon[i].gameObject.SetActive(true);
					p_Attribute.CardLevelLabel[i].text = p_Net.userCards[i].level.ToString();
				}
				else if(p_Net.userCards[i].level >= 20 && p_Net.userCards[i].level <= 45)
				{
					p_Attribute.Card[i].spriteName = "card_purple";
					p_Attribute.CardIcon[i].spriteName = p_Net.userCards[i].PrefabName;
					p_Attribute.CardIcon[i].gameObject.SetActive(true);
					p_Attribute.CardLevelLabel[i].text = p_Net.userCards[i].level.ToString();
				}
				else if(p_Net.userCards[i].level > 45)
				{
					p_Attribute.Card[i].spriteName = "card_Yellow";
					p_Attribute.CardIcon[i].spriteName = p_Net.userCards[i].PrefabName;
					p_Attribute.CardIcon[i].gameObject.SetActive(true);
					p_Attribute.CardLevelLabel[i].text = p_Net.userCards[i].level.ToString();
				}
				
			}
		}
		
		//助手信息
		if(p_Net.userGirl != null)
		{
			string GirlName = null;
			
			Debug.Log(p_Net.userGirl.ID);
			//助手图标
			if(p_Net.userGirl.ID == "1")
			{
				p_Attribute.Button_AssistantIcon.spriteName = "nfj";
			}
			else
			{
				// ID "10" maps to fj6; other IDs map to fj followed by ID minus one, so "3" gives
				// fj2. A non-numeric ID makes int.Parse throw.
				int i;
				if(p_Net.userGirl.ID == "10")
				{
					i = 6;
				}
				else
				{
					i = int.Parse(p_Net.userGirl.ID) - 1;
				}
				p_Attribute.Button_AssistantIcon.spriteName = "fj" + i;
			}
			
			// newH equals the sprite height, so newW works out to the sprite width: a 120 by 80
			// sprite gives 80 * 120 / 80 = 120. Only the widget width changes.
			int spriteW = p_Attribute.Button_AssistantIcon.GetAtlasSprite().width;
			int spriteH = p_Attribute.Button_AssistantIcon.GetAtlasSprite().height;
			int newH = p_Attribute.Button_AssistantIcon.GetAtlasSprite().height;
			int newW = (newH * spriteW) / spriteH;
			p_Attribute.Button_AssistantIcon.width = newW;						
			
			// The loop does not stop at a match, so the last entry with the same ID wins; with no
			// match GirlName stays null and the label reads just " lv." plus the level.
			for(int i = 0; i < StaticInfo.GirlData.Length; i++)
			{
				if(StaticInfo.GirlData[i].ID == p_Net.userGirl.ID)
				{
					GirlName = StaticInfo.GirlData[i].GirlName;
				}
			}
			
			//助手名称 ＋ LEVEL
			p_Attribute.Button_AssistantName.text = GirlName + " lv." + p_Net.userGirl.level;
			
			p_Attribute.Button_AssistantIcon.gameObject.SetActive(true);
		}
		
		//武器信息
		if(p_Net.userWeapon != null)
		{
			//武器图标
			p_Attribute.Button_WeaponIcon.spriteName = ViewIconName[int.Parse(p_Net.userWeapon.id) - 1];
			// Weapon id 1 gets its icon turned 90 degrees about z, relative to its current
			// rotation, and a fixed width of 92.
			if(int.Parse(p_Net.userWeapon.id) - 1 == 0)
			{
				p_Attribute.Button_WeaponIcon.transform.Rotate(0,0,90);
				p_Attribute.Button_WeaponIcon.width = 92;
			}
			
			//武器名称 Level
			p_Attribute.Button_WeaponName.text = p_Net.userWeapon.scale + "级 " + p_Net.userWeapon.weaponName;
			
			p_Attribute.Button_WeaponIcon.gameObject.SetActive(true);
		}		
		// Order: the car load starts first, buttons are subscribed next, and the wait indicator
		// closes last, after the window content is set.
		LoadCarMode();
		InitButton();
		NetworkMono.CloseWait();
	}
	
	/// <summary>
	/// Handlers are added with +=, so each call adds another subscription and a later call would
	/// make each click run its handler once more.
	/// </summary>
	public void InitButton()
	{
		
		//玩家信息 关闭按钮
		UIEventListener.Get(p_Attribute.WindowClose).onClick += CloseWindow;
		
		//连胜技能
		UIEventListener.Get(p_Attribute.Card1).onClick += OpenCardWindow;
		// All three card buttons share one handler, which tells them apart by GameObject name, so
		// the objects must be named Card1, Card2 and Card3.
		UIEventListener.Get(p_Attribute.Card2).onClick += OpenCardWindow;
		UIEventListener.Get(p_Attribute.Card3).onClick += OpenCardWindow;
		
		UIEventListener.Get(p_Attribute.CardClose_Window).onClick += CloasCardWindow;
		
		//武器
		UIEventListener.Get(p_Attribute.Weapon).onClick += OpenWeapon;
		
		UIEventListener.Get(p_Attribute.WeaponClose_Window).onClick += CloasWeaponWindow;
		
		//助手
		UIEventListener.Get(p_Attribute.Assistant).onClick += OpenGirlWindow;
		
		UIEventListener.Get(p_Attribute.GirlClose_Window).onClick += CloasGirlWindow;
		
	}
	/// <summary>
	/// Turns the scene camera back on, since the popups switch it off, then destroys the window
	/// object.
	/// </summary>
	public void CloseWindow(GameObject btn)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		NetworkMono.CloseWait();
		p_Attribute.SenceCamera.SetActive(true);
		Destroy(p_Attribute.Window);
	}
	
	#region 连胜技能
	/// <summary>
	/// The first steps restore the default layout, with value labels centered at y -25.4 and both
	/// star sprites shown, so each opening starts clean before the chosen card's branch hides or
	/// moves them. With no cards it returns at once and no popup opens.
	/// </summary>
	void OpenCardWindow(GameObject btn)
	{										
		//无技能
		if(p_Net.userCards == null)
		{
			return;	
		}

		p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Center;
		p_Attribute.CardValue2_Window.pivot = UIWidget.Pivot.Center;
		
		p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(0,-25.4f,0);
		p_Attribute.CardValue2_Window.transform.localPosition = new Vector3(0,-25.4f,0);
		
		p_Attribute.CardStar1.SetActive(true);
		p_Attribute.CardStar2.SetActive(true);
		
		//第一个技能
		if(btn.name == "Card1")
		{
			
			// Card1 reads index 0 without a count check, so it relies on userCards holding at
			// least one card.
			p_Attribute.CardIcon_Window.spriteName = p_Net.userCards[0].PrefabName;
			p_Attribute.CardNameLevel_Window.text = p_Net.userCards[0].name + " lv." + p_Net.userCards[0].level;
			// Types acc and control show the base value as is; any other type is a fraction shown
			// as a percentage, so 0.5 becomes 50%.
			if(p_Net.userCards[0].baseType == "acc" || p_Net.userCards[0].baseType == "control")
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[0].desc + p_Net.userCards[0].baseValue;
			}
			else
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[0].desc + p_Net.userCards[0].baseValue * 100f + "%";
			}
			//1级技能
			if(p_Net.userCards[0].level < 20)
			{
				// Below level 20 both extra lines show their unlock text, both star sprites are
				// hidden and both labels are centered at the origin.
				p_Attribute.CardValue1_Window.text = "20级开启";
				p_Attribute.CardValue2_Window.text = "45级开启";
				
				p_Attribute.CardStar1.SetActive(false);
				p_Attribute.CardStar2.SetActive(false);
				
				p_Attribute.CardValue1_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
			}
			else if(p_Net.userCards[0].level >= 20 && p_Net.userCards[0].level < 45)
			{
				//属性描述
				if(p_Net.userCards[0].extraType1 == "SpeedLoss")
				{
					// SpeedLoss extras are fractions shown as percentages; other extra types print
					// their value directly.
					p_Attribute.CardValue1_Window.text = p_Net.userCards[0].extraName1 + (p_Net.userCards[0].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[0].extraName1 + p_Net.userCards[0].extraValue1;
				}
				
				if(p_Net.userCards[0].star != 0)
				{
					// Star fill is star times 0.2, so 5 stars fill the sprite and 3 stars give
					// 0.6. With stars shown, the value label switches to a left pivot at x -132 to
					// sit beside them.
					p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[0].star * 0.2f;
					p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar1.SetActive(false);
				}
				
				// From level 20 to 44 only the first extra line is unlocked; the second keeps its
				// locked text, centered, with no stars.
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardStar2.SetActive(false);
				p_Attribute.CardValue2_Window.text = "45级开启";
				
			}
			else if(p_Net.userCards[0].level >= 45)
			{
				//属性描述
				if(p_Net.userCards[0].extraType1 == "SpeedLoss")
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[0].extraName1 + (p_Net.userCards[0].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[0].extraName1 + p_Net.userCards[0].extraValue1;
				}
				
				// At level 45 and above both extra lines are shown, each with its own star count:
				// star for the first and star2 for the second.
				if(p_Net.userCards[0].extraType2 == "SpeedLoss")
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[0].extraName2 + (p_Net.userCards[0].extraValue2 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[0].extraName2 + p_Net.userCards[0].extraValue2;
				}
				
				//强化
				if(p_Net.userCards[0].star != 0)
				{
					p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[0].star * 0.2f;
					p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar1.SetActive(false);
				}
				if(p_Net.userCards[0].star2 != 0)
				{
					p_Attribute.CardStar2.GetComponent<UISprite>().fillAmount = p_Net.userCards[0].star2 * 0.2f;
					p_Attribute.CardValue2_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue2_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar2.SetActive(false);
				}				
				
			}					
		}
		//第二个技能
		else if(btn.name == "Card2")
		{
			if(p_Net.userCards.Count < 2)
			{
				return;	
			}
			
			p_Attribute.CardIcon_Window.spriteName = p_Net.userCards[1].PrefabName;
			p_Attribute.CardNameLevel_Window.text = p_Net.userCards[1].name + " lv." + p_Net.userCards[1].level;
			if(p_Net.userCards[1].baseType == "acc" || p_Net.userCards[1].baseType == "control")
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[1].desc + p_Net.userCards[1].baseValue;
			}
			else
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[1].desc + p_Net.userCards[1].baseValue * 100f + "%";
			}
			//1级技能
			if(p_Net.userCards[1].level < 20)
			{
				p_Attribute.CardValue1_Window.text = "20级开启";
				p_Attribute.CardValue2_Window.text = "45级开启";
				
				p_Attribute.CardStar1.SetActive(false);
				p_Attribute.CardStar2.SetActive(false);
				
				p_Attribute.CardValue1_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
			}
			else if(p_Net.userCards[1].level >= 20 && p_Net.userCards[1].level < 45)
			{
				//属性描述
				if(p_Net.userCards[1].extraType1 == "SpeedLoss")
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[1].extraName1 + (p_Net.userCards[1].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[1].extraName1 + p_Net.userCards[1].extraValue1;
				}
				
				if(p_Net.userCards[1].star != 0)
				{
					p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[1].star * 0.2f;
					p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar1.SetActive(false);
				}
				
				p_Attribute.CardStar2.SetActive(false);
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardValue2_Window.text = "45级开启";
				
			}
			else if(p_Net.userCards[1].level >= 45)
			{
				//属性描述
				if(p_Net.userCards[1].extraType1 == "SpeedLoss")
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[1].extraName1 + (p_Net.userCards[1].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[1].extraName1 + p_Net.userCards[1].extraValue1;
				}
				
				if(p_Net.userCards[1].extraType2 == "SpeedLoss")
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[1].extraName2 + (p_Net.userCards[1].extraValue2 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[1].extraName2 + p_Net.userCards[1].extraValue2;
				}
				
				//强化
				if(p_Net.userCards[1].star != 0)
				{
					p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[1].star * 0.2f;
					p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar1.SetActive(false);
				}
				if(p_Net.userCards[1].star2 != 0)
				{
					p_Attribute.CardStar2.GetComponent<UISprite>().fillAmount = p_Net.userCards[1].star2 * 0.2f;
					p_Attribute.CardValue2_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue2_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar2.SetActive(false);
				}				
				
			}	
			
		}
		//第三个技能
		else if(btn.name == "Card3")
		{
			
			// Same guard for the third card: fewer than three cards means the popup stays closed,
			// while the default layout set above stays in place.
			if(p_Net.userCards.Count < 3)
			{
				return;	
			}
			
			p_Attribute.CardIcon_Window.spriteName = p_Net.userCards[2].PrefabName;
			p_Attribute.CardNameLevel_Window.text = p_Net.userCards[2].name + " lv." + p_Net.userCards[2].level;
			if(p_Net.userCards[2].baseType == "acc" || p_Net.userCards[2].baseType == "control")
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[2].desc + p_Net.userCards[2].baseValue;
			}
			else
			{
				p_Attribute.Carduse_Window.text = p_Net.userCards[2].desc + p_Net.userCards[2].baseValue * 100f + "%";
			}
			//1级技能
			if(p_Net.userCards[2].level < 20)
			{
				p_Attribute.CardValue1_Window.text = "20级开启";
				p_Attribute.CardValue2_Window.text = "45级开启";
				
				p_Attribute.CardStar1.SetActive(false);
				p_Attribute.CardStar2.SetActive(false);
				
				p_Attribute.CardValue1_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
			}
			else if(p_Net.userCards[2].level >= 20 && p_Net.userCards[2].level < 45)
			{
				//属性描述
				if(p_Net.userCards[2].extraType1 == "SpeedLoss")
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[2].extraName1 + (p_Net.userCards[2].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[2].extraName1 + p_Net.userCards[2].extraValue1;
				}
				
				if(p_Net.userCards[2].star != 0)
				{
					p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[2].star * 0.2f;
					p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
					p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
				}
				else
				{
					p_Attribute.CardStar1.SetActive(false);
				}
				
				p_Attribute.CardStar2.SetActive(false);
				p_Attribute.CardValue2_Window.transform.localPosition = Vector3.zero;
				p_Attribute.CardValue2_Window.text = "45级开启";
				
			}
			else if(p_Net.userCards[2].level >= 45)
			{
				//属性描述
				if(p_Net.userCards[2].extraType1 == "SpeedLoss")
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[2].extraName1 + (p_Net.userCards[2].extraValue1 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue1_Window.text = p_Net.userCards[2].extraName1 + p_Net.userCards[2].extraValue1;
				}
				
				if(p_Net.userCards[2].extraType2 == "SpeedLoss")
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[2].extraName2 + (p_Net.userCards[2].extraValue2 * 100f) + "%";
				}
				else
				{
					p_Attribute.CardValue2_Window.text = p_Net.userCards[2].extraName2 + p_Net.userCards[2].extraValue2;
				}
			}	
			
			//强化
			if(p_Net.userCards[2].star != 0)
			{
				p_Attribute.CardStar1.GetComponent<UISprite>().fillAmount = p_Net.userCards[2].star * 0.2f;
				p_Attribute.CardValue1_Window.pivot = UIWidget.Pivot.Left;
				p_Attribute.CardValue1_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
			}
			else
			{
				p_Attribute.CardStar1.SetActive(false);
			}
			if(p_Net.userCards[2].star2 != 0)
			{
				p_Attribute.CardStar2.GetComponent<UISprite>().fillAmount = p_Net.userCards[2].star2 * 0.2f;
				p_Attribute.CardValue2_Window.pivot = UIWidget.Pivot.Left;
				p_Attribute.CardValue2_Window.transform.localPosition = new Vector3(-132,-25.4f,0);
			}
			else
			{
				p_Attribute.CardStar2.SetActive(false);
			}
		}
		
		// The car model is parented under SenceCamera by LoadCarMode, so deactivating the camera
		// object also hides the car while the popup is open.
		p_Attribute.CardWindown.SetActive(true);
		
		
		p_Attribute.SenceCamera.SetActive(false);
	}
	
	void CloasCardWindow(GameObject btn)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		p_Attribute.CardWindown.SetActive(false);
		p_Attribute.SenceCamera.SetActive(true);	
	}
	#endregion
	
	#region 武器
	void OpenWeapon(GameObject btn)
	{
		// The click sound plays before the weapon check, so it is heard even when there is no
		// weapon to show.
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Without a weapon there is nothing to show.
		if(p_Net.userWeapon == null)
		{
			return;
		}
		// Same id-to-icon lookup and id 1 rotation as InitWindow, with a width of 81 in this
		// popup.
		p_Attribute.WeapIcon_Window.spriteName = ViewIconName[int.Parse(p_Net.userWeapon.id) - 1];
		if(int.Parse(p_Net.userWeapon.id) - 1 == 0)
		{
			p_Attribute.WeapIcon_Window.transform.Rotate(0,0,90);
			p_Attribute.WeapIcon_Window.width = 81;
		}
		p_Attribute.WeaponNameLevel_Window.text = p_Net.userWeapon.scale + "级 " + p_Net.userWeapon.weaponName;
		p_Attribute.WeaponDes_Window.text = p_Net.userWeapon.desc;	
		p_Attribute.WeaponWindow.SetActive(true);
		
		p_Attribute.SenceCamera.SetActive(false);
	}
	
	void CloasWeaponWindow(GameObject btn)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		p_Attribute.WeapIcon_Window.transform.localRotation = new Quaternion(0,0,0,0);
		p_Attribute.WeaponWindow.SetActive(false);
		
		p_Attribute.SenceCamera.SetActive(true);
	}
	#endregion
	
	#region 助手
	/// <summary>
	/// Reads p_Net.userGirl without a null check, so it relies on the player having an assistant.
	/// </summary>
	void OpenGirlWindow(GameObject btn)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		string GirlName = null , GirlDes = null;
		
		//助手图标
		if(p_Net.userGirl.ID == "1")
		{
			p_Attribute.GirlIcon_Window.spriteName = "nfj";
		}
		else
		{
			// Every ID other than "1" maps to fj followed by ID minus one, so "4" gives fj3.
			int i = int.Parse(p_Net.userGirl.ID) - 1;
			p_Attribute.GirlIcon_Window.spriteName = "fj" + i;
		}
		
		int spriteW = p_Attribute.GirlIcon_Window.GetAtlasSprite().width;
		int spriteH = p_Attribute.GirlIcon_Window.GetAtlasSprite().height;
					
		p_Attribute.GirlIcon_Window.width = spriteW;
		p_Attribute.GirlIcon_Window.height = spriteH;
		
		// Same lookup as in InitWindow: the last matching entry supplies name and description, and
		// with no match both stay null.
		for(int i = 0; i < StaticInfo.GirlData.Length; i++)
		{
			if(StaticInfo.GirlData[i].ID == p_Net.userGirl.ID)
			{
				GirlName = StaticInfo.GirlData[i].GirlName;
				GirlDes = StaticInfo.GirlData[i].Description;
			}
		}
		
		//助手等级
		p_Attribute.GirlLevel_Window.text = "lv." + p_Net.userGirl.level;
		//助手名称
		p_Attribute.GirlName_Window.text = GirlName;
		//助手特技
		p_Attribute.GirlDes_Window.text = "特技：" + GirlDes;
		
		//打开窗口
		p_Attribute.GirlWindow.SetActive(true);
		
		p_Attribute.SenceCamera.SetActive(false);
	}
	
	void CloasGirlWindow(GameObject btn)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		p_Attribute.GirlWindow.SetActive(false);
		
		p_Attribute.SenceCamera.SetActive(true);
	}
	
	/// <summary>
	/// Does nothing when the player has no car. Otherwise it activates the scene camera, loads the
	/// car prefab through UIPrefabManager and does all setup in the completion callback.
	/// </summary>
	void LoadCarMode()
	{
		if(p_Net.userPcar == null)
		{
			return;
		}

		//车体
		string CarPrefabName = p_Net.userPcar.FileName;
		p_Attribute.SenceCamera.SetActive(true);
		Debug.LogError(CarPrefabName);
		UIPrefabManager.share.LoadCarsAtOnce(new string[] { CarPrefabName }, (sender, e) =>
		{
			Car = UIPrefabManager.share.Create(CarPrefabName);

			// The prefab's x tilt is read before reparenting and reused, while the yaw is fixed at
			// -145 degrees.
			float temp = Car.transform.eulerAngles.x;
			
			Car.transform.parent = p_Attribute.SenceCamera.transform;
			Car.transform.localPosition = new Vector3(-0.6f,-1.55f,5.44f);
			Car.transform.localEulerAngles = new Vector3(temp,-145f,0f);
			Car.transform.localScale = Vector3.one;

			Car.GetComponent<CarSkin>().ChangeSkin(p_Net.userPcar.CarSkinID);

			//移除武器、涡轮风扇
			CarGarageEquipWeapon _equipWeapon = Car.GetComponent<CarGarageEquipWeapon>();
			// The garage equipment components are destroyed on this display instance; each is
			// checked for null first.
			if (_equipWeapon != null)
			{
				GameObject.Destroy(_equipWeapon);
			}
			CarGarageEquipNitrogen _equipNitrogen = Car.GetComponent<CarGarageEquipNitrogen>();
			if (_equipNitrogen != null)
			{
				GameObject.Destroy(_equipNitrogen);
			}
			Carobj = Car;

			// The rotation starts only here, after Carobj is assigned, so GameObjRotate never runs
			// without a car.
			InvokeRepeating("GameObjRotate",0.02f,0.02f);
		});
	
	}
	
	/// <summary>
	/// Car instance spun by GameObjRotate; assigned only in the load callback.
	/// </summary>
	GameObject Carobj;
	
	void GameObjRotate()
	{
		// Adds five times the last frame's duration in degrees to the yaw on each call; with a
		// 0.02 s frame that is 0.1 degree per call, and x and z stay unchanged.
		Carobj.transform.localEulerAngles = new Vector3(Carobj.transform.localEulerAngles.x,Carobj.transform.localEulerAngles.y + (Time.deltaTime * 5),Carobj.transform.localEulerAngles.z);
	}
	
	GameObject Car;
	#endregion


	#endregion

	
}
