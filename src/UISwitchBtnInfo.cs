/*
 * Settings for a tab-button row: the parent and depths come from the background controller. One
 * SetInfoFor method must run before the container is built, because the container sizes its arrays
 * from BtnCount.
 */
using System;
using UnityEngine;

public class UISwitchBtnInfo
{
	public GameObject Parent;
	
	public int DepthSelete;    // 选中层
	public int DepthUnSelete;  // 未选中层
	public int BtnCount;       // 菜单总个数
	public string Patch;	   // 菜单预设地址
	public string BgSeleteName;   // 菜单背景选中
	public string BgUnSeleteName; // 菜单背景未选中
	public string[] TextNames;    // 菜单文字图片名
	public string LayerName;      // 菜单层名
	public UISwitchBtnInfo(CommonBgController controller)
	{
		Parent = controller.GetUICommonBg().SwitchContainer;
		int d = controller.GetUICommonBg().Depth;
		// One above and one below the background's depth; a background depth of 10 gives 11 and 9.
		DepthSelete = d + 1;
		DepthUnSelete = d - 1;
	}
	
	/// <summary>
	/// 设置玩家信息界面菜单按钮信息
	/// </summary>
	public void SetInfoForPlayerInfo()
	{
		Patch = "SwitchInfoBtn";
        BgSeleteName = "xzfy";
        BgUnSeleteName = "wxzfy";
        TextNames = new String[]{ "mission_day", "mission_achievement" };
	
		// BtnCount follows the name list, so there is one button per text name.
		BtnCount = TextNames.Length;
		LayerName = "checkwindown";
	}
	
	/// <summary>
	/// 设置活动菜单按钮信息
	/// </summary>
	/// <param name='textArray'>
	/// 菜单说明
	/// </param>
	public void SetInfoForActive(String[] textArray)
	{
		Patch = "UI/Common/BackGround/SwitchActiveBtn";
		BgSeleteName = "bg_orange";
		BgUnSeleteName = "bg_blue";
        TextNames = textArray;
        BtnCount = TextNames.Length;
		LayerName = "popular";
	}
}
