/*
 * Drives the treasure view's buttons. It highlights the selected currency tab and fills the single
 * and multi draw buttons with a cost icon and amount. It colors those amounts by whether the
 * player can afford them. While a free-draw window is open and unused, it swaps in the free
 * button.
 */
using UnityEngine;
using System;

public class UITreasureBtnManage : MonoBehaviour 
{
	public UICommonBtn SwitchGold;
	public UICommonBtn SwitchDiamond;
	public UICommonBtn Refresh;
	public UICommonBtn DrawOne;
	public UICommonBtn DrawFive;
	public UICommonBtn DrawTen;

	[HideInInspector]
	public bool IsCanClick = true;

	public void SetSwitchGold()
	{
		SwitchGold.SprBg.spriteName = "xzfy";
		SwitchGold.BtnBG.normalSprite = "xzfy";
        SwitchGold.SprText.spriteName = "dobk_jinbi2";
		
		SwitchDiamond.SprBg.spriteName = "wxzfy";
		SwitchDiamond.BtnBG.normalSprite = "wxzfy";
        SwitchDiamond.SprText.spriteName = "dobk_caijuan1";
	}

	public void SetSwitchDiamond()
	{
		SwitchGold.SprBg.spriteName = "wxzfy";
		SwitchGold.BtnBG.normalSprite = "wxzfy";
        SwitchGold.SprText.spriteName = "dobk_jinbi1";
		
		SwitchDiamond.SprBg.spriteName = "xzfy";
		SwitchDiamond.BtnBG.normalSprite = "xzfy";
        SwitchDiamond.SprText.spriteName = "dobk_caijuan2";
	}

	/// <summary>
	/// only and more are gift strings read by GiftHandler. The passed icon shows the multi-draw
	/// cost's icon.
	/// </summary>
	public void SetDrawInfo(string only, string more, int playerValue, UISprite icon)
	{
		GiftHandler handler = new GiftHandler();
		
		handler.Init(only);

		DrawOne.SprText.spriteName = handler.GetGift().PropIConName;
		DrawOne.LabText.text = handler.Count;

		handler.Init(more);
		DrawFive.SprText.spriteName = handler.GetGift().PropIConName;
		DrawFive.LabText.text = handler.Count;
		icon.spriteName = handler.GetGift().PropIConName;
		// This must come after the LabText assignments, because SetTextColour parses them as ints.
		SetTextColour(playerValue);
	}

	//免费开启的
	public void SetFreeDrawBtn()
	{
		// Free only strictly between the start and end dates and while isDrawMaterail is 0.
		if (DateTime.Compare(StaticInfo.ServerTime, StaticInfo.MyActiveityConfig.feeSnatch.startDate) > 0 
			&& DateTime.Compare(StaticInfo.ServerTime, StaticInfo.MyActiveityConfig.feeSnatch.endDate) < 0
			&& StaticInfo.Setting.pn.isDrawMaterail == 0 )
		{
			SetBtnActive(true);
			DrawTen.LabText.text = "免费";
		}
		else
		{
			SetBtnActive(false);
		}
	}

	public void SetBtnActive(bool isfree)
	{
		DrawTen.SetActive(isfree);
		DrawOne.SetActive(!isfree);
		DrawFive.SetActive(!isfree);
	}

	public void SetTextColour(int count)
	{
		// Red means unaffordable and brown means affordable. For example, costs of 10 and 50 with
		// a count of 30 make the single draw brown and the multi draw red.
		if (count < int.Parse(DrawOne.LabText.text))
		{
			DrawOne.LabText.color = new Color(1.0f, 32 / 255.0f, 32 / 255.0f);
			DrawFive.LabText.color = DrawOne.LabText.color;
		}
		else if (count >= int.Parse(DrawOne.LabText.text) && count < int.Parse(DrawFive.LabText.text))
		{
			DrawOne.LabText.color = new Color(0.49019608f, 0.20784314f, 0.015686275f);
			DrawFive.LabText.color = new Color(1.0f, 32 / 255.0f, 32 / 255.0f);
		}
		else 
		{
			DrawOne.LabText.color = new Color(0.49019608f, 0.20784314f, 0.015686275f);
			DrawFive.LabText.color = DrawOne.LabText.color;
		}
	}
}
