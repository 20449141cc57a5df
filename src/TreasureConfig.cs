/*
 * Shared constants for the treasure draw: pool types, draw counts, the number of shuffled cards,
 * state keys for TreasureStateManager, layout numbers and UI text templates. ViewCamera and
 * IsTreasure are mutable statics.
 */
using UnityEngine;

public class TreasureConfig 
{
	public static Camera ViewCamera;
	
	public const int GOLD = 0;
	public const int DIAMOND = 1;
	
	public const int DRAW_ONE = 1;
	public const int DRAW_FIVE = 5;
	public const int DRAW_TEN = 10;
	
	/// <summary>
	/// Number of reward cards copied, packed up and shuffled; TreasureCreateState reads this many
	/// entries from the reward view.
	/// </summary>
	public const int  SHULLFR_COUNT = 6;
	
	/// <summary>
	/// Keys under which states are looked up in TreasureStateManager.map. The states move from
	/// CREATE to PACKUP to SHUFFLE to SPEICAL, and SPEICAL moves on to SHOW.
	/// </summary>
	public const int STATE_CREATE = 0;
	public const int STATE_PACKUP = 1;
	public const int STATE_SHUFFLE = 2;
	public const int STATE_SPEICAL = 3;
	public const int STATE_SHOW = 4;
	
	public const int BOARD_HALF_WIDTH = 440;
	
	public const float BOARD_ITEM_SPEED = -0.3f;

	public const string  REFRESH_SUCCESS = "刷新成功";
	/// <summary>
	/// Placeholder {1} comes before {0} in the text, so format arguments map by index, not by
	/// position.
	/// </summary>
	public const string  REFRESH_TIP = "是否花费[fff885]{1}[-]{0}刷新夺宝列表？";
	public const string  REFRESH_TIP_BACK = "返回";
	public const string  REFRESH_TIP_CONFIRM = "确定";
	public const string  DRAW_FREE = "免费";
	public const string TREASURE_SLIP_TIP = "滑动预览极品奖励：";
	public const string TREASURE_PUBLIC = "[B2EFFF]{0}[-]成功猎取";
	
	public static bool IsTreasure = false;
	
	/// <summary>
	/// Sets the depth eff camera。由于礼物气泡弹框，显示结束要将气泡销毁，导致夺宝机器震动，东西漏出来了。
	/// 由于UI2D特性，camera置底是不行的。现在只能每次设携带effcamera到最上层。
	/// </summary>
	public static void  SetDepthEffCamera()
	{
		// ViewCamera must be assigned before this runs or it throws.
		ViewCamera.depth = 10f;
	}  
}
