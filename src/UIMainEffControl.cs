using UnityEngine;

public class UIMainEffControl : MonoBehaviour
{
    public GameObject CameraObj;
	public GameObject FirstRechargeObj;
    public GameObject RechargeObj;
	public GameObject OnlineGiftObj;

	[HideInInspector]
	public ActivitySend Data;
	// Use this for initialization
	void Start () {
		// Each icon is toggled only when its data exists; otherwise it keeps its prefab state.
		if(StaticInfo.FirstRecharge != null)
		{
			FirstRechargeObj.SetActive(StaticInfo.FirstRecharge.isTrigger);
		}
		if(StaticInfo.LuckyDraw != null)
		{
			RechargeObj.SetActive(StaticInfo.LuckyDraw.value>0);
                        
		}
	    // This toggles the online gift icon from the online-gift state
	    // when present.
	    if (StaticInfo.OnlineGift != null)
	    {
	        OnlineGiftObj.SetActive(StaticInfo.OnlineGift.isTrigger);
	    }
     
	}
	

}
