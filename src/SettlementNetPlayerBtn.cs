using UnityEngine;

public class SettlementNetPlayerBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// 商店按钮
    /// </summary>
    public void settlementNetPlayer_ParadeBtn()
    {
    }
    /// <summary>
    /// 继续游戏按钮
    /// </summary>
    public void settlementNetPlayer_GoonBtn()
    {
        // Continue returns to the Cover screen.
        UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
    }
    /// <summary>
    /// 添加好友按钮
    /// </summary>
    public void settlementNetPlayer_AddFriendBtn()
    {
    }
}
