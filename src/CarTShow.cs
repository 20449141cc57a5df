/*
 * Drives the garage showroom's 3D car. It chooses which StaticInfo.CarData entry is shown, loads a
 * small window of neighbouring car bundles around it, and parents the instances under CarList.
 * Awake shows the player's current car; the left and right buttons step a wrapping index, and
 * onButtonTouched swaps the active instance, which Update then slides from an offset back to the
 * origin. A skin change requested while no car is active is kept in m_SkinID and applied once the
 * next car appears. Camera and light calls switch between the UI view, the free showroom view and
 * the nitrogen view through GarageCamera and CarLight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CarTShow : MonoBehaviour {
	/// <summary>
	/// Seconds the slide-in takes from the start offset to the origin; Update divides elapsed time
	/// by it.
	/// </summary>
	public const float CONST_SPEED = 0.3f;
	public const float CONST_ANIMATION = 0.2f;
    public enum LookPointPosition
    {
        eLPP_Left,
        eLPP_Center,
        eLPP_Right,
    }
    public GameObject Car;

	/// <summary>
	/// Asset bundle cachers of every car loaded. Entries are appended on each load, so a car loaded
	/// twice appears twice, and the list is only cleared in OnDestroy.
	/// </summary>
	List<AssetbundleCacher> carRes = new List<AssetbundleCacher>();

	public Transform CarList;
	public GameObject CarChangeSkinEffect;
	public Camera UICamera;
	public Camera ShowCamera;
	public Transform LookPoint;
	public Transform GarageCam;

	private GameObject m_LastCar = null;
	private int m_CarIndex = 0;
	private bool m_Round = false;
	private Vector3 m_Position;
	private Vector3 m_OriginalPosition;
	private float StartTime;
    private Vector3 LookPointTarget;
    
    private CarGarageUpgrade garages;
    private CarGarageEquipManage manager ;
    /// <summary>
    /// Pending skin id, -1 when none. It is set while Car is null and consumed in the
    /// onButtonTouched load callback.
    /// </summary>
    private int m_SkinID = -1;
	
	private bool m_loadOthers = false;
	public bool LoadOthers{ set{ m_loadOthers = value;} get{ return m_loadOthers;}}

    public void SetCarLookPoint(LookPointPosition position)
    {
        switch (position)
        {
            case LookPointPosition.eLPP_Left:
                garageCam.LookAtLeft();
                break;
            case LookPointPosition.eLPP_Center:
                garageCam.LookAtCenter();
                break;
            case LookPointPosition.eLPP_Right:
                garageCam.LookAtRight();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Looked up on each access, so GarageCam and Car must be set whenever the camera or the light
    /// is used.
    /// </summary>
    GarageCamera garageCam { get { return GarageCam.GetComponent<GarageCamera>(); } }
    CarLight carLight { get { return Car.GetComponentInChildren<CarLight>(); } }

	void Awake()
	{
        garages = FindObjectOfType(typeof(CarGarageUpgrade)) as CarGarageUpgrade;
        manager = FindObjectOfType(typeof(CarGarageEquipManage)) as CarGarageEquipManage;

        // Finds the player's current car by matching CARID to currentCar, then matches its
        // FileName against CarData. With no match, the first CarData entry and index 0 are used.
        Car[] allCar   = StaticInfo.CarData;
        if (allCar == null || allCar.Length == 0)
            return;
        string FileName = null;
        UserPcar uCar = null;
        for (int iLoop = 0; iLoop < StaticInfo.Setting.pn.pcarList.Count; iLoop++)
        {
            if(string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[iLoop]).CARID,StaticInfo.Setting.pn.currentCar) == 0)
            {
                uCar = (UserPcar)StaticInfo.Setting.pn.pcarList[iLoop];
                FileName = ((UserPcar)StaticInfo.Setting.pn.pcarList[iLoop]).FileName;
                break;
            }
        }

        Car firstCar = null;
        for (int iLoop = 0; iLoop < allCar.Length; iLoop++)
        {
            if (string.Compare(allCar[iLoop].FileName, FileName) == 0)
            {
                firstCar = allCar[iLoop];
                m_CarIndex = iLoop;
                break;
            }
        }
        if (firstCar == null)
        {
            firstCar = allCar[0];
            m_CarIndex = 0;
        }
		// Only this one car is loaded at startup; its neighbours are loaded later by ChangeCarTo.
		LoadCar(firstCar.FileName,  delegate(object sender, EventArgs e) {
			carRes.Add(UIPrefabManager.share.GetAssetbundleCacher(firstCar.FileName));
			GameObject firstCarInstance = UIPrefabManager.share.Create(firstCar.FileName);
			configureCar(firstCar.FileName, firstCarInstance);
			Car = firstCarInstance;

            // Car was assigned just before, so ChangeSkin applies the skin directly. Without an
            // owned car, skin 0 is used.
            ChangeSkin(uCar != null ? uCar.CarSkinID:0);

			Car.SetActive(true);
		});
	}

	void OnDestroy() {
		carRes.Clear();
	}

	/// <summary>
	/// Keeps loaded a window of loadMax+1 cars centered on _index, wrapping at both ends, and
	/// destroys instances outside it. Example: with 10 cars, index 0 and loadMax 4, the start is -2
	/// and the indices are 8, 9, 0, 1, 2.
	/// </summary>
	void ChangeCarTo(int _index, EventHandler callback) {
		List<int> indexNeedToLoad = new List<int>();
		// Devices reporting at least 2000 total memory keep two cars on each side; all others keep
		// one.
		int loadMax = Device.TotalMemory >= 2000 ? 4 : 2;
		_index -= loadMax / 2;
		
		for(int iLoop=0 ; iLoop <= loadMax; iLoop++) {
			int tmpIndex = _index;
			// Wraps only once, which holds while loadMax/2 is smaller than the car count.
			if(_index + iLoop < 0) {
				tmpIndex = StaticInfo.CarData.Length + _index + iLoop;
			} else if(_index + iLoop >= StaticInfo.CarData.Length) {
				tmpIndex = _index + iLoop - StaticInfo.CarData.Length;
			} else {
				tmpIndex = _index + iLoop;
			}
			indexNeedToLoad.Add(tmpIndex);
		}
		
		List<string> carsNeedToLoad = new List<string>();
		for(int iLoop = 0 ; iLoop < StaticInfo.CarData.Length; iLoop++) {
			Car car = StaticInfo.CarData[iLoop];
			if(indexNeedToLoad.Contains(iLoop)) {
				carsNeedToLoad.Add(car.FileName);
			} else {
				Transform tmpTransform = this.CarList.FindChild(car.FileName);
				if(tmpTransform != null)
					Destroy(tmpTransform.gameObject);
			}
		}
		
		// Once loading finishes, children already under CarList are reused and only missing cars
		// are instantiated, inactive. The callback runs after all are in place.
		UIPrefabManager.share.LoadCarsAtOnce(carsNeedToLoad.ToArray(), delegate (object sender, EventArgs e) {
			foreach(string path in carsNeedToLoad.ToArray()) {
				carRes.Add(UIPrefabManager.share.GetAssetbundleCacher(path));
			}
			for(int iLoop = 0; iLoop < carsNeedToLoad.Count; iLoop++){
				Transform tmpTransform = this.CarList.FindChild(carsNeedToLoad[iLoop]);
				if(tmpTransform == null) {
					GameObject carInstance = UIPrefabManager.share.Create(carsNeedToLoad[iLoop]);
					configureCar (carsNeedToLoad[iLoop], carInstance);
					carInstance.SetActive(false);
				}
			}
			callback(null, EventArgs.Empty);
		});
	}

    /// <summary>
    /// Uses the same lookup as Awake but shows the car through onButtonTouched with a zero offset,
    /// so it appears at the origin. Returns its file name, or null when CarData is empty.
    /// </summary>
    public string ResetShowDefaultCar()
    {
        Car[] allCar = StaticInfo.CarData;
        if (allCar == null || allCar.Length == 0)
            return null;
        string FileName = null;
        for (int iLoop = 0; iLoop < StaticInfo.Setting.pn.pcarList.Count; iLoop++)
        {
            if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[iLoop]).CARID, StaticInfo.Setting.pn.currentCar) == 0)
            {
                FileName = ((UserPcar)StaticInfo.Setting.pn.pcarList[iLoop]).FileName;
                break;
            }
        }

        Car firstCar = null;
        for (int iLoop = 0; iLoop < allCar.Length; iLoop++)
        {
            if (string.Compare(allCar[iLoop].FileName, FileName) == 0)
            {
                firstCar = allCar[iLoop];
                m_CarIndex = iLoop;
                break;
            }
        }
        if (firstCar == null)
        {
            firstCar = allCar[0];
            m_CarIndex = 0;
        }
        onButtonTouched(m_CarIndex, 0);
        return firstCar.FileName;
    }

	void LoadCar(string fileName, EventHandler callback) {
		UIPrefabManager.share.LoadCarsAtOnce(new string[]{fileName}, callback);
	}

	/// <summary>
	/// Names the instance after its file so getCarTransform and CarList.FindChild can find it
	/// later.
	/// </summary>
	void configureCar(string fileName, GameObject firstCarInstance) {
		firstCarInstance.name   = fileName;
		firstCarInstance.transform.parent        = CarList.transform;
		firstCarInstance.transform.localPosition = Vector3.zero;
		firstCarInstance.transform.localScale    = Vector3.one;
		
		CarGarageEquipWeapon tempWeapon = firstCarInstance.GetComponent("CarGarageEquipWeapon") as CarGarageEquipWeapon;
		if(tempWeapon != null){
			tempWeapon.manage = manager;
			// Grows the manager's weapon array by one and appends this car's weapon, starting a
			// one-element array when it is null. The nitrogen block below follows the same
			// pattern.
			CarGarageEquipWeapon[] weapons = new CarGarageEquipWeapon[manager.equipWeapon == null? 1 : manager.equipWeapon.Length + 1];
			int index = 0;
			if(manager.equipWeapon != null){
				Array.Copy(manager.equipWeapon , 0 , weapons , 0 , manager.equipWeapon.LongLength);
				index = manager.equipWeapon.Length;
			}
			weapons[index] = tempWeapon;
			manager.equipWeapon  = weapons;
			tempWeapon.enabled = true;
		}
		
		CarGarageEquipNitrogen tempNitrogen = firstCarInstance.GetComponent("CarGarageEquipNitrogen") as CarGarageEquipNitrogen;
		if(tempNitrogen != null){
			tempNitrogen.manage = manager;
			CarGarageEquipNitrogen[] nitrogens = new CarGarageEquipNitrogen[manager.equipNitrogens == null? 1 : manager.equipNitrogens.Length + 1];
			int index = 0;
			if(manager.equipNitrogens != null){
				Array.Copy(manager.equipNitrogens , 0 , nitrogens , 0 , manager.equipNitrogens.LongLength);
				index = manager.equipNitrogens.Length;
			}
			nitrogens[index] = tempNitrogen;
			manager.equipNitrogens  = nitrogens;
			tempNitrogen.enabled = true;
		}
		// Records the local origin just assigned; Update slides cars toward it.
		m_OriginalPosition = firstCarInstance.transform.localPosition;
	}
	
	public void onShowCarButtonTouched()
	{
		// The showroom view opens only while both arrow buttons of CarGarageUpgrade are active.
		if (garages.LeftButton.activeInHierarchy && garages.RightButton.activeInHierarchy)
        {
			StartTime = Time.time;
			ShowCar();
		}
	}
	
	
	void Update(){
		if(UICamera == null)
			return;
		// Update acts only while this object's camera is enabled and a car is shown.
		if(!gameObject.camera.enabled)
			return;
		if(Car == null)
			return;
		if(!m_Round)
		{
			// Example: 0.15 s after StartTime gives 0.5, halfway. Lerp caps at 1, and m_Round then
			// stops further moves until the next car change.
			float timePercent = (Time.time - StartTime) / CONST_SPEED;
			if(timePercent > 0)
			{
				Car.transform.localPosition = Vector3.Lerp(m_Position, m_OriginalPosition, timePercent);
				if(timePercent >= 1)
				{
					m_Round = true;
				}
			}
		}
		if(Car == null)
			return ;
		if(m_LastCar != Car)
		{
			m_LastCar = Car;
		}
    }
	
	/// <summary>
	/// Hands rendering from the UI camera to the show camera and brightens the car; ShowUI reverses
	/// this with a sound effect and dark lighting.
	/// </summary>
	public void ShowCar()
	{
		UICamera.enabled = false;
		ShowCamera.gameObject.SetActive(true);
		ShowCamera.enabled = true;
		StartTime = Time.time;

		garageCam.SwitchFreeView();
        carLight.EnableBrightLight();
	}

	public void ShowUI() {
		StaticInfo.UIMusicSource.PlayEffect(50);
		UICamera.enabled = true;
		ShowCamera.gameObject.SetActive(false);
		ShowCamera.enabled = false;
		StartTime = Time.time;

		garageCam.UndoSwitchView();
        carLight.EnableDarkLight();
	}
	
	Car mc;
	/// <summary>
	/// Ignores out-of-range indices. Car is cleared before the asynchronous load so that skin
	/// requests made during loading are deferred, and mc holds the target car for the callback.
	/// </summary>
	public void onButtonTouched(int index, float offsetX = 0f)
	{
		if(index < 0 || index >= StaticInfo.CarData.Length)
			return ;
		Car[] allCar = StaticInfo.CarData;
		if(Car != null)
			Car.SetActive(false);
		
		this.mc = allCar[index];
		this.Car = null;
		//check is exising;
		ChangeCarTo(index, delegate (object sender, EventArgs ex){
			Transform carInstance = getCarTransform(mc.FileName);
			if(carInstance != null)
			{
				Car = carInstance.gameObject;
				Car.SetActive(true);
				// Places the car offsetX from its origin and restarts the slide timer. The left
				// and right buttons pass 850 and -850, so the car enters from the right or the
				// left side respectively.
				Car.transform.localPosition = new Vector3(m_OriginalPosition.x + offsetX, m_OriginalPosition.y, m_OriginalPosition.z);
				m_Round = false;
				m_Position = Car.transform.localPosition;
				// ViewType 2 uses the robot camera view; any other value uses the car view.
				if(mc.ViewType == 2) {
					garageCam.SwitchRobotView();
				} else {
					garageCam.SwitchCarView();	
				}
					
				StartTime = Time.time;
				// Passes on the pending skin id, which is -1 when none was stored.
				ChangeSkin(m_SkinID);
			}
		});
	}
	
	/// <summary>
	/// Linear search for an exact, case-sensitive name among CarList's direct children; returns
	/// null when absent.
	/// </summary>
	Transform getCarTransform(string FileName)
	{
		for(int iLoop = 0 ; iLoop < CarList.childCount; iLoop++)
		{
			Transform tmp = CarList.GetChild(iLoop);
			if(string.Compare(tmp.name, FileName) == 0)
			{
				return tmp;
			}
		}
		return null;
	}

	public int GetNumberLevelByCarScale(string CarScale)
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

	public int curNitrogensLevel { get; set; }

	/// <summary>
	/// Moves the camera to the nitrogen view and fires all registered car nitrogens at
	/// curNitrogensLevel; StopN2OStatus only ends the camera view.
	/// </summary>
	public void PlayN2OStatus() {
		garageCam.MoveToN2OView();
		
		CarGarageEquipManage.Instance().OpenAllCarNitrogens(curNitrogensLevel);
	}
	
	public void StopN2OStatus() {
		garageCam.EndN2OView();
	}
	/// <summary>
	/// With no active car the id is stored for later. Otherwise it is applied through the car's
	/// CarSkin and the pending id is reset to -1.
	/// </summary>
	public void ChangeSkin(int nSkinID)
	{
		if(Car == null)
		{
			m_SkinID = nSkinID;
			return ;
		}
		Car.GetComponent<CarSkin>().ChangeSkin(nSkinID);
		m_SkinID = -1;
	}

    /// <summary>
    /// Stores the pending id without applying it; it takes effect on the next car change.
    /// </summary>
    public void SetCurrentSkinId(int id)
    {
        m_SkinID = id;
    }

    public void UpgradeSkin(int nSkinID)
    {
        ChangeSkin(nSkinID);
    }

	/// <summary>
	/// Restarts the particles if the effect is already showing, otherwise activates it. Either way,
	/// it is hidden again after five seconds.
	/// </summary>
	IEnumerator ChangeSkinEffectAnimation() 
	{
		if(!CarChangeSkinEffect.activeInHierarchy) {
			CarChangeSkinEffect.SetActive(true);
		} else {
			foreach(ParticleSystem ps in CarChangeSkinEffect.GetComponentsInChildren<ParticleSystem>()) {
				ps.Stop(true);
				ps.Play(true);
			}
		}
		yield return new WaitForSeconds(5.0f);
		CarChangeSkinEffect.SetActive(false);
	}

	public void onLeftButtonTouched()
	{
		if(StaticInfo.CarData == null || StaticInfo.CarData.Length == 0)
				return ;
		// Steps backward with wraparound, so index 0 goes to the last car.
		if(m_CarIndex == 0)
			m_CarIndex = StaticInfo.CarData.Length - 1;
		else
			m_CarIndex --;
		onButtonTouched(m_CarIndex, 850f);
		
	}
	
	public void onRightButtonTouched()
	{
		if(StaticInfo.CarData == null || StaticInfo.CarData.Length == 0)
			return ;
		// Steps forward with wraparound, so the last car goes to index 0.
		if(m_CarIndex == StaticInfo.CarData.Length - 1)
			m_CarIndex = 0;
		else
			m_CarIndex ++;
		onButtonTouched(m_CarIndex, -850f);
	}
}
