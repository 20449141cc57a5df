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
	    // This writes the same object as the LuckyDraw check, so the online-gift state overrides
	    // it when present.
	    if (StaticInfo.OnlineGift != null)
	    {
	        RechargeObj.SetActive(StaticInfo.OnlineGift.isTrigger);
	    }
     
	}
	

}
