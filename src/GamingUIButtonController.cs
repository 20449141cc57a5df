using UnityEngine;

/// <summary>
/// 游戏中的UI按键的控制
/// </summary>
public class GamingUIButtonController : MonoBehaviour {

	public GameObject Root;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// 点击 按钮 暂停游戏
	/// </summary>
	public void GamingPause()
    {
		//按下暂停键 游戏暂停  暂停界面弹出
		StaticInfo.brain.uiLogic.PauseGame(false);
	}
	/// <summary>
	/// 点击 返回 按钮 暂停时候 继续游戏
	/// </summary>
	public void GamingPauseCountinue()
    {
		//按下暂停键下的继续游戏键
		StaticInfo.brain.uiLogic.PauseGame(false);
	}
	/// <summary>
	/// 点击 返回 按钮 暂停时候 返回到主页
	/// </summary>
	public void GamingPauseReturn()
    {
		// All return buttons leave for the cover scene the same way.
		UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
    }
    /// <summary>
    /// 点击 进行下一场比赛  继续游戏
    /// </summary>
	public void GamingWinShow()
    { 
    }
	/// <summary>
	/// 点击返回按钮 返回到主页
	/// </summary>
	public void GamingWinReturn()
    {
		UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
    }
	/// <summary>
	/// 失败的返回键
	/// </summary>
	public void GamingLoseReturn()
    {
		UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
    }
	/// <summary>
	/// 网络比赛结束
	/// </summary>
	public void GamingNetWorkResult()
	{
		UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
	}
}
