/*
 * Shows the upgrade dialog for the car held by the scene's CarGarageEnhance. Start registers with
 * the shared socket network, builds a click-to-close cover, sets the before and after sprites, and
 * sends a cost request for the car. The reply arrives through Process, which fills and colors the
 * diamond and material labels and tints the button label. Those label colors then act as shared
 * state: the confirm handler reads them to choose between a shortage notice and forwarding to
 * CarGarageEnhance. Registration in Start is paired with unregistration in OnDestroy.
 */
using UnityEngine;

public class CarGarageUpgradeFrame : MonoBehaviour,INetworkProcessor 
{
	/// <summary>
	/// Command code used both to send the cost request and to recognise its reply in Process.
	/// </summary>
	private const short UPGRADECAR_REQUEST = 607;

	private CarGarageEnhance enhanceScript;

	public UISprite UpgradeBeforeCar;
	public UISprite UpgradeAfterCar;
	public UILabel UpgradeGoldNeed;
	public UILabel UpgradeMaterialNeed;
	public UILabel UpgradeButtonLabel;
    /// <summary>
    /// Always reports enabled; assignments are ignored.
    /// </summary>
    public bool Enabled { get { return true; } set { } }
	/// <summary>
	/// Called by the network layer for incoming messages; returns true only for the upgrade cost
	/// reply and false for any other command.
	/// </summary>
	public bool Process(CSocketMsg msg){
		switch (msg.Header.Cmd) {
		case UPGRADECAR_REQUEST:{
			UpgradeCostInfo info = msg.ToObject<UpgradeCostInfo>();
            UpgradeGoldNeed.text = info.costDiamond.ToString();
            // White when the player's current diamonds cover the cost, red otherwise; an exactly
            // equal amount counts as enough.
            if (StaticInfo.Setting.pn.diamond >= info.costDiamond)
            {
                UpgradeGoldNeed.color = Color.white;
            }
            else
            {
                UpgradeGoldNeed.color = Color.red;
            }
            // Shown as owned / required; for example 3 / 5 turns red because 3 < 5.
            UpgradeMaterialNeed.text = string.Format("{0} / {1}", info.material, info.costMaterial);
            if (info.material >= info.costMaterial)
            {
                UpgradeMaterialNeed.color = Color.white;
            }
            else
            {
                UpgradeMaterialNeed.color = Color.red;
            }
            UpgradeGoldNeed.gameObject.SetActive(true);
            UpgradeMaterialNeed.gameObject.SetActive(true);
            // Brown when both diamonds and material suffice, red when either falls short.
            UpgradeButtonLabel.color = (StaticInfo.Setting.pn.diamond >= info.costDiamond && info.material >= info.costMaterial ? new Color(125f / 255f, 53f / 255f, 4f / 255f) : Color.red);
		}
			return true;
		}
		return false;
	}
	private void OnDestroy() {
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
	// Use this for initialization
	void Start () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

		// If there is no CarGarageEnhance or it has no car, Start returns here with no cover and
		// no request; the processor is already registered by then.
		enhanceScript = FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
		if (enhanceScript == null)
		{
			return ;
		}
		UserPcar useCar = enhanceScript.uCar;
		if (useCar == null)
		{
			return ;
		}
        CommonCover cover = new CommonCover(this.gameObject);
        cover.SetLayer("Default");
        cover.SetCoverSize(1800,900);
        cover.SetClick(onCloseButtonTouched2);
        cover.OpenNotAlpha();

        // Scale letters map to levels 1..6, and the sprite suffix is the offset between the base
        // scale and the current one. Base b (2) with current a (3) gives suffix 2 before and 3
        // after.
        int beforeLevel = GetNumberLevelByCarScale(useCar.CarScale);
        int currentLevel = GetNumberLevelByCarScale(useCar.userCarScale);

		UpgradeBeforeCar.spriteName = GetFileName(useCar.FileName,beforeLevel,currentLevel);
        UpgradeAfterCar.spriteName = GetFileName(useCar.FileName, beforeLevel, currentLevel+1);
        // The cost labels stay hidden until Process fills and shows them.
        UpgradeGoldNeed.gameObject.SetActive(false);
        UpgradeMaterialNeed.gameObject.SetActive(false);

        UpgradeCostInfo(StaticInfo.Setting.Uid, useCar.CARID);
	}

	/// <summary>
	/// Handles the same reply as Process, but takes an already decoded object and acts only when
	/// the state is ConnectionSuccess.
	/// </summary>
	void onNetworkCallback(short cmd, NetState state, object obj)
	{
		if (state == NetState.ConnectionSuccess)
		{
			switch (cmd) {
			case UPGRADECAR_REQUEST:{
				UpgradeCostInfo info = (UpgradeCostInfo)obj;
                UpgradeGoldNeed.text = info.costDiamond.ToString();
                if (StaticInfo.Setting.pn.diamond >= info.costDiamond)
                {
                    UpgradeGoldNeed.color = Color.white;
                }
                else
                {
                    UpgradeGoldNeed.color = Color.red;
                }
                UpgradeMaterialNeed.text = string.Format("{0} / {1}", info.material, info.costMaterial);
                if (info.material >= info.costMaterial)
                {
                    UpgradeMaterialNeed.color = Color.white;
                }
                else
                {
                    UpgradeMaterialNeed.color = Color.red;
                }
                UpgradeGoldNeed.gameObject.SetActive(true);
                UpgradeMaterialNeed.gameObject.SetActive(true);
                UpgradeButtonLabel.color = (StaticInfo.Setting.pn.diamond >= info.costDiamond && info.material >= info.costMaterial ? new Color(125f / 255f, 53f / 255f, 4f / 255f) : Color.red);
                
                }
				break;
			}
		}
	}

	/// <summary>
	/// Case-insensitive; unknown scales, including an empty string, map to 0.
	/// </summary>
	int GetNumberLevelByCarScale(string CarScale)
	{
		switch (CarScale.ToLower()) {
		case "c":	return 1;
		case "b":	return 2;
		case "a":	return 3;
		case "s":	return 4;
		case "ss":	return 5;
		case "sss":	return 6;
		default:	return 0;
		}
	}

	/// <summary>
	/// The suffix is currScale - startScale + 1, so an unupgraded car, where both are equal, uses
	/// suffix 1.
	/// </summary>
	string GetFileName(string fileName,int startScale,int currScale)
	{
		return string.Format("{0}_{1}",fileName,currScale - startScale + 1);
	}

	public void onUpgradeConfirmButtonTouched()
	{
        // Relies on the colors Process set. A red label means the player cannot pay, so a shortage
        // notice opens on the enhance object and the dialog closes instead of confirming.
        if (UpgradeGoldNeed.color == Color.red || UpgradeMaterialNeed.color == Color.red)
        {
            MaterialInsufficient.CreateFactory(enhanceScript.gameObject, "13");
            onCloseButtonTouched();
            return;
        }
        
		if (enhanceScript == null)
		{
			return ;
		}
        enhanceScript.onUpgradeCarConfirm();
	}

    /// <summary>
    /// Adapter for the cover's click signature, which passes the clicked object.
    /// </summary>
    void onCloseButtonTouched2(GameObject go)
    {
        onCloseButtonTouched();
    }

	public void onCloseButtonTouched()
	{
        enhanceScript.onCloseUpgradeCarButtonTouched();
	}
	
    /// <summary>
    /// Sends the uid and carid request and returns true without waiting; the result arrives later
    /// through Process.
    /// </summary>
    public bool UpgradeCostInfo(string uid, string carid){
        UserPcarRequest req = new UserPcarRequest();
        req.uid = uid;
        req.carid = carid;
        CSocketNetwork.sharedNetwork.Send(UPGRADECAR_REQUEST, req);
        return true;
    }
}
