/*
 * Bottom navigation bar whose buttons jump to the garage, weapon and girl scenes or go back. Init
 * wires the jump buttons to ClickCallback, plus Back for Level and Arena or Continue for other
 * types. ClickCallback routes by the clicked object's name and, for jumps, records the current
 * scene type in StaticInfo.GotoSceneLog first. The public setters replace a button's callback with
 * one the caller supplies.
 */
using UnityEngine;

public class UIBottomBar : MonoBehaviour {

	public GameObject BtnBack;					//返回按钮
	public GameObject BtnContinue;				//继续游戏按钮
	public GameObject BtnJumpToCar;				//前往车库按钮
	public GameObject BtnJumpToWeapon;			//前往武库按钮
    public GameObject BtnJumpToGirl;			//前往女孩按钮
    public GameObject BtnStartGame;			    //开始游戏按钮

    /// <summary>
    /// Scene type given to Init; ClickCallback uses it for the back target and the log entry.
    /// </summary>
    private UISkipScript.Type _type;

	public void Init(UISkipScript.Type type)
	{
		gameObject.name = "LevelUIBottomBar";
		BtnCallBack.SetCallBack(BtnJumpToWeapon, ClickCallback);
		BtnCallBack.SetCallBack(BtnJumpToCar, ClickCallback);
        BtnCallBack.SetCallBack(BtnJumpToGirl, ClickCallback);
		_type = type;
        // Only one of Back or Continue is wired to ClickCallback, chosen by type.
        if (_type == UISkipScript.Type.Level || _type == UISkipScript.Type.Arena)
		{
			BtnCallBack.SetCallBack(BtnBack, ClickCallback);
        }
        else
        {
            BtnCallBack.SetCallBack(BtnContinue, ClickCallback);
        }
    }

    /// <summary>
    /// 继续回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetContinueBtnCallback(UIEventListener.VoidDelegate callBack)
    {
        BtnCallBack.SetCallBack(BtnContinue, callBack);
    }

    /// <summary>
    /// 开始游戏回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetSarteGame(UIEventListener.VoidDelegate callBack)
    {
        BtnCallBack.SetCallBack(BtnStartGame, callBack);
    }
    /// <summary>
	/// 返回回调
	/// </summary>
	/// <param name="callBack"></param>
	public void SetBackCallback(UIEventListener.VoidDelegate callBack)
	{
		BtnCallBack.SetCallBack(BtnBack, callBack);
	}
	
	void ClickCallback(GameObject obj)
	{
		// Routing uses GameObject names, so renaming a button in the prefab disconnects it; names
		// not listed here are ignored.
		switch (obj.name)
		{
			case "BtnBack": 
				StaticInfo.UIMusicSource.PlayEffect(UIMusicSource.Effects.SOUND_BTN);
                // From Arena, Back goes to NetMode; from any other type it goes to Cover.
                UISkipScript.ChangeScene(_type == UISkipScript.Type.Arena ? UISkipScript.Type.NetMode : UISkipScript.Type.Cover);
				break;
			case "BtnCar": 
				StaticInfo.UIMusicSource.PlayEffect(UIMusicSource.Effects.SOUND_SWITCH);
				// Adds the scene being left to GotoSceneLog before switching.
				StaticInfo.GotoSceneLog.Add(_type);
				UISkipScript.ChangeScene(UISkipScript.Type.Garage);
				break;
			case "BtnWeapon": 
				StaticInfo.UIMusicSource.PlayEffect(UIMusicSource.Effects.SOUND_SWITCH);
				StaticInfo.GotoSceneLog.Add(_type);
				UISkipScript.ChangeScene(UISkipScript.Type.Weapon);
				break;
            // Unlike the other jumps, the girl button plays no sound.
            case "BtnGirl":
                StaticInfo.GotoSceneLog.Add(_type);
                UISkipScript.ChangeScene(UISkipScript.Type.Gril);
                break;

		}
	
	}

	public void SetContinuAndStart(bool isTrue)
	{
		// Continue and Start are shown one at a time: true shows Continue and hides Start.
		BtnContinue.SetActive(isTrue);
		BtnStartGame.SetActive(!isTrue);
	}
	
}
