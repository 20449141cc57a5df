/*
 * Runs an NGUI garage screen. It lets the player page through the catalog in StaticInfo.CarData,
 * see four stat bars, buy the shown car, strengthen its life, speed and acceleration stats, end a
 * stat cooldown early, raise its tier, or pick it for racing. Paging moves m_CarIndex and calls
 * changeCar. changeCar redraws the bars and decides which of each stat row's Improve, CD, Material
 * and MAX children are visible, using the owned UserPcar record, the shared enhanceCDList and
 * StaticInfo.ServerTime. The onImprove methods open a cost preview, and the onUpgrade,
 * onConfirmClear, tier-up and buy methods send requests through TheNet. onNetworkCallback writes
 * each reply into StaticInfo.Setting.pn and redraws by calling changeCar again, so the list and
 * records it updates are what the next redraw reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Each stat row object wired in the inspector must contain children named Item-Progress,
/// Item-ProgressPreview (with an FG sprite), Upgrade (with a Label), Button-Improve, Button-CD
/// (carrying a CarGarageCD), Button-Material and MAXSprit. Many FindChild results below are
/// dereferenced without a null check, so a missing or renamed child throws a
/// NullReferenceException.
/// </summary>
public class CarGarageUpgrade : MonoBehaviour {
	
	/// <summary>
	/// HP, speed and acceleration rows; their visible buttons are reset on every changeCar call.
	/// </summary>
	public GameObject ItemHP;
	public GameObject ItemSpeed;
	public GameObject ItemSpeedAdd;
	/// <summary>
	/// Shows controllability only; it has no star level or cooldown, and it also hosts the
	/// UpgradeButton child used for the tier-up offer.
	/// </summary>
	public GameObject ItemAll;
    /// <summary>
    /// Asked to re-show the current car and swap its skin after a successful tier-up reply.
    /// </summary>
    public CarTShow CarShowScript;
    public GameObject BuyCarEffect;
    public GameObject BuySuccess;
    public GameObject EnhanceEffect;
    /// <summary>
    /// Both are hidden once a buy reply succeeds.
    /// </summary>
    public GameObject CarLock;
    public GameObject CarBuyButton;
    public GameObject LeftButton;
    public GameObject RightButton;
    /// <summary>
    /// Index into StaticInfo.CarData of the car on screen; it starts at 0 and wraps at both ends
    /// when paging.
    /// </summary>
    private int m_CarIndex;
    /// <summary>
    /// Owned record of the shown car, written by changeCar and by a buy reply. The onImprove
    /// methods and the cooldown-finish reply read it instead of searching pcarList again, so it
    /// only reflects the screen after changeCar has run for an owned car.
    /// </summary>
    private static UserPcar uCar = null;
    public GameObject ButtonContinue;
    private GameObject TopMessageObj;
    public GameObject uiPrefabsAnchor;
    public UISprite meinvTouIcon;
    public UILabel meinvName;
    public UILabel meinvLevel;
    public UILabel dianjizhaungbei;
	/// <summary>
	/// Position in pcarList of the last owned car changeCar found; an unowned car leaves it
	/// unchanged, and the strengthen reply uses it to recompute the performance score.
	/// </summary>
	private int selectCarIndex = -1;


    #region for debug purpose
    static private Dictionary<string, int> stringIntDictionary;
    static private NetTip.DelegateButtonClick returnFunction;
    #endregion
	
	void Start(){

	}
	
	/// <summary>
	/// Swaps a stat row from its Improve button to the material panel, filling Label-Gold with the
	/// gold cost and Label-HP with "have/need" pieces. For example, 3 pieces held against 5 needed
	/// reads "3/5" in red, while 5/5 reads in white.
	/// </summary>
	private void ShowItemMaterial(GameObject go, int ValueNeed, int ValueOtherHave,int ValueOther, int OriginalValue, int ValueAdd) {
		Transform ButtonUp = go.transform.FindChild("Button-Improve");
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		Transform ButtonMaterial = go.transform.FindChild("Button-Material");
		// Acts only while the Improve button is shown (and its parents are active), so a row in
		// cooldown or at MAX is left untouched.
		if (!ButtonUp.gameObject.activeInHierarchy)
			return;
		
		Transform label = ButtonMaterial.FindChild("Label-Gold");
		Transform label2 = ButtonMaterial.FindChild("Label-HP");
		
		if (label != null) {
			UILabel lb = label.gameObject.GetComponent<UILabel>();
			if (lb != null) {
				lb.text = ValueNeed.ToString();
			}	
		}
		
		if (label2 != null) {
			UILabel lb2 = label2.gameObject.GetComponent<UILabel>();
			
			if (lb2 != null) {
				lb2.text = ValueOtherHave.ToString()+"/"+ValueOther.ToString();
				if (ValueOtherHave < ValueOther) {
					lb2.color = Color.red;
				}
				else{
					lb2.color = Color.white;
				}
			}	
		}
		
		// Hiding CD as well as Improve leaves the material panel as the only action on this row.
		ButtonUp.gameObject.SetActive(false);
		ButtonCD.gameObject.SetActive(false);
		ButtonMaterial.gameObject.SetActive(true);
	}
		
	/// <summary>
	/// Sets a row's slider to Value / MaxValue and writes Value into the Item-Value label. For
	/// example, 300 against 600 gives a fill of 0.5 and the text "300". The slider is set even when
	/// the label is missing; a missing slider stops the method before the label is touched.
	/// </summary>
	private void SetItemValue(GameObject go, float Value, float MaxValue) {
		Transform tProgress = go.transform.FindChild("Item-Progress");
		if (tProgress == null)
			return;
		GameObject gProgress = tProgress.gameObject;
		UISlider slider = gProgress.GetComponent<UISlider>();
		if (slider == null)
			return;
		
		slider.value = Value / MaxValue;
		
		tProgress = go.transform.FindChild("Item-Value");
		if (tProgress == null)
			return;
		UILabel label = tProgress.gameObject.GetComponent<UILabel>();
		if (label == null)
			return;
		// A whole number is printed with no decimals ("0." format), any other value with one
		// decimal, so 37.5 prints "37.5" and 40.0 prints "40".
		if ((int)Value == Value)
			label.text = Value.ToString("0.");
		else
			label.text = Value.ToString("0.0");
	}	
	
	/// <summary>
	/// Hides the CD and material panels and the next-level preview, leaving Button-Improve in
	/// whatever state it already had; the Upgrade child is looked up with no null check.
	/// </summary>
	private void SetNormalImprove(GameObject go) {
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		Transform ButtonMaterial = go.transform.FindChild("Button-Material");
		
		if (ButtonCD != null)
			ButtonCD.gameObject.SetActive(false);
		if (ButtonMaterial != null)
			ButtonMaterial.gameObject.SetActive(false);
		go.transform.FindChild("Upgrade").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides all three action buttons of a row; used while the tier-up button is offered instead.
	/// </summary>
	private void HideUpgradeStatus(GameObject go) {
		Transform ButtonUp = go.transform.FindChild("Button-Improve");
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		Transform ButtonMaterial = go.transform.FindChild("Button-Material");
		
		if (ButtonUp != null)
			ButtonUp.gameObject.SetActive(false);
		if (ButtonCD != null)
			ButtonCD.gameObject.SetActive(false);
		if (ButtonMaterial != null)
			ButtonMaterial.gameObject.SetActive(false);
	}	
	
	/// <summary>
	/// Shows or hides the tier-up button. When shown, it writes the gold price and sets the car
	/// sprite to the given name, which changeCar builds as "FileName_tierGap".
	/// </summary>
	private void SetUpgradeButtonStatus(GameObject go, bool bShow, int gold, string pic) {
		Transform trButton = go.transform.FindChild("UpgradeButton");
		if (trButton != null) {
			trButton.gameObject.SetActive(bShow);
			if (bShow) {
				trButton.FindChild("UpgradeGold").gameObject.GetComponent<UILabel>().text = gold.ToString();
				trButton.FindChild("UpgradeCar").gameObject.GetComponent<UISprite>().spriteName = pic;
			}
		}			
	}
	
	/// <summary>
	/// If the row's CD panel is visible and its countdown has reached zero or below, it brings back
	/// the Improve button and the real progress bar in place of the preview.
	/// </summary>
	private void AutoClearCD(GameObject go) {
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		if ((ButtonCD != null) && (ButtonCD.gameObject.activeInHierarchy)) {
			CarGarageCD cd = ButtonCD.GetComponent<CarGarageCD>();
			if (cd.Seconds <= 0) {
				Transform ButtonUp = go.transform.FindChild("Button-Improve");
				ButtonUp.gameObject.SetActive(true);
				ButtonCD.gameObject.SetActive(false);
				go.transform.FindChild("Item-Progress").gameObject.SetActive(true);
				go.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}	
	
	/// <summary>
	/// Wraps from the first car to the last; with 5 cars, index 0 becomes 4.
	/// </summary>
	public void onLeftButtonTouched() {
		if (StaticInfo.CarData == null || StaticInfo.CarData.Length == 0)
			return;
		
		if (m_CarIndex == 0) {
			m_CarIndex = StaticInfo.CarData.Length - 1;
		} else {
			m_CarIndex--;
		}
		
		changeCar(m_CarIndex);
	}

	/// <summary>
	/// Wraps from the last car to the first; with 5 cars, index 4 becomes 0.
	/// </summary>
	public void onRightButtonTouched() {
        if (StaticInfo.CarData == null || StaticInfo.CarData.Length == 0)
            return;

		if (m_CarIndex == StaticInfo.CarData.Length - 1) {
			m_CarIndex = 0;
		} else {
			m_CarIndex++;	
		}
		
		changeCar(m_CarIndex);
	}
	
	/// <summary>
	/// Rebuilds the whole stat panel for the catalog car at carIndex. carIndex must be a valid
	/// index into StaticInfo.CarData; this method does not check it.
	/// </summary>
	private void changeCar(int carIndex) {
		Car[] c = StaticInfo.CarData;
       	
      	Car car = c[carIndex];       	
       	
       	GarageConfiguration config = new GarageConfiguration();
       	
		// Draws stock catalog stats first, so an unowned car still shows values; for an owned car
		// these are redrawn from the player's record further down. For example, HP 200 with
		// lifeStarLevel 2 and HP_Upgrade 50 gives 300, a fill of 0.5.
		SetItemValue(ItemHP, (int)((car.HP + car.lifeStarLevel*car.HP_Upgrade)*1.0f), 600.0f);
		SetItemValue(ItemSpeed, (int)((car.Speed + car.speedStarLevel*car.Speed_Upgrade)*3.0f), 618.0f);
		// Unlike the two rows above, the acceleration value is not cast to int, so its label can
		// show one decimal.
		SetItemValue(ItemSpeedAdd, (car.Accelerated + car.accStarLevel*car.AcceleratedTime_Upgrade)*3, 189.0f); 																			
		SetItemValue(ItemAll, car.Controllability * 50, 23.5f);
		
		// Closes any next-level preview an onImprove call left open on the three stat rows.
		ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemHP.transform.FindChild("Upgrade").gameObject.SetActive(false);
		
		ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeed.transform.FindChild("Upgrade").gameObject.SetActive(false);

		ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeedAdd.transform.FindChild("Upgrade").gameObject.SetActive(false);
		
       	// While GuideOrderID is below 5, every action button and MAX mark is hidden. The method
       	// returns before the ownership lookup, so the cooldown pass, the performance score and the
       	// static uCar are not updated.
       	if (StaticInfo.Setting.GuideOrderID < 5) {
       		ItemHP.transform.FindChild("Button-Improve").gameObject.SetActive(false);
       		ItemSpeed.transform.FindChild("Button-Improve").gameObject.SetActive(false);
       		ItemSpeedAdd.transform.FindChild("Button-Improve").gameObject.SetActive(false);
       		ItemHP.transform.FindChild("Button-CD").gameObject.SetActive(false);
       		ItemSpeed.transform.FindChild("Button-CD").gameObject.SetActive(false);
       		ItemSpeedAdd.transform.FindChild("Button-CD").gameObject.SetActive(false);
       		ItemHP.transform.FindChild("Button-Material").gameObject.SetActive(false);
       		ItemSpeed.transform.FindChild("Button-Material").gameObject.SetActive(false);
       		ItemSpeedAdd.transform.FindChild("Button-Material").gameObject.SetActive(false);		
            ItemHP.transform.FindChild("MAXSprit").gameObject.SetActive(false);
            ItemSpeed.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			ItemSpeedAdd.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			return;
		}
        // Finds the shown car in the player's list by FileName. Each non-matching entry before the
        // match triggers CarMath_Garage(catalog FileName, false), and the match triggers
        // CarMath_Garage(CARID, true). An empty list calls neither.
        int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
				PerformanceMath.CarMath_Garage((((UserPcar)StaticInfo.Setting.pn.pcarList[scar_number]).CARID), true);
				selectCarIndex = scar_number;
                break;
            }
			else{
				PerformanceMath.CarMath_Garage(car.FileName, false);
			}
        }

		// The score is read after the CarMath_Garage calls above, so it reflects whichever of them
		// ran last.
		StaticInfo.PerformanceScore = PerformanceMath.PerformanceScore_Garage();

		// Remaining cooldown seconds for life, speed and acceleration. They stay 0 when the car
		// has no list entry, and the later checks treat any value of 0 or less as no cooldown.
		int time1 = 0, time2 = 0, time3 = 0;
		

		// Walks every cooldown entry; entries for other cars are skipped by the CARID match below.
		// type_int 0, 1 and 2 select the HP, speed and acceleration rows.
		if (StaticInfo.Setting.pn.enhanceCDList != null) {
		    for (int e = 0; e < StaticInfo.Setting.pn.enhanceCDList.Count; e++) {
		        PcarCDTime cdTime = (PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[e];	
				
				string pcardId = string.Empty;
				string carScale = string.Empty;
				int lifeStarLevel = 1, speedStarLevel = 1, accStarLevel = 1;

				// For an unowned car the catalog CARID, scale and star levels are used; otherwise
				// the owned record's values are used, since its scale and levels decide the
				// cooldown cost.
				if (scar_number == -1)
				{
					pcardId = car.CARID;
					carScale = car.CarScale;
					lifeStarLevel = car.lifeStarLevel;
					speedStarLevel = car.speedStarLevel;
					accStarLevel = car.accStarLevel;
				}
				else
				{
					UserPcar upCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
					pcardId = upCar.CARID;
					carScale = upCar.userCarScale;
					lifeStarLevel = upCar.lifeStarLevel;
					speedStarLevel = upCar.speedStarLevel;
					accStarLevel = upCar.accStarLevel;
				}
				
		        if (string.Compare(pcardId, cdTime.pcardId) == 0) {
                    switch (cdTime.type_int) {
                    case 0:
						{
							// GetCDByCar gives the cost handed to the countdown; it depends on the
							// car's scale and this stat's star level.
							int cdLifeCost = (int)config.GetCDByCar(carScale, lifeStarLevel);
				        	long m_Seconds = cdTime.cdTime;
							// Remaining time is the expiry (converted by LongToDataTime) minus
							// server time. For example, an expiry 90 seconds after ServerTime
							// gives 90, and the row shows a 90-second countdown.
							time1 = (int)((UITool.LongToDataTime(m_Seconds)) - StaticInfo.ServerTime).TotalSeconds;								
							if (time1 > 0)
								SetCD(ItemHP, time1, cdLifeCost);							
							else {
								// An expired entry is cleared from the row and removed.
								// RemoveAt(e--) steps the index back, so the entry that slides
								// into slot e is still checked on the next pass.
								ClearCD(ItemHP);
								SetNormalImprove(ItemHP);
								StaticInfo.Setting.pn.enhanceCDList.RemoveAt(e--);									
							}
						}
              		break;
                    case 1:
						{
							int cdSpeedCost = (int)config.GetCDByCar(carScale, speedStarLevel);
				        	long m_Seconds = cdTime.cdTime;
							time2 = (int)((UITool.LongToDataTime(m_Seconds)) - StaticInfo.ServerTime).TotalSeconds;								
							if (time2 > 0)
								SetCD(ItemSpeed, time2, cdSpeedCost);							
							else {
								ClearCD(ItemSpeed);
								SetNormalImprove(ItemSpeed);
								StaticInfo.Setting.pn.enhanceCDList.RemoveAt(e--);
							}
						}
               		break;
                     case 2:
						{
							int cdAccCost = (int)config.GetCDByCar(carScale, accStarLevel);
				        	long m_Seconds = cdTime.cdTime;
							time3 = (int)((UITool.LongToDataTime(m_Seconds)) - StaticInfo.ServerTime).TotalSeconds;
							if (time3 > 0)
								SetCD(ItemSpeedAdd, time3, cdAccCost);							
							else {
								ClearCD(ItemSpeedAdd);
								SetNormalImprove(ItemSpeedAdd);
								StaticInfo.Setting.pn.enhanceCDList.RemoveAt(e--);
							}
						}
              		break;
                    }
                }
            }
        }

    	// Unowned car: every action button, the MAX marks and the tier-up button are hidden, and
    	// the method returns without touching the static uCar.
    	if (scar_number == -1) {
   			ItemHP.transform.FindChild("Button-Improve").gameObject.SetActive(false);
   			ItemSpeed.transform.FindChild("Button-Improve").gameObject.SetActive(false);
   			ItemSpeedAdd.transform.FindChild("Button-Improve").gameObject.SetActive(false);
   			ItemHP.transform.FindChild("Button-CD").gameObject.SetActive(false);
   			ItemSpeed.transform.FindChild("Button-CD").gameObject.SetActive(false);
   			ItemSpeedAdd.transform.FindChild("Button-CD").gameObject.SetActive(false);
   			ItemHP.transform.FindChild("Button-Material").gameObject.SetActive(false);
   			ItemSpeed.transform.FindChild("Button-Material").gameObject.SetActive(false);
   			ItemSpeedAdd.transform.FindChild("Button-Material").gameObject.SetActive(false);		
            ItemHP.transform.FindChild("MAXSprit").gameObject.SetActive(false);
            ItemSpeed.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			ItemSpeedAdd.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			SetUpgradeButtonStatus(ItemAll, false, 0, string.Empty);
			return;
		}
		
		// The local copy hides the static field inside this method; the next line publishes it for
		// the handlers that read the static field.
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];

        CarGarageUpgrade.uCar = uCar;
        // Redrawn from the owned record, whose star levels and stats are what the player actually
        // has.
        SetItemValue(ItemHP, (int)((uCar.HP + uCar.lifeStarLevel*uCar.HP_Upgrade)*1.0f), 600.0f);
		SetItemValue(ItemSpeed, (int)((uCar.Speed + uCar.speedStarLevel*uCar.Speed_Upgrade)*3.0f), 618.0f);
		SetItemValue(ItemSpeedAdd, (uCar.Accelerated + uCar.accStarLevel*uCar.AcceleratedTime_Upgrade)*3, 189.0f); 																			
		SetItemValue(ItemAll, uCar.Controllability * 50, 23.5f);	

		// A non-capped stat with no running cooldown has its CD, material and preview panels
		// hidden. & on two bools gives the same result as && here, since both sides are plain
		// comparisons.
		if (((uCar).lifeStarLevel != 10) & (time1 <= 0))
			SetNormalImprove(ItemHP);
		if (((uCar).speedStarLevel != 10) & (time2 <= 0))
			SetNormalImprove(ItemSpeed);
		if (((uCar).accStarLevel != 10) & (time3 <= 0))
			SetNormalImprove(ItemSpeedAdd);
			
		// Tier numbers of the catalog scale and the player's current scale; their difference is
		// how far this car has already been raised.
		int car_number = GetNumberLevelByCarScale(car.CarScale);
		int uCar_number = GetNumberLevelByCarScale(uCar.userCarScale);	

		// Tier-up is offered only when all three star levels are at or above maxStarLevel, no stat
		// is cooling down, the player's scale is recognised (above 0), and it is at most 3 tiers
		// above the catalog scale. For example, catalog "b" (2) with player scale "s" (4) gives a
		// gap of 2, so the offer is shown with sprite FileName_2; catalog "c" with "ss" gives 4,
		// and the rows show MAX instead.
		if ((uCar.accStarLevel >= uCar.maxStarLevel) && (uCar.speedStarLevel >= uCar.maxStarLevel) && (uCar.lifeStarLevel >= uCar.maxStarLevel) 
		&& (time1 <= 0) && (time2 <= 0) && (time3 <= 0)
		&& ((uCar_number > 0) & (uCar_number - car_number <= 3)) ){
			HideUpgradeStatus(ItemHP);
			HideUpgradeStatus(ItemSpeed);
			HideUpgradeStatus(ItemSpeedAdd);
			int CarGold = config.GetUpgradeGoldByCar(uCar.userCarScale);
			SetUpgradeButtonStatus(ItemAll, 
			true, 
			CarGold, 
			string.Format("{0}_{1}", uCar.FileName, uCar_number-car_number));
       		ItemHP.transform.FindChild("MAXSprit").gameObject.SetActive(false);
        	ItemSpeed.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			ItemSpeedAdd.transform.FindChild("MAXSprit").gameObject.SetActive(false);

			ItemHP.transform.FindChild("Button-Improve").gameObject.SetActive(false);
			ItemSpeed.transform.FindChild("Button-Improve").gameObject.SetActive(false);
			ItemSpeedAdd.transform.FindChild("Button-Improve").gameObject.SetActive(false);
		}
		else {
			// No tier-up offer. Each stat at or above maxStarLevel shows its MAX mark and loses
			// its Improve and material buttons; the others only have the MAX mark hidden.
			SetUpgradeButtonStatus(ItemAll, false, 0, string.Empty);
			if (uCar.lifeStarLevel >= uCar.maxStarLevel) {
	       		ItemHP.transform.FindChild("MAXSprit").gameObject.SetActive(true);
	       		ItemHP.transform.FindChild("Button-Improve").gameObject.SetActive(false);
	       		ItemHP.transform.FindChild("Button-Material").gameObject.SetActive(false);
			}
			else
	       		ItemHP.transform.FindChild("MAXSprit").gameObject.SetActive(false);
	        if (uCar.speedStarLevel >= uCar.maxStarLevel) {
	        	ItemSpeed.transform.FindChild("MAXSprit").gameObject.SetActive(true);
	        	ItemSpeed.transform.FindChild("Button-Improve").gameObject.SetActive(false);
	        	ItemSpeed.transform.FindChild("Button-Material").gameObject.SetActive(false);
			}
	        else
				ItemSpeed.transform.FindChild("MAXSprit").gameObject.SetActive(false);
			if (uCar.accStarLevel >= uCar.maxStarLevel) {
				ItemSpeedAdd.transform.FindChild("MAXSprit").gameObject.SetActive(true);
				ItemSpeedAdd.transform.FindChild("Button-Improve").gameObject.SetActive(false);
				ItemSpeedAdd.transform.FindChild("Button-Material").gameObject.SetActive(false);
			}
			else
				ItemSpeedAdd.transform.FindChild("MAXSprit").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps a scale letter to a tier number, ignoring case: c=1, b=2, a=3, s=4, ss=5, sss=6. Any
	/// other text gives 0, which the tier-up test in changeCar rejects; a null scale throws on
	/// ToLower.
	/// </summary>
	private int GetNumberLevelByCarScale(string CarScale){
		switch(CarScale.ToLower()){
		case "c":
			return 1;			
		case "b":
			return 2;		
		case "a":
			return 3;		
		case "s":
			return 4;
		case "ss":
			return 5;
		case "sss":
			return 6;
		}
		return 0;
	}
	
	/// <summary>
	/// Returns the first owned record whose FileName equals Name (a case-sensitive string.Compare),
	/// or null when there is none.
	/// </summary>
	private UserPcar GetUserPCarByName(string Name) {			
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),Name)==0)
            {
				return (StaticInfo.Setting.pn.pcarList[s] as UserPcar);
            }
        }
		return null;
	}
	
	/// <summary>
	/// Opens the HP next-level preview. The static uCar from the last changeCar is used for the
	/// other rows' cooldowns and for the cost, while the record looked up by the shown car's
	/// FileName is used for the preview numbers.
	/// </summary>
	public void onImproveHP() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		
		// The -1 defaults mean a stat with no list entry counts as not cooling down in the checks
		// below.
		int time2 = -1, time3 = -1;
      		if (StaticInfo.Setting.pn.enhanceCDList != null) {
		        for (int e = 0; e < StaticInfo.Setting.pn.enhanceCDList.Count; e++) {
		            PcarCDTime cdTime = (PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[e];	
		            if (string.Compare(cdTime.pcardId, uCar.CARID) == 0) {
		              	switch ((CarStrengthenableProperty)cdTime.type_int) {
		              		case CarStrengthenableProperty.SPEED:
								long m_Seconds2 = cdTime.cdTime;
								time2 = (int)((UITool.LongToDataTime(m_Seconds2)) - StaticInfo.ServerTime).TotalSeconds;								
		              			break;
		              		case CarStrengthenableProperty.ACC:
								long m_Seconds3 = cdTime.cdTime;
								time3 = (int)((UITool.LongToDataTime(m_Seconds3)) - StaticInfo.ServerTime).TotalSeconds;							
		              			break;
		              	}
		            }
		        }
		    }			
			
		// Closes whatever panel the speed and acceleration rows had open, unless that stat is
		// capped or still cooling down, so only one row shows a preview at a time.
		if ((uCar.speedStarLevel != 10) & (time2 <= 0))
			SetNormalImprove(ItemSpeed);
		if ((uCar.accStarLevel != 10) & (time3 <= 0))
			SetNormalImprove(ItemSpeedAdd);
			
		GarageConfiguration config = new GarageConfiguration();
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.lifeStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale,uCar.lifeStarLevel);
		
		UserPcar uCar2 = GetUserPCarByName(car.FileName);
		ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		
		ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(false);
		ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);
		UISprite sp = ItemHP.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
		// The preview fill shows the current star level out of 10, for example level 4 fills to
		// 0.4.
		sp.fillAmount = uCar2.lifeStarLevel / 10.0f;
		ItemHP.transform.FindChild("Upgrade").gameObject.SetActive(true);
		
		// The preview label is the HP at the next star level. For example, HP 200, HP_Upgrade 50
		// and level 2 give 50 × 3 + 200 = 350.
		ItemHP.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar2.HP_Upgrade*(uCar2.lifeStarLevel+1)+uCar2.HP)*1.0f).ToString("0.");
		
		// The material panel replaces the Improve button only if that button is visible, showing
		// the gold price and lifePieces held against pieces needed.
		ShowItemMaterial(ItemHP, gold, StaticInfo.Setting.pn.lifePieces, pieces,(int)(car.HP + car.lifeStarLevel*car.HP_Upgrade), (int)(car.HP + (car.lifeStarLevel+1)*car.HP_Upgrade));
	}

	/// <summary>
	/// Opens the speed next-level preview, with the same flow as onImproveHP but using speed star
	/// levels, speedPieces and the speed value × 3.
	/// </summary>
	public void onImproveSpeed() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 		
		
		int time1 = -1, time3 = -1;
    	  	if (StaticInfo.Setting.pn.enhanceCDList != null) {
		        for (int e = 0; e < StaticInfo.Setting.pn.enhanceCDList.Count; e++) {
		            PcarCDTime cdTime = (PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[e];	
		            if (string.Compare(cdTime.pcardId, uCar.CARID) == 0) {
		              	switch ((CarStrengthenableProperty)cdTime.type_int) {
		              		case CarStrengthenableProperty.LIFE:
								long m_Seconds1 = cdTime.cdTime;
								time1 = (int)((UITool.LongToDataTime(m_Seconds1)) - StaticInfo.ServerTime).TotalSeconds;										

		              			break;
		              		case CarStrengthenableProperty.ACC:
								long m_Seconds3 = cdTime.cdTime;
								time3 = (int)((UITool.LongToDataTime(m_Seconds3)) - StaticInfo.ServerTime).TotalSeconds;							
		              			break;
		              	}
		            }
		        }
		    }			
			
		
		// Closes the HP and acceleration panels unless that stat is capped or cooling down.
		if ((uCar.lifeStarLevel != 10) & (time1 <= 0))
			SetNormalImprove(ItemHP);
		if ((uCar.accStarLevel != 10) & (time3 <= 0))
			SetNormalImprove(ItemSpeedAdd);
			
		GarageConfiguration config = new GarageConfiguration();
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.speedStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale,uCar.speedStarLevel);
		
		UserPcar uCar2 = GetUserPCarByName(car.FileName);
		ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		UISprite sp;
		ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(false);
		ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);		
		sp = ItemSpeed.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
		sp.fillAmount = uCar2.speedStarLevel / 10.0f;
		ItemSpeed.transform.FindChild("Upgrade").gameObject.SetActive(true);
		// The next-level speed is (Speed_Upgrade × (level + 1) + Speed) × 3. For example, Speed
		// 60, upgrade 4 and level 1 give 68 × 3 = 204.
		ItemSpeed.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar2.Speed_Upgrade*(uCar2.speedStarLevel+1)+uCar2.Speed)*3.0f).ToString("0.");
		
		ShowItemMaterial(ItemSpeed, gold, StaticInfo.Setting.pn.speedPieces, pieces,(int)(car.HP + car.lifeStarLevel*car.HP_Upgrade), (int)(car.HP + (car.lifeStarLevel+1)*car.HP_Upgrade));
	}

	/// <summary>
	/// Opens the acceleration next-level preview, using acceleration star levels and accPieces; its
	/// label keeps one decimal.
	/// </summary>
	public void onImproveSpeedAdd() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 		
		
		int time1 = -1, time2 = -1;
       		if (StaticInfo.Setting.pn.enhanceCDList != null) {
		        for (int e = 0; e < StaticInfo.Setting.pn.enhanceCDList.Count; e++) {
		            PcarCDTime cdTime = (PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[e];	
		            if (string.Compare(cdTime.pcardId, uCar.CARID) == 0) {
		              	switch ((CarStrengthenableProperty)cdTime.type_int) {
		              		case CarStrengthenableProperty.LIFE:
								long m_Seconds1 = cdTime.cdTime;
								time1 = (int)((UITool.LongToDataTime(m_Seconds1)) - StaticInfo.ServerTime).TotalSeconds;										

		              			break;
		              		case CarStrengthenableProperty.SPEED:
								long m_Seconds2 = cdTime.cdTime;
								time2 = (int)((UITool.LongToDataTime(m_Seconds2)) - StaticInfo.ServerTime).TotalSeconds;
		              			break;
		              	}
		            }
		        }
		    }			
			
		if ((uCar.lifeStarLevel != 10) & (time1 <= 0))
			SetNormalImprove(ItemHP);
		if ((uCar.speedStarLevel != 10) & (time2 <= 0))
			SetNormalImprove(ItemSpeed);
			
		GarageConfiguration config = new GarageConfiguration();
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.accStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale,uCar.accStarLevel);
		
		UserPcar uCar2 = GetUserPCarByName(car.FileName);
		ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		UISprite sp;
		ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(false);
		ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);
		sp = ItemSpeedAdd.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
		sp.fillAmount = uCar2.accStarLevel / 10.0f;
		ItemSpeedAdd.transform.FindChild("Upgrade").gameObject.SetActive(true);
		// The next-level value is (AcceleratedTime_Upgrade × (level + 1) + Accelerated) × 3,
		// printed with one decimal, for example 2.5 → "7.5".
		ItemSpeedAdd.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar2.AcceleratedTime_Upgrade*(uCar2.accStarLevel+1)+uCar2.Accelerated)*3.0f).ToString("0.0");
		ShowItemMaterial(ItemSpeedAdd, gold, StaticInfo.Setting.pn.accPieces, pieces,(int)(car.Accelerated + car.accStarLevel*car.AcceleratedTime_Upgrade), (int)(car.Accelerated + (car.accStarLevel+1)*car.AcceleratedTime_Upgrade));
	}

	/// <summary>
	/// Sends a life strengthen request for the shown car if it is owned. It looks up the owned
	/// record itself, and checks pieces before gold, so a player short on both sees only the
	/// materials notice.
	/// </summary>
	public void onUpgradeHP() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		// Cost and pieces come from the car's scale and its current life star level, the same
		// values the preview showed.
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.lifeStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale, uCar.lifeStarLevel);
		if (StaticInfo.Setting.pn.lifePieces < pieces) {
			NetworkMono.Show("确定", "材料不足", null);
			return;
		}
		if (StaticInfo.Setting.pn.gold < gold) {
			NetworkMono.Show("确定", "金币不足", null);
			return;
		}
    	// The reply arrives in onNetworkCallback as CMD_STRENGTHEN_CAR. The preview is closed
    	// right away, before any reply is known.
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.StrengThenCar(StaticInfo.Setting.Uid, uCar.CARID, CarProperty.LIFE.ToString(), UriUtil.ITEM_TYPE[3]);
		ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemHP.transform.FindChild("Upgrade").gameObject.SetActive(false);
	}

	/// <summary>
	/// Speed version of onUpgradeHP, checking speedPieces and sending CarProperty.SPEED.
	/// </summary>
	public void onUpgradeSpeed() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.speedStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale, uCar.speedStarLevel);
		if (StaticInfo.Setting.pn.speedPieces < pieces) {
			NetworkMono.Show("确定", "材料不足", null);
			return;
		}
		if (StaticInfo.Setting.pn.gold < gold) {
			NetworkMono.Show("确定", "金币不足", null);
			return;
		}
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.StrengThenCar(StaticInfo.Setting.Uid, uCar.CARID, CarProperty.SPEED.ToString(), UriUtil.ITEM_TYPE[3]);
		ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeed.transform.FindChild("Upgrade").gameObject.SetActive(false);
	}

	/// <summary>
	/// Acceleration version of onUpgradeHP, checking accPieces and sending CarProperty.ACC.
	/// </summary>
	public void onUpgradeSpeedAdd() {
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		int pieces = config.GetPieceByCar(uCar.userCarScale, uCar.accStarLevel);
		int gold = config.GetGoldByCar(uCar.userCarScale, uCar.accStarLevel);
		if (StaticInfo.Setting.pn.accPieces < pieces) {
			NetworkMono.Show("确定", "材料不足", null);
			return;
		}
		if (StaticInfo.Setting.pn.gold < gold) {
			NetworkMono.Show("确定", "金币不足", null);
			return;
		}
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.StrengThenCar(StaticInfo.Setting.Uid, uCar.CARID, CarProperty.ACC.ToString(), UriUtil.ITEM_TYPE[3]);
		ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
		ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
		ItemSpeedAdd.transform.FindChild("Upgrade").gameObject.SetActive(false);
	}

    /// <summary>
    /// Sends a finish-cooldown request for one stat of one car; the reply is handled as
    /// CMD_FNISH_CD in onNetworkCallback.
    /// </summary>
    private void onConfirmClearCD(int nCost, string carID, string type) {
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
        theNet.FnishCD(StaticInfo.Setting.Uid, carID, type, UriUtil.ITEM_TYPE[3]);
    }   
    
    /// <summary>
    /// Puts a row into cooldown. The countdown component is stopped before the panel is activated
    /// and started after it, so a countdown already running on this row is replaced, not doubled.
    /// </summary>
    public void SetCD(GameObject go, int seconds, int cost) {
    	Transform ButtonUp = go.transform.FindChild("Button-Improve");
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		Transform ButtonMaterial = go.transform.FindChild("Button-Material");
		
		if ((ButtonUp != null))
    		ButtonUp.gameObject.SetActive(false);
    	if (ButtonCD != null) {
    		ButtonCD.gameObject.GetComponent<CarGarageCD>().StopAll();
    		ButtonCD.gameObject.SetActive(true);
    		ButtonCD.gameObject.GetComponent<CarGarageCD>().StartCountDown(seconds, cost);
    	}
    	if (ButtonMaterial != null)
    		ButtonMaterial.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Ends a row's cooldown display. It hides Improve and CD, clears the countdown and shows the
    /// material panel.
    /// </summary>
    public void ClearCD(GameObject go) {
    	Transform ButtonUp = go.transform.FindChild("Button-Improve");
		Transform ButtonCD = go.transform.FindChild("Button-CD");
		Transform ButtonMaterial = go.transform.FindChild("Button-Material");
		
		if ((ButtonUp != null))
    		ButtonUp.gameObject.SetActive(false);
    	if (ButtonCD != null) {
    		ButtonCD.gameObject.SetActive(false);
    		ButtonCD.gameObject.GetComponent<CarGarageCD>().ClearCountDown();
    	}
    	if (ButtonMaterial != null)
    		ButtonMaterial.gameObject.SetActive(true);    
    }
    
    /// <summary>
    /// Asks the server to end the life cooldown of the shown owned car; an unowned car or an empty
    /// catalog sends nothing.
    /// </summary>
    public void onConfirmClearHPCD() {
    	Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		int cdLifeCost = (int) config.GetCDByCar(uCar.userCarScale, uCar.lifeStarLevel);
   		onConfirmClearCD(cdLifeCost, uCar.CARID, CarProperty.LIFE.ToString());
    }
    
    /// <summary>
    /// Speed counterpart of onConfirmClearHPCD.
    /// </summary>
    public void onConfirmClearSpeedCD() {
    	Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		int cdSpeedCost =  (int)config.GetCDByCar(uCar.userCarScale, uCar.speedStarLevel);
		onConfirmClearCD(cdSpeedCost, uCar.CARID, CarProperty.SPEED.ToString()); 		
    }
    
    /// <summary>
    /// Acceleration counterpart of onConfirmClearHPCD.
    /// </summary>
    public void onConfirmClearSpeedAddCD() {
    	Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		GarageConfiguration config = new GarageConfiguration();
		int cdAccCost =  (int)config.GetCDByCar(uCar.userCarScale, uCar.accStarLevel);
		onConfirmClearCD(cdAccCost, uCar.CARID, CarProperty.ACC.ToString()); 		
    }
    
    /// <summary>
    /// Sends a tier-up request for one owned car with a count of 1; the reply is handled as
    /// CMD_UPGRADE_CAR.
    /// </summary>
    public void onCarUpgradeButtonTouched() {
    	Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.UPGRADE_CAR(StaticInfo.Setting.Uid, UriUtil.ITEM_TYPE[3], new string[]{uCar.CARID}, new int[]{1});
    }
	
	/// <summary>
	/// Buys the shown catalog car. It returns at once if the player already owns a car with that
	/// FileName.
	/// </summary>
	public void onBuyCar() {
    	Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number != -1)
			return;
		
		// FeeType 1 is checked against gold and 2 against diamonds. Any other FeeType skips both
		// checks and the request is sent.
		if (car.FeeType == 1 && StaticInfo.Setting.pn.gold < car.FeeValue) {
			NetworkMono.Show("确定", "对不起,你的金币不足\n\n确定购买？", null);
			return;
		}
		else if (car.FeeType == 2 && StaticInfo.Setting.pn.diamond < car.FeeValue) {
			// Two-button notice; the action passed for the second button does nothing.
			NetworkMono.Show("确定", "充值", "对不起,你的钻石不足\n\n确定购买？", null, ()=>{});
			return;
		}
		
    	// The buy request uses the catalog ID; the reply, handled as CMD_BUY_CAR, adds the new
    	// record to pcarList.
    	TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.BuyCar(StaticInfo.Setting.Uid, new string[]{car.ID});
    }
    
    /// <summary>
    /// Plays a UI effect. An inactive effect plays by being activated; an active one has all its
    /// particle systems, children included, stopped and restarted so it replays from the start.
    /// </summary>
    public void PlayUIEffect(GameObject effect) {
        if (effect == null)
            return;
        
        if (!effect.activeInHierarchy)
            effect.SetActive(true);      
        else {
            ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem p in pss) {
                p.Stop(true);
                p.Play(true);
            }
        }            
    }
    
    /// <summary>
    /// Deactivating after half a second lets the next call take the activation path again.
    /// </summary>
    IEnumerator PlayEnhanceAnimation() {
        PlayUIEffect(EnhanceEffect);
        yield return new WaitForSeconds(0.5f);
        EnhanceEffect.SetActive(false);
    }
    
    /// <summary>
    /// Shows the purchase banner: it scales in, holds for one second, scales back out over half a
    /// second, then hides.
    /// </summary>
    IEnumerator PlayBuyCarAnimation() {
    	BuySuccess.SetActive(true);
        PlayUIEffect(BuyCarEffect);
        TweenScale _scale = BuySuccess.GetComponent<TweenScale>();
        _scale.PlayForward();
        yield return new WaitForSeconds(1.0f);
        _scale.PlayReverse();
        yield return new WaitForSeconds(0.5f);
        BuySuccess.SetActive(false);
        BuySuccess.SetActive(false);
    }   
    
	/// <summary>
	/// Runs when a garage request answers, only for ConnectionSuccess; cmd 600 is buy car, 602 is stat
	/// upgrade, 603 is ending a cooldown early, 604 is raising the tier.
	/// </summary>
	private void onNetworkCallback(short cmd, NetState state, object obj){
        // Replies with any other state are ignored without a notice.
        if (state == NetState.ConnectionSuccess) {
            switch (cmd) {
 			case CMD.CMD_STRENGTHEN_CAR:			
                NET_STRENGTHEN_CAR strengThenCar = (NET_STRENGTHEN_CAR)obj;
                // result 0 is success. A null cooldown list is created here so the entry below can
                // be added.
                if (strengThenCar.result.result == 0) {
                	if (StaticInfo.Setting.pn.enhanceCDList == null) {
						StaticInfo.Setting.pn.enhanceCDList = new System.Collections.ArrayList();
					}
					GarageConfiguration config = new GarageConfiguration();
		            // The strengthened stat is found by substring in result.secret, tested in the
		            // order life, speed, acc, so the first of these words that appears wins.
		            if (strengThenCar.result.secret.ToLower().IndexOf("life") > -1) {
						int cdLifeCost = (int)config.GetCDByCar(strengThenCar.car.userCarScale, strengThenCar.car.lifeStarLevel);
                		Int64 m_Time = 0;
                		// result.text carries the new cooldown expiry; if it does not parse,
                		// m_Time stays 0.
                		Int64.TryParse(strengThenCar.result.text, out m_Time);
                		DateTime dt = UITool.LongToDataTime(m_Time);
                		// Seconds left until that expiry by server time. For example, an expiry
                		// 300 seconds ahead gives 300, and the row counts down from 300.
                		int m_Timer = (int)((dt - StaticInfo.ServerTime).TotalSeconds);
                		// The bar is redrawn from the returned car, so it already shows the new
                		// star level.
                		SetItemValue(ItemHP, (int)((strengThenCar.car.HP + strengThenCar.car.lifeStarLevel*strengThenCar.car.HP_Upgrade)*1.0f), 600.0f);	
                		SetCD(ItemHP, m_Timer, cdLifeCost);
                		// An existing entry for this car and stat type has its expiry updated;
                		// otherwise a new entry is appended, so the list keeps one entry per car
                		// and type.
                		bool hasFound = false;
                		foreach (PcarCDTime c in StaticInfo.Setting.pn.enhanceCDList) {
							if ((c.pcardId == strengThenCar.carid) && (c.type_int == 0)) {
								c.cdTime = m_Time;
								hasFound = true;
								break;
							}								
						}
						if (!hasFound) {
							PcarCDTime pcd = new PcarCDTime();
							pcd.cdTime = m_Time;
							pcd.pcardId = strengThenCar.car.CARID;
							pcd.type_int = 0;
							UnityEngine.Debug.Log(string.Format("Add PCARCDTIME {0} {1} {2}", pcd.pcardId, pcd.cdTime, pcd.type_int));
							StaticInfo.Setting.pn.enhanceCDList.Add(pcd);							
						}               		
		            } else if (strengThenCar.result.secret.ToLower().IndexOf("speed") > -1) {
						int cdSpeedCost = (int)config.GetCDByCar(strengThenCar.car.userCarScale, strengThenCar.car.speedStarLevel);
						Int64 m_Time = 0;
                		Int64.TryParse(strengThenCar.result.text, out m_Time);
                		DateTime dt = UITool.LongToDataTime(m_Time);
                		int m_Timer = (int)((dt - StaticInfo.ServerTime).TotalSeconds);	
						SetItemValue(ItemSpeed, (int)((strengThenCar.car.Speed + strengThenCar.car.speedStarLevel*strengThenCar.car.Speed_Upgrade)*3.0f), 618.0f);
                		SetCD(ItemSpeed, m_Timer, cdSpeedCost);
                		bool hasFound = false;
                		foreach (PcarCDTime c in StaticInfo.Setting.pn.enhanceCDList) {
							if ((c.pcardId == strengThenCar.carid) && (c.type_int == 1)) {
								c.cdTime = m_Time;
								hasFound = true;
								break;
							}								
						}
						if (!hasFound) {
							PcarCDTime pcd = new PcarCDTime();
							pcd.cdTime = m_Time;
							pcd.pcardId = strengThenCar.car.CARID;
							pcd.type_int = 1;
							UnityEngine.Debug.Log(string.Format("Add PCARCDTIME {0} {1} {2}", pcd.pcardId, pcd.cdTime, pcd.type_int));
							StaticInfo.Setting.pn.enhanceCDList.Add(pcd);							
						}
		            } else if (strengThenCar.result.secret.ToLower().IndexOf("acc") > -1) {
						int cdAccCost = (int)config.GetCDByCar(strengThenCar.car.userCarScale, strengThenCar.car.accStarLevel);
						Int64 m_Time = 0;
                		Int64.TryParse(strengThenCar.result.text, out m_Time);
                		DateTime dt = UITool.LongToDataTime(m_Time);
                		int m_Timer = (int)((dt - StaticInfo.ServerTime).TotalSeconds);
						SetItemValue(ItemSpeedAdd, (strengThenCar.car.Accelerated + strengThenCar.car.accStarLevel*strengThenCar.car.AcceleratedTime_Upgrade)*3, 189.0f);
                		SetCD(ItemSpeedAdd, m_Timer, cdAccCost);
                		bool hasFound = false;
                		foreach (PcarCDTime c in StaticInfo.Setting.pn.enhanceCDList) {
							if ((c.pcardId == strengThenCar.carid) && (c.type_int == 2)) {
								c.cdTime = m_Time;
								hasFound = true;
								break;
							}								
						}
						if (!hasFound) {
							PcarCDTime pcd = new PcarCDTime();
							pcd.cdTime = m_Time;
							pcd.pcardId = strengThenCar.car.CARID;
							pcd.type_int = 2;
							UnityEngine.Debug.Log(string.Format("Add PCARCDTIME {0} {1} {2}", pcd.pcardId, pcd.cdTime, pcd.type_int));
							StaticInfo.Setting.pn.enhanceCDList.Add(pcd);							
						}
		            }
		            // The returned car replaces the stored record with the same CARID, so the
		            // changeCar call below reads the new star levels.
		            for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
		            	if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, strengThenCar.car.CARID) == 0) {
		            		StaticInfo.Setting.pn.pcarList[i] = strengThenCar.car;
		            		break;
		            	}
		            }
		            StartCoroutine(PlayEnhanceAnimation()); 
					// The score is rebuilt from the record at selectCarIndex, set by the last
					// changeCar that found an owned car.
					PerformanceMath.CarMath_Garage((((UserPcar)StaticInfo.Setting.pn.pcarList[selectCarIndex]).CARID), true);
           	     	StaticInfo.PerformanceScore = PerformanceMath.PerformanceScore_Garage();
		            // Rebuilding the panel redoes every row's cooldown display from the list just
		            // updated.
		            changeCar(m_CarIndex);
                } else if (strengThenCar.result.result == 4) {
                    NetworkMono.Show("确定", "你还在CD时间中！", null);
                } else {       
                	NetworkMono.Show("确定", "异常！",null);
					Debug.Log("strengThenCar.result.result" + strengThenCar.result.result);                	
					Debug.Log("strengThenCar.result.result" + strengThenCar.result.secret);						
					Debug.Log("strengThenCar.result.result" + strengThenCar.result.text);	                	
                }
                break;
			case CMD.CMD_FNISH_CD:
                NET_FNISH_CD fnishCD = (NET_FNISH_CD)obj;
                // On success, removes the cooldown entries of the static uCar whose type matches
                // the stat named in fnishCD.text. && binds tighter than ||, so each of the three
                // lines is one type-and-word pair.
                if (fnishCD.result == 0) {
					for (int e = 0; e < StaticInfo.Setting.pn.enhanceCDList.Count; e++) {
						PcarCDTime _p = (PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[e];
						CarStrengthenableProperty c_proper = (CarStrengthenableProperty)_p.type_int;
						if (string.Compare(_p.pcardId, uCar.CARID) == 0) {
							if ((c_proper == 0) && (fnishCD.text.ToLower().IndexOf("life") > -1)
							|| ((c_proper == CarStrengthenableProperty.SPEED) && (fnishCD.text.ToLower().IndexOf("speed") > -1))
							|| ((c_proper == CarStrengthenableProperty.ACC) && (fnishCD.text.ToLower().IndexOf("acc") > -1))) {	
								UnityEngine.Debug.Log(string.Format("REMOVE PCARCDTIME {0} {1} {2}", _p.pcardId, _p.cdTime, _p.type_int));
								// RemoveAt(e--) keeps the loop from skipping the entry that moves
								// into slot e.
								StaticInfo.Setting.pn.enhanceCDList.RemoveAt(e--);	
							}							
						}						
					}
					GarageConfiguration config = new GarageConfiguration();
					// Cost and pieces are read for star level 0 here, unlike the upgrade handlers,
					// which pass the upgraded stat's star level.
					int pieces = config.GetPieceByCar(uCar.userCarScale, 0);
					int gold = config.GetGoldByCar(uCar.userCarScale,0);
					int speedpieces = 0;
					GameObject go = null;
					int o1 = 0;
					int o2 = 0;
          			// Picks the row by the same life, speed, acc substring order, and gathers
          			// pieces held plus current and next values for the material panel.
          			if (fnishCD.text.ToLower().IndexOf("life") > -1) {
			            ClearCD(ItemHP);
						go = ItemHP;
						speedpieces = StaticInfo.Setting.pn.lifePieces;
						o1 = (int)(uCar.HP + uCar.lifeStarLevel*uCar.HP_Upgrade);
						o2 = (int)(uCar.HP + (uCar.lifeStarLevel+1)*uCar.HP_Upgrade);
          			} else if (fnishCD.text.ToLower().IndexOf("speed") > -1) {
			            ClearCD(ItemSpeed);
						go = ItemSpeed;
						speedpieces = StaticInfo.Setting.pn.speedPieces;
						o1 = (int)(uCar.Speed + uCar.speedStarLevel*uCar.Speed_Upgrade);
						o2 = (int)(uCar.Speed + (uCar.speedStarLevel+1)*uCar.Speed_Upgrade);
          			} else if (fnishCD.text.ToLower().IndexOf("acc") > -1) {
			            ClearCD(ItemSpeedAdd);
						go = ItemSpeedAdd;
						speedpieces = StaticInfo.Setting.pn.accPieces;
						o1 = (int)(uCar.Accelerated + uCar.accStarLevel*uCar.AcceleratedTime_Upgrade);
						o2 = (int)(uCar.Accelerated + (uCar.accStarLevel+1)*uCar.AcceleratedTime_Upgrade);
          			}
          			// changeCar runs first and rebuilds every row. The preview below is then laid
          			// over the rebuilt row; with the two steps swapped, changeCar would hide the
          			// preview again.
          			changeCar(m_CarIndex);
          			if(go!=null){
						
						if (fnishCD.text.ToLower().IndexOf("life") > -1) {
							ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							
							ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(false);
							ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);
							UISprite sp = ItemHP.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
							sp.fillAmount = uCar.lifeStarLevel / 10.0f;		
							ItemHP.transform.FindChild("Upgrade").gameObject.SetActive(true);	
							ItemHP.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar.HP_Upgrade*(uCar.lifeStarLevel+1)+uCar.HP)*1.0f).ToString("0.");
						} else if (fnishCD.text.ToLower().IndexOf("speed") > -1) {
							ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							
							ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(false);
							ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);
							UISprite sp = ItemSpeed.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
							sp.fillAmount = uCar.speedStarLevel / 10.0f;
							ItemSpeed.transform.FindChild("Upgrade").gameObject.SetActive(true);
							ItemSpeed.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar.Speed_Upgrade*(uCar.speedStarLevel+1)+uCar.Speed)*3.0f).ToString("0.");
						} else if (fnishCD.text.ToLower().IndexOf("acc") > -1) {
							ItemHP.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemHP.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							ItemSpeed.transform.FindChild("Item-Progress").gameObject.SetActive(true);
							ItemSpeed.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(false);
							
							ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.SetActive(false);
							ItemSpeedAdd.transform.FindChild("Item-ProgressPreview").gameObject.SetActive(true);
							UISprite sp = ItemSpeedAdd.transform.FindChild("Item-ProgressPreview/FG").gameObject.GetComponent<UISprite>();
							sp.fillAmount = uCar.accStarLevel / 10.0f;
							ItemSpeedAdd.transform.FindChild("Upgrade").gameObject.SetActive(true);
							ItemSpeedAdd.transform.FindChild("Upgrade/Label").gameObject.GetComponent<UILabel>().text = ((uCar.AcceleratedTime_Upgrade*(uCar.accStarLevel+1)+uCar.Accelerated)*3.0f).ToString("0.0");
						}
						
						// The material panel appears only if changeCar left this row's Improve
						// button visible.
						ShowItemMaterial(go, gold, speedpieces, pieces,o1, o2);
          			}
                } else {
                	// Any nonzero result shows a single failure notice; the cooldown list is left
                	// untouched.
                	NetworkMono.Show("确定", "强化不成功！",null);
                }
                break;
             // On success, the stored record with the same CARID is replaced, then the panel, the
             // displayed car and its skin are refreshed. result 2 shows a gold notice, and other
             // results show nothing.
             case CMD.CMD_UPGRADE_CAR:
                NET_UPGRADE_CAR upgradeCar = (NET_UPGRADE_CAR)obj;
                if (upgradeCar.result.result == 0) {
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
                        if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, upgradeCar.car.CARID) == 0) {
                            StaticInfo.Setting.pn.pcarList[i] = upgradeCar.car;
                            changeCar(m_CarIndex);
                            CarShowScript.onButtonTouched(m_CarIndex, 0.0f);
                            CarShowScript.UpgradeSkin(upgradeCar.car.CarSkinID);
                            break;
                        }
                    }
                } else if (upgradeCar.result.result == 2) {
                	NetworkMono.Show("确定", "金币不足！", null);
                }
                break;
			case CMD.CMD_BUY_CAR:
                NET_BUY_CAR buyCar = (NET_BUY_CAR)obj;
                // On success, the new record is added and all cooldown entries with its CARID are
                // dropped, comparing case-insensitively.
                if (buyCar.result.result == 0) {
                	StaticInfo.Setting.pn.pcarList.Add(buyCar.mycar);
						if (StaticInfo.Setting.pn.enhanceCDList != null) {
							// r only advances when nothing was removed, because RemoveAt shifts
							// the next entry into slot r.
							for (int r = 0; r < StaticInfo.Setting.pn.enhanceCDList.Count; ) {
								if (string.Compare(((PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[r]).pcardId, buyCar.mycar.CARID, true) == 0) {
									UnityEngine.Debug.Log(string.Format("REMOVE PCARCDTIME {0} {1} {2}", 
										((PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[r]).pcardId, 
										((PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[r]).cdTime, 
										((PcarCDTime)StaticInfo.Setting.pn.enhanceCDList[r]).type_int));							
									StaticInfo.Setting.pn.enhanceCDList.RemoveAt(r);	
								} else {
									r++;
								}
							}
						}
	            	// Points m_CarIndex at the catalog car with the bought FileName; if none
	            	// matches, the index is left unchanged.
	            	for (int i = 0; i < StaticInfo.CarData.Length; i++) {
	            		if (string.Compare(StaticInfo.CarData[i].FileName, buyCar.mycar.FileName) == 0) {
	            			m_CarIndex = i;
	            			break;
	            		}
	            	}
				CarLock.SetActive(false);
				CarBuyButton.SetActive(false);
	           StartCoroutine(PlayBuyCarAnimation());	
	            // Resets the three rows and makes the new record the static uCar, so the onImprove
	            // methods can act on it at once.
	            SetNormalImprove(ItemHP);
	            SetNormalImprove(ItemSpeed);
	            SetNormalImprove(ItemSpeedAdd);	
	            uCar = GetUserPCarByName(buyCar.mycar.FileName);		
				Transform g = ItemHP.transform.FindChild("");			
                }
                break;
            }
		}
	}
	
	
	/// <summary>
	/// Marks the shown owned car as the current car. The UseCar request is sent, and the local
	/// current-car fields are set right away without waiting for its reply; unowned cars do
	/// nothing.
	/// </summary>
	public void selectCarOver (){
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		TheNet theNet = TheNet.CreateTheNet(new ANetworkData.ConnectedResult(onNetworkCallback));
		theNet.UseCar(StaticInfo.Setting.Uid,new string[]{uCar.CARID} , new int[]{ 1});
		
		// Every record with the selected FileName writes the same three fields, so the result is
		// the same as writing them once.
		for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
			UserPcar pcCar = (UserPcar)StaticInfo.Setting.pn.pcarList[i];
			
			if (pcCar.FileName == uCar.FileName)
			{
				StaticInfo.Setting.pn.currentCar = uCar.CARID;
				StaticInfo.CurrentPlayerID = (uCar.FileName );
				StaticInfo.Setting.CurrentCarMessage = pcCar;
			}
			
		}
	}
	
	//主机竞速界面判断车是否已经购买 购买过不显示购买按钮 未购买显示购买按钮
	public bool curCarIsBuy(){
	
		// Returns true only for an owned car whose CarType is 0 or 1; an empty catalog, an unowned
		// car or any other CarType gives false.
		Car[] c = StaticInfo.CarData;
       	if (c == null || c.Length == 0)
       		return  false;
      	Car car = c[m_CarIndex]; 
		int scar_number = -1;
		for (int s = 0; s < StaticInfo.Setting.pn.pcarList.Count; s++)
        {
			if (string.Compare((((UserPcar)StaticInfo.Setting.pn.pcarList[s]).FileName),car.FileName)==0)
            {
                scar_number = s;
                break;
            }
        }
		if (scar_number == -1)
			return false;
		UserPcar uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[scar_number];
		if(uCar.CarType == 0 || uCar.CarType == 1)
		{
			return true;
		}
		
		return false;
	
	
	}
	public void setGaragePeriGirlBtnIocn(){
		// bIsSignIn is set false just above the test, so the branch always runs, setting the
		// "jianyin" icon, hiding the name and level labels and showing the prompt label.
		bool bIsSignIn = false;
		if (!bIsSignIn) {
			meinvTouIcon.spriteName = "jianyin";
			meinvName.gameObject.SetActive(false);
			meinvLevel.gameObject.SetActive(false);
			dianjizhaungbei.gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// Slider callback: moves the row's cursor to x = 5 + value × 268, so a value of 0.5 puts it at
    /// 139 and a full bar at 273.
    /// </summary>
    public void onItemHPProgressValueChanged() {
    	float value = ItemHP.transform.FindChild("Item-Progress").gameObject.GetComponent<UISlider>().value;
    	ItemHP.transform.FindChild("Item-Progress/Cursor").localPosition = new Vector3(5.0f + value * 268.0f, 0, 0);
    }
    
    /// <summary>
    /// Same cursor placement for the speed row.
    /// </summary>
    public void onItemSpeedProgressValueChanged() {
    	float value = ItemSpeed.transform.FindChild("Item-Progress").gameObject.GetComponent<UISlider>().value;
    	ItemSpeed.transform.FindChild("Item-Progress/Cursor").localPosition = new Vector3(5.0f + value * 268.0f, 0, 0);
    }
    
    /// <summary>
    /// Same cursor placement for the acceleration row.
    /// </summary>
    public void onItemSpeedAddProgressValueChanged() {
    	float value = ItemSpeedAdd.transform.FindChild("Item-Progress").gameObject.GetComponent<UISlider>().value;
    	ItemSpeedAdd.transform.FindChild("Item-Progress/Cursor").localPosition = new Vector3(5.0f + value * 268.0f, 0, 0);
    }
    
    /// <summary>
    /// Same cursor placement for the controllability row.
    /// </summary>
    public void onItemAllProgressValueChanged() {
    	float value = ItemAll.transform.FindChild("Item-Progress").gameObject.GetComponent<UISlider>().value;
    	ItemAll.transform.FindChild("Item-Progress/Cursor").localPosition = new Vector3(5.0f + value * 268.0f, 0, 0);    
    }
}
