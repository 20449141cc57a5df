/*
 * Runs the garage weapon window. Start asks WeaponNet for weapon data and preloads two effects.
 * AllInit builds the UI prefab, wires its buttons and first shows the equipped weapon, an owned
 * one, or the first catalog entry. The left and right buttons step through weapon types, keeping
 * the 1-based weaponTypeID and the 0-based icon_Index in step: an owned type asks WeaponNet for
 * upgrade info, an unowned type is drawn at once from its catalog entry. Buying, strengthening and
 * level upgrades check diamonds, gold and materials on the client before calling WeaponNet, and
 * leaving removes the two global handlers added in Start and destroys the 3D scene and UI.
 */
using System;
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    private const string BasePath_UI = "UI/Car/";
    /// <summary>
    /// Used as a key both to load and create the effect in Start and to release the prefab in
    /// UserEquipWeapon, so the two uses must stay the same string.
    /// </summary>
    public const string BUYSUCCESSEEFFECT = "E_UI2_11";  //购买成功后特效
    public const string UPGRADEEFFECT = "E_UI2_12"; //升级特效

    /// <summary>
    /// Found in Start; every list, cost record and request in this class goes through it, so
    /// nothing here works before Start has run.
    /// </summary>
    WeaponNet net;
    /// <summary>
    /// Compared with int.Parse of each weapon's id string, so catalog and owned ids must be numeric
    /// text. It is always icon_Index + 1 after InitView picks an owned weapon and after each arrow
    /// press.
    /// </summary>
    int weaponTypeID = 1;//武器种类 1-机枪 2-导弹 3-激光
    public GameObject UIObj;//UI物体
    public GameObject GarageScene_3D;
    public GameObject TopMessageObj;
    UISkipScript.Type skipType;
    public int Temp_Atk;//购买武器返回来的
    /// <summary>
    /// Started inactive in Start; UpgradeLevel switches it off again on its early-exit paths.
    /// </summary>
    public GameObject WaitCollider;     //购买成功后点击屏蔽碰撞体

    //开启购买成功与强化成功的特效
    public GameObject BuyEFAnchor;
    public GameObject UpgradeEFAnchor;
    /// <summary>
    /// Stays null until the asynchronous load in Start finishes and creates the instance.
    /// </summary>
    public GameObject EffectBuy;
    public GameObject EffectIntensify;
    /*****UI缓存变量****/
    int icon_Index;//当前武器的处于的位置
    UILabel WeaponName;//武器名字
    UILabel WeaponMessageDis;//武器的信息描述
    GameObject WeaponLock;//武器选择锁
    GameObject WeaponScale;//武器等级图标
    UILabel WeaponAttckLabel;//武器攻击力
    UILabel IntensifyCostNum;//武器强化需要的费用
    UILabel IntensifyMaterialNum;//武器强化需要的材料
    /// <summary>
    /// One pip per strength level. SetStrengthLevel indexes it by level, so it needs at least as
    /// many entries as the highest strength level.
    /// </summary>
    GameObject[] intensifyLevelViews;//强化等级的view
    UILabel BuyCost;//物品购买的价格
    UILabel UpgradeCost;//升级需要的Gold的Label
    UILabel UpgradeMaterialCost;//需要的材料
    //强化页面需要的数据
    public RecordUpgradeCount recordUpgrade;
    /// <summary>
    /// Set by IntensifyBtnEven to the owned weapon of the shown type; the enhance request callback
    /// reads its id later.
    /// </summary>
    UserWeapon currenWeapon;
    /*****缓存变量结束*****/

    // Use this for initialization
    void Start()
    {
        // Added at run time rather than set in the editor, so every window gets its own upgrade
        // counter.
        recordUpgrade = gameObject.AddComponent<RecordUpgradeCount>();
        WaitCollider = GameObject.Find("UIWeaponWindow/WaitingCollider");
        WaitCollider.SetActive(false);
        net = GameObject.Find("NetScript").GetComponent<WeaponNet>();
        // Only sends the request; the lists on net may still be null or empty when InitView runs.
        net.WeaponMessage();
        // Both handlers are removed again in BackEvent and in UserEquipWeapon.
        MainLineTaskStatic.skipFrontCallback += UpdateWeaponWeapper;
        CallBackGrobal.onUserPropertyChanged += _UserPropertyChangedCallback;
        // Both effect loads complete asynchronously; each instance is parented under its anchor,
        // centred, and kept hidden until a purchase or upgrade shows it.
        UIPrefabManager.share.LoadEffect(BUYSUCCESSEEFFECT, delegate(object sender, EventArgs e)
        {
            GameObject nextEffet = UIPrefabManager.share.Create(BUYSUCCESSEEFFECT);
            nextEffet.transform.parent = BuyEFAnchor.transform;
            nextEffet.transform.localPosition = Vector3.zero;
            EffectBuy = nextEffet;
            EffectBuy.SetActive(false);

        });
        UIPrefabManager.share.LoadEffect(UPGRADEEFFECT, delegate(object sender, EventArgs e)
        {
            GameObject nextEffet = UIPrefabManager.share.Create(UPGRADEEFFECT);
            nextEffet.transform.parent = UpgradeEFAnchor.transform;
            nextEffet.transform.localPosition = Vector3.zero;
            EffectIntensify = nextEffet;
            EffectIntensify.SetActive(false);
        });

    }

    /// <summary>
    /// Recolors the cost label for the shown weapon when the player's currency changes: red
    /// (232,46,26) when it can't be afforded, brown (125,53,4) otherwise. Owned weapons compare the
    /// strengthen cost with gold; unowned ones compare the catalog price with diamonds.
    /// </summary>
    void _UserPropertyChangedCallback(object sender, System.EventArgs e){
        // If an owned weapon matches, the method returns after recoloring; the catalog loop below
        // runs only for unowned or unlisted types.
        if(net.UserWeaponList != null){
            for (int i = 0; i < net.UserWeaponList.Count; i++)
            {
                if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
                {
                    WeaponUpgradeInfo weaponUpgradeInfo = net.weaponUpgradeInfoMessage;//获取强化所需的费用,下一次的攻击力，已有材料，需要材料
                    if (weaponUpgradeInfo.costValue > StaticInfo.Setting.pn.gold)
                    {
                        IntensifyCostNum.color = new Color(232 / 255.0f, 46 / 255.0f, 26 / 255.0f);
                    }
                    else
                    {
                        IntensifyCostNum.color = new Color(125 / 255.0f, 53 / 255.0f, 4 / 255.0f);
                    }
                    return;
                }
            }
        }
        for (int i = 0; i < net.ConfigurationWeaponList.Count; i++)
        {
            if (int.Parse(net.ConfigurationWeaponList[i].id) == weaponTypeID)
            {
                if (net.ConfigurationWeaponList[i].diamond > StaticInfo.Setting.pn.diamond)
                {
                    BuyCost.color = new Color(232 / 255.0f, 46 / 255.0f, 26 / 255.0f);
                }
                else
                {
                    BuyCost.color = new Color(125 / 255.0f, 53 / 255.0f, 4 / 255.0f);
                }
                break;
            }
        }
        
    }
    public void AllInit()
    {
        InitWindow();
    }

    /// <summary>
    /// The GarageWeapon prefab is loaded and wired only once, while UIObj is still null. The top
    /// message bar below is created on every call.
    /// </summary>
    private void InitWindow()
    {
        if(UIObj == null)
        {
            //3d模型控制器
            string[] loadlist = new string[1]{
				"GarageWeapon"
			};
            // Everything that touches UIObj has to happen inside this callback, because the prefab
            // is loaded asynchronously.
            UIPrefabManager.share.LoadPrefabsAtOnce(loadlist, delegate(object sender, EventArgs e)
            {
                UIObj = UIPrefabManager.share.Create("GarageWeapon");
                UIObj.transform.parent = GameObject.Find("UIWeaponWindow/CenterAnchor").transform;
                UIObj.transform.localScale = new Vector3(1, 1, 1);
                UIObj.transform.localPosition = new Vector3(1, 1, 1);
                InitBtn();
                InitView();
                // All five UIAnchors get the window's own camera so they are positioned against it
                // and not against another camera in the scene.
                UIObj.GetComponent<WeaponUIObj>().CenterAnchor.GetComponent<UIAnchor>().uiCamera = GameObject.Find("WeaponUICamera").camera;
                UIObj.GetComponent<WeaponUIObj>().LeftAnchor.GetComponent<UIAnchor>().uiCamera = GameObject.Find("WeaponUICamera").camera;
                UIObj.GetComponent<WeaponUIObj>().RightAnchor.GetComponent<UIAnchor>().uiCamera = GameObject.Find("WeaponUICamera").camera;
                UIObj.GetComponent<WeaponUIObj>().ButtonLeftAnchor.GetComponent<UIAnchor>().uiCamera = GameObject.Find("WeaponUICamera").camera;
                UIObj.GetComponent<WeaponUIObj>().ButtonRightAnchor.GetComponent<UIAnchor>().uiCamera = GameObject.Find("WeaponUICamera").camera;
                // Invoke by method name: checkguide runs half a second after the UI is built.
                Invoke("checkguide", 0.5f);
            });
        }

        // A new copy of the shared template is made and placed under the window's top anchor.
        // TopMessageControl then gets its camera through a static field.
        TopMessageObj = UnityEngine.Object.Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.SetActive(true);
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("UIWeaponWindow/WeaponTopAnchor").transform;
        TopMessageObj.transform.localScale = Vector3.one;

        TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("WeaponUICamera");
    }
    //初始化所有的button
    private void InitBtn()
    {
        // The first six listeners are set with =, which replaces any handler already there.
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().BackBtn).onClick = BackEvent;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn).onClick = LeftSelectBtnEven;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().RightSelectBtn).onClick = RightSelectBtnEven;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().BuyBtn).onClick = BuyBtnEven;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().BtnIntensify).onClick = IntensifyBtnEven;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().UpgradeLevel).onClick = UpgradeLevel;

        // These three use +=, so each extra call of InitBtn would add another handler to the cost
        // and close buttons.
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().CostButton).onClick += CostWeapon;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().CloseButton).onClick += Close_TipCostWindow;
        UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().CloseBG).onClick += Close_TipCostWindow;
    }
    //初始化所有的视图
    private void InitView()
    {
        // Caches the labels and objects of the prefab, then picks the weapon to show first, in
        // this order: the equipped weapon; else, with no owned weapons, type 1 from the catalog;
        // else the owned weapon whose id matches userCurrentWeaponID.
        Debug.LogError("isinitDome");
        WeaponName = UIObj.GetComponent<WeaponUIObj>().WeaponName.GetComponent<UILabel>();
        WeaponLock = UIObj.GetComponent<WeaponUIObj>().WeaponLock;
        WeaponScale = UIObj.GetComponent<WeaponUIObj>().WeaponLevel;
        WeaponMessageDis = UIObj.GetComponent<WeaponUIObj>().WeaponDescribe.GetComponent<UILabel>();
        WeaponAttckLabel = UIObj.GetComponent<WeaponUIObj>().WeaponAttckLabel.GetComponent<UILabel>();
        IntensifyCostNum = UIObj.GetComponent<WeaponUIObj>().IntensifyCostNum.GetComponent<UILabel>();
        IntensifyMaterialNum = UIObj.GetComponent<WeaponUIObj>().IntensifyMaterialNum.GetComponent<UILabel>();
        intensifyLevelViews = UIObj.GetComponent<WeaponUIObj>().intensifyLevelViews;
        BuyCost = UIObj.GetComponent<WeaponUIObj>().BuyBtnCostNum.GetComponent<UILabel>();
        UpgradeCost = UIObj.GetComponent<WeaponUIObj>().UpgradeLevelCost.GetComponent<UILabel>();
        UpgradeMaterialCost = UIObj.GetComponent<WeaponUIObj>().UpgradeMaterialCost.GetComponent<UILabel>();
        //修改ipad上武器左边按钮的位置
        if ((float)Screen.width / (float)Screen.height < 1.54f)
        {
            UIEventListener.Get(UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn).GetComponent<UIAnchor>().relativeOffset.x = -0.52f;
        }
        //绑定加载的特效anchor
        BuyEFAnchor.GetComponent<UIAnchor>().container = WeaponLock;
        UpgradeEFAnchor.GetComponent<UIAnchor>().container = UIObj.GetComponent<WeaponUIObj>().Backgroud_weapon;
        //初始化显示那个武器
        if (StaticInfo.Setting.pn.userCurrentWeapon == null)
        {
            if (net.UserWeaponList == null)
            {
                // icon_Index keeps its default 0 here, matching type 1.
                weaponTypeID = 1;

                UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn.SetActive(false);
                for (int i = 0; i < net.ConfigurationWeaponList.Count; i++)
                {
                    if (int.Parse(net.ConfigurationWeaponList[i].id) == weaponTypeID)
                    {
                        UIWeaponConfigration(net.ConfigurationWeaponList[i]);
                        break;
                    }
                }
            }
            else
            {
                // If nothing matches userCurrentWeaponID, no weapon is drawn and the defaults stay
                // in place.
                for (int i = 0; i < net.UserWeaponList.Count; i++)
                {
                    if (net.UserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                    {
                        weaponTypeID = int.Parse(net.UserWeaponList[i].id);
                        icon_Index = weaponTypeID - 1;
                        if (weaponTypeID == 1)
                        {
                            UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn.SetActive(false);
                            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GatlingGun);
                        }
                        else if (weaponTypeID == 2)
                        {
                            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GuidedMissile);
                        }
                        else if (weaponTypeID == 3)
                        {
                            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.LaserGun);
                        }
                        if (net.ConfigurationWeaponList.Count == weaponTypeID)
                        {
                            UIObj.GetComponent<WeaponUIObj>().RightSelectBtn.SetActive(false);
                        }
                        UserWeapon userWeapon = net.UserWeaponList[i];
                        // Uses whatever upgrade info net holds at this moment; the helper redraws
                        // the owned view from the weapon and that info.
                        WeaponUpgradeInfo weaponUpgradeInfoMessage = net.weaponUpgradeInfoMessage;//获取强化所需的费用,下一次的攻击力，已有材料，需要材料
                        UIWeaponOwnMessage(userWeapon, weaponUpgradeInfoMessage);
                        break;
                    }
                }
            }
        }
        else
        {
            //有装备，默认显示装备的那个武器
            for (int i = 0; i < net.UserWeaponList.Count; i++)
            {
                if (net.UserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeapon.weapondId))
                {
                    weaponTypeID = int.Parse(net.UserWeaponList[i].id);
                    icon_Index = weaponTypeID - 1;
                    if (weaponTypeID == 1)
                    {
                        UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn.SetActive(false);
                        CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GatlingGun);
                    }
                    else if (weaponTypeID == 2)
                    {
                        CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GuidedMissile);
                    }
                    else if (weaponTypeID == 3)
                    {
                        CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.LaserGun);
                    }
                    if (net.ConfigurationWeaponList.Count == weaponTypeID)
                    {
                        UIObj.GetComponent<WeaponUIObj>().RightSelectBtn.SetActive(false);
                    }
                    UserWeapon userWeapon = net.UserWeaponList[i];
                    WeaponUpgradeInfo weaponUpgradeInfoMessage = net.weaponUpgradeInfoMessage;//获取强化所需的费用,下一次的攻击力，已有材料，需要材料
                    UIWeaponOwnMessage(userWeapon, weaponUpgradeInfoMessage);
                    break;
                }
            }
        }
    }
    //返回按钮
    private void BackEvent(GameObject btn)
    {
        // The handlers are removed before leaving so that later global events don't reach this
        // window after it is destroyed.
        MainLineTaskStatic.skipFrontCallback -= UpdateWeaponWeapper;
        CallBackGrobal.onUserPropertyChanged -= _UserPropertyChangedCallback;
        StaticInfo.UIMusicSource.PlayEffect(50);
        // With no owned weapons there is nothing to equip, so the window is torn down at once.
        if (net.UserWeaponList == null)
        {
            Debug.Log("退出");
            UnityEngine.Object.Destroy(GarageScene_3D);
            UnityEngine.Object.Destroy(UIObj);
            CarGarageEquipManage.Instance().CloseAllWeapon();
            UISkipScript.ReturnLastScene();
        }
        else
        {
            // With owned weapons the teardown here runs only if UpdateWeapon returns true.
            // UserEquipWeapon performs the same teardown and also records the equipped weapon.
            if (UpdateWeapon())
            {
                UnityEngine.Object.Destroy(GarageScene_3D);
                UnityEngine.Object.Destroy(UIObj);
                CarGarageEquipManage.Instance().CloseAllWeapon();
                UISkipScript.ReturnLastScene();
            }
        }
    }
    /// <summary>
    /// Hooked to skipFrontCallback in Start; it skips the equip request when the player owns no
    /// weapons.
    /// </summary>
    private void UpdateWeaponWeapper()
    {
        if (net.UserWeaponList != null)
            UpdateWeapon();
    }
    //保存装备武器的设置
    private bool UpdateWeapon()
    {
        // Sends the equip request for the owned weapon of the shown type. When that type isn't
        // owned, it falls back to the last owned weapon. Example: the player owns types 1 and 2
        // and is viewing 3, so i=0 fails, i=1 is the last index and list[1] is equipped. The
        // returned flag is false once a request has been sent.
        bool FromMission = true;
        for (int i = 0; i < net.UserWeaponList.Count; i++)
        {
            if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
            {
                FromMission = false;
                net.EquipUserWeapon(net.UserWeaponList[i].weapondId);
                break;
            }
            else if (i == net.UserWeaponList.Count - 1)
            {
                FromMission = false;
                net.EquipUserWeapon(net.UserWeaponList[net.UserWeaponList.Count - 1].weapondId);
            }
        }
        // Reached only when the loop didn't run, which means an empty list.
        if (FromMission)
        {
            FromMission = false;
            net.EquipUserWeapon(net.UserWeaponList[net.UserWeaponList.Count - 1].weapondId);
            Debug.Log(weaponTypeID);
        }
        return FromMission;
    }
    //左按钮
    private void LeftSelectBtnEven(GameObject btn)
    {
        // The wait started here is closed by UIWeaponOwnMessage or UIWeaponConfigration, both of
        // which call NetworkMono.CloseWait.
        NetworkMono.StartWait();
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (!UIObj.GetComponent<WeaponUIObj>().RightSelectBtn.activeSelf)
        {
            UIObj.GetComponent<WeaponUIObj>().RightSelectBtn.SetActive(true);
        }
        // Both counters move together so that icon_Index stays weaponTypeID - 1; at index 0 there
        // is nothing further left, so the arrow hides itself.
        icon_Index--;
        weaponTypeID--;
        if (icon_Index == 0)
        {
            btn.SetActive(false);
        }
        if (weaponTypeID == 1)
        {

            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GatlingGun);
        }
        else if (weaponTypeID == 2)
        {
            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GuidedMissile);
        }
        else if (weaponTypeID == 3)
        {
            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.LaserGun);
        }
        // An owned weapon asks for upgrade info, in "upgrade" mode at max strength and "strength"
        // mode otherwise. It then returns, leaving the redraw to whatever handles that answer.
        // Unowned types fall through to the catalog view.
        if (net.UserWeaponList != null)
        {
            for (int i = 0; i < net.UserWeaponList.Count; i++)
            {
                if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
                {
                    if (net.UserWeaponList[i].strengthLevel == net.UserWeaponList[i].maxStrengthLevel)
                    {
                        net.UpgradeInfo(net.UserWeaponList[i].weapondId, "upgrade", net.UserWeaponList[i]);
                    }
                    else
                    {
                        net.UpgradeInfo(net.UserWeaponList[i].weapondId, "strength", net.UserWeaponList[i]);
                    }
                    return;
                }
            }
        }
        for (int i = 0; i < net.ConfigurationWeaponList.Count; i++)
        {
            if (int.Parse(net.ConfigurationWeaponList[i].id) == weaponTypeID)
            {
                UIWeaponConfigration(net.ConfigurationWeaponList[i]);
                break;
            }
        }
    }
    //右按钮
    private void RightSelectBtnEven(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        NetworkMono.StartWait();
        if (!UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn.activeSelf)
        {
            UIObj.GetComponent<WeaponUIObj>().LeftSelectBtn.SetActive(true);
        }
        // Mirrors LeftSelectBtnEven. The arrow hides on the last catalog index: with 3 entries,
        // moving from index 1 to 2 hides it.
        icon_Index++;
        weaponTypeID++;
        if (icon_Index == net.ConfigurationWeaponList.Count - 1)
        {
            btn.SetActive(false);
        }
        if (weaponTypeID == 1)
        {
            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GatlingGun);
        }
        else if (weaponTypeID == 2)
        {
            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.GuidedMissile);
        }
        else if (weaponTypeID == 3)
        {
            CarGarageEquipManage.Instance().ChangeAllWeapon(CarGarageEquipWeapon.ShowType.LaserGun);
        }
        if (net.UserWeaponList != null)
        {
            for (int i = 0; i < net.UserWeaponList.Count; i++)
            {
                if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
                {
                    if (net.UserWeaponList[i].strengthLevel == net.UserWeaponList[i].maxStrengthLevel)
                    {
                        net.UpgradeInfo(net.UserWeaponList[i].weapondId, "upgrade", net.UserWeaponList[i]);
                    }
                    else
                    {
                        net.UpgradeInfo(net.UserWeaponList[i].weapondId, "strength", net.UserWeaponList[i]);
                    }
                    return;
                }
            }
        }
        for (int i = 0; i < net.ConfigurationWeaponList.Count; i++)
        {
            if (int.Parse(net.ConfigurationWeaponList[i].id) == weaponTypeID)
            {
                UIWeaponConfigration(net.ConfigurationWeaponList[i]);
                break;
            }
        }
    }

    //购买按钮
    private void BuyBtnEven(GameObject btn)
    {
        Debug.LogError("11112312312312312");
        // With too few diamonds, a dialog opens and no purchase window appears. Otherwise the
        // confirm window pops in and CostButton then calls CostWeapon.
        for (int i = 0; i < net.ConfigurationWeaponList.Count; i++)
        {
            if (int.Parse(net.ConfigurationWeaponList[i].id) == weaponTypeID)
            {
                //修改消费的购买购买武器的消息
                if (net.ConfigurationWeaponList[i].diamond > StaticInfo.Setting.pn.diamond)
                {
                    StaticInfo.UIMusicSource.PlayEffect(57);
                    UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND, GameObject.Find("UIWeaponWindow/CenterAnchor"));
                }
                else
                {
                    StaticInfo.UIMusicSource.PlayEffect(49);
                    // Clears the OnFinishCostWindow callback added by Close_TipCostWindow; left in
                    // place, it would deactivate the window as soon as this forward tween
                    // finished.
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().onFinished.Clear();
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().from = Vector3.zero;
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().to = Vector3.one;
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().duration = 0.2f;
                    // Scale is set to zero before playing so the 0.2 s pop-in always starts from
                    // nothing, even if the last close tween didn't finish.
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.transform.localScale = Vector3.zero;
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().style = UITweener.Style.Once;
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().enabled = true;
                    UIObj.GetComponent<WeaponUIObj>().TipCostObj.SetActive(true);
                    UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().PlayForward();
                    // NGUI inline color tags: [fff885] colors the price and [-] ends the color.
                    // The cost label's [7d3504] is the same brown as 125,53,4.
                    UIObj.GetComponent<WeaponUIObj>().TipLabel.text = "是否花费[fff885]" + net.ConfigurationWeaponList[i].diamond + "[-]购买" + net.ConfigurationWeaponList[i].weaponName;
                    UIObj.GetComponent<WeaponUIObj>().CostLabel.text = "[7d3504]" + net.ConfigurationWeaponList[i].diamond + "[-]";
                }
                break;
            }
        }
    }

    //强化按钮
    private void IntensifyBtnEven(GameObject btn)
    {
        // Strengthens the shown weapon one level. It checks gold and material, then queues the
        // request through recordUpgrade and updates the view on the client at once, without
        // waiting for the server.
        float before = Time.realtimeSinceStartup;

        Debug.Log("强化按钮1");
        for (int i = 0; i < net.UserWeaponList.Count; i++)
        {
            if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
            {
                currenWeapon = net.UserWeaponList[i];
                // The gold check is skipped at max strength, where the held cost info belongs to
                // the level upgrade instead.
                if (net.UserWeaponList[i].strengthLevel != net.UserWeaponList[i].maxStrengthLevel)
                {
                    if (net.weaponUpgradeInfoMessage.costValue > StaticInfo.Setting.pn.gold)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(57);
                        UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD, GameObject.Find("UIWeaponWindow/CenterAnchor"));
                        return;
                    }
                }
            }
        }
        // Material is checked against the cost info net holds, which this method itself replaces
        // at the end of a successful step.
        if (net.weaponUpgradeInfoMessage.costMaterial > StaticInfo.Setting.pn.WeaponIntensify_currentMaterial)
        {
            MaterialInsufficient.CreateFactory(GameObject.Find("WindownAnchor"), "14");
            return;
        }
        Debug.LogError("强化时间:"+Time.time);
        UserWeapon temp_w = new UserWeapon();
        temp_w = currenWeapon;
        // Level 10 is the cap here: at or above it, only recordUpgrade.ComeCallback runs.
        if (temp_w.strengthLevel >= 10)
        {
            recordUpgrade.ComeCallback();
            return;
        }
        // uw.scale is assigned to a sprite name elsewhere, so it is text and the key is the scale
        // followed by the level digits. Example: level 3 reads the entry for scale + "3", which
        // holds the costs paid for this step.
        StrengthWeapon CurrentWeapon = StaticInfo.StrengthWeapon[temp_w.scale + temp_w.strengthLevel];
        temp_w.strengthLevel++;
        // The callback receives a count and sends one enhance request for that many steps. The int
        // array passes the new level and the 0-based weapon index.
        recordUpgrade.Upgrade(delegate(int count)
        {
            Debug.Log("  NetworkMono.StartWait();");
            NetworkMono.StartWait();
            Debug.Log("123lllppp");
            Debug.LogError("开始发送:" + Time.time+"   强化的次数:"+count);
			net.EnhanceUserWeapon(currenWeapon.weapondId ,count);
        }, UpgradeType.Weapon, new int[2] { temp_w.strengthLevel, int.Parse(temp_w.id) - 1 });
        // After the increment, reaching 10 also stops here, so the next-level entries below are
        // only read for levels up to 9.
        if (temp_w.strengthLevel >= 10)
        {
            recordUpgrade.ComeCallback();
            return;
        }
        // Example from level 3 to 4: the new attack comes from the level-4 entry, gold and
        // material are charged from the level-3 entry, and the tip shows level-4 attack minus
        // level-3 attack.
        StrengthWeapon laterWeapon = StaticInfo.StrengthWeapon[temp_w.scale + temp_w.strengthLevel];
        temp_w.atk = FindWeaponAtt(temp_w.id, laterWeapon);
        RecordUpgradeCount.GoldCallBackGrobal(-CurrentWeapon.strengthCostGold);
        StaticInfo.Setting.pn.WeaponIntensify_currentMaterial -= CurrentWeapon.strengthCostDesc;
        FnishTip("强化成功，攻击力+" + FindWeaponAtt(temp_w.id, CurrentWeapon, laterWeapon));
        WeaponUpgradeInfo weaponUpgradeInfoMessage = new WeaponUpgradeInfo();
        weaponUpgradeInfoMessage.currentMaterial = StaticInfo.Setting.pn.WeaponIntensify_currentMaterial;
        // The next step's info comes from two entries: costs from the new level and nextAtk from
        // the level after it. Level 4 therefore gives costs from the "4" entry and nextAtk from
        // the "5" entry.
        StrengthWeapon nextlaterWeapon = StaticInfo.StrengthWeapon[temp_w.scale + (temp_w.strengthLevel + 1)];
        weaponUpgradeInfoMessage.costValue = laterWeapon.strengthCostGold;
        weaponUpgradeInfoMessage.nextAtk = FindWeaponAtt(temp_w.id, nextlaterWeapon);
        weaponUpgradeInfoMessage.costMaterial = laterWeapon.strengthCostDesc;
        UIWeaponOwnMessage(temp_w, weaponUpgradeInfoMessage);
        float after = Time.realtimeSinceStartup;
        Debug.Log("强化按钮2" + (after - before));
        // Stored last, so the gold and material checks on the next click use these values.
        net.weaponUpgradeInfoMessage = weaponUpgradeInfoMessage;
    }

    /// <summary>
    /// Maps weapon id "1", "2" or "3" to the stutterer, missile or laser column of a strength
    /// entry; any other id gives 0.
    /// </summary>
    public int FindWeaponAtt(string weaponId, StrengthWeapon currentWeapon)
    {
        if (weaponId == "1")
        {
            return currentWeapon.stutterer;
        }
        else if (weaponId == "2")
        {
            return currentWeapon.missile;
        }
        else if (weaponId == "3")
        {
            return currentWeapon.laser;
        }
        return 0;
    }
    /// <summary>
    /// Same mapping as the overload above, but returns later minus current, the attack gain shown
    /// in the strengthen tip.
    /// </summary>
    public int FindWeaponAtt(string weaponId, StrengthWeapon currentWeapon, StrengthWeapon laterWeapon)
    {
        if (weaponId == "1")
        {
            Debug.LogError(laterWeapon.stutterer + "   " + currentWeapon.stutterer);
            return laterWeapon.stutterer - currentWeapon.stutterer;
        }
        else if (weaponId == "2")
        {
            return laterWeapon.missile - currentWeapon.missile;
        }
        else if (weaponId == "3")
        {
            return laterWeapon.laser - currentWeapon.laser;
        }
        return 0;
    }
    //武器升级
    private void UpgradeLevel(GameObject btn)
    {
        // Both early exits hide WaitCollider and close the wait that was just started. If no owned
        // weapon matches, the request is not sent.
        NetworkMono.StartWait();
        if (net.weaponUpgradeInfoMessage.costMaterial > StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial)
        {
            MaterialInsufficient.CreateFactory(GameObject.Find("WindownAnchor"), "15");
            WaitCollider.SetActive(false);
            NetworkMono.CloseWait();
            return;
        }
        // At max strength, costValue is filled by the "upgrade" info request and compared with
        // diamonds here. The strengthen path compares the same field with gold.
        if (net.weaponUpgradeInfoMessage.costValue > StaticInfo.Setting.pn.diamond)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND, GameObject.Find("UIWeaponWindow/CenterAnchor"));
            WaitCollider.SetActive(false);
            NetworkMono.CloseWait();
            return;
        }
        for (int i = 0; i < net.UserWeaponList.Count; i++)
        {
            if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
            {
                StaticInfo.UIMusicSource.PlayEffect(49);
                net.UpgradeUserWeapon(net.UserWeaponList[i].weapondId);
                break;
            }
        }
    }


    ///////////用户武器界面/////
    public void UIWeaponOwnMessage(UserWeapon uw, WeaponUpgradeInfo weaponUpgradeInfoMessage)
    {
        Debug.LogError("UIWeaponOwnMessageUIWeaponOwnMessageUIWeaponOwnMessageUIWeaponOwnMessageUIWeaponOwnMessage");
        // All pips are cleared first so a weapon with fewer levels doesn't keep the previous
        // weapon's pips.
        InitStrengthLevel();
        if (icon_Index == 0)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(true);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(false);
        }
        else if (icon_Index == 1)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(true);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(false);
        }
        else if (icon_Index == 2)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(true);
        }
        WeaponName.text = uw.weaponName;
        WeaponMessageDis.text = uw.desc;
        WeaponLock.SetActive(false);
        WeaponAttckLabel.text = uw.atk.ToString() ;
        WeaponScale.GetComponent<UISprite>().spriteName = uw.scale;
        UIObj.GetComponent<WeaponUIObj>().BuyBtn.SetActive(false);
        UIObj.GetComponent<WeaponUIObj>().BtnIntensify.SetActive(true);
        UIObj.GetComponent<WeaponUIObj>().UpgradeLevel.SetActive(false);
        UIObj.GetComponent<WeaponUIObj>().MaxSprit.SetActive(false);
        // At max strength the labels show the level-upgrade cost and upgrade material; below it
        // they show the strengthen cost and strengthen material. [e82e1a] is the same red as
        // 232,46,26.
        if (uw.strengthLevel == uw.maxStrengthLevel)
        {
            UIObj.GetComponent<WeaponUIObj>().UpgradeLevel.SetActive(true);
            UIObj.GetComponent<WeaponUIObj>().BtnIntensify.SetActive(false);
            UpgradeCost.text = "[e025c9]" + weaponUpgradeInfoMessage.costValue.ToString() + "[-]";
            if (StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial < weaponUpgradeInfoMessage.costMaterial)
            {
                UpgradeMaterialCost.text = "[e82e1a]" + StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial + "/" + weaponUpgradeInfoMessage.costMaterial.ToString() + "[-]";
            }
            else
            {
                UpgradeMaterialCost.text = "[e025c9]" + StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial + "/" + weaponUpgradeInfoMessage.costMaterial.ToString() + "[-]";
            }
        }
        else
        {
            if (weaponUpgradeInfoMessage.costValue > StaticInfo.Setting.pn.gold)
            {
                IntensifyCostNum.color = new Color(232 / 255.0f, 46 / 255.0f, 26 / 255.0f);
                Debug.Log("强化红");
            }
            else
            {
                Debug.Log("强化褐色");

                IntensifyCostNum.color = new Color(125 / 255.0f, 53 / 255.0f, 4 / 255.0f);
            }
            IntensifyCostNum.text = weaponUpgradeInfoMessage.costValue.ToString();
            if (StaticInfo.Setting.pn.WeaponIntensify_currentMaterial < weaponUpgradeInfoMessage.costMaterial)
            {
                IntensifyMaterialNum.text = "[e82e1a]" + StaticInfo.Setting.pn.WeaponIntensify_currentMaterial + "/" + weaponUpgradeInfoMessage.costMaterial.ToString() + "[-]";
            }
            else
            {
                IntensifyMaterialNum.text = "[7d3504]" + StaticInfo.Setting.pn.WeaponIntensify_currentMaterial + "/" + weaponUpgradeInfoMessage.costMaterial.ToString() + "[-]";
            }
        }
        // Fully maxed: all action buttons hide and every pip lights; SetStrengthLevel below then
        // only relights pips that are already on.
        if (uw.maxScale == uw.scale && uw.strengthLevel == uw.maxStrengthLevel)
        {
            UIObj.GetComponent<WeaponUIObj>().BuyBtn.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().BtnIntensify.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().UpgradeLevel.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().MaxSprit.SetActive(true);
            MaxStrengthLevel();
        }
        if (uw.strengthLevel != 0)
        {
            SetStrengthLevel(uw);
        }
        // Clears net's temporary weapon and closes the wait started by the arrow buttons or
        // BuyBtnState.
        net.userWeapon_Temp = null;
        NetworkMono.CloseWait();
    }
    //武器配置信息
    private void UIWeaponConfigration(WeaponCfg weaponcfg)
    {
        UIObj.GetComponent<WeaponUIObj>().MaxSprit.SetActive(false);
        NetworkMono.CloseWait();
        InitStrengthLevel();
        if (icon_Index == 0)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(true);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(false);
        }
        else if (icon_Index == 1)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(true);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(false);
        }
        else if (icon_Index == 2)
        {
            UIObj.GetComponent<WeaponUIObj>().Weapon_gatlingGears.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_missile.SetActive(false);
            UIObj.GetComponent<WeaponUIObj>().Weapon_laser.SetActive(true);
        }
        WeaponName.text = weaponcfg.weaponName;
        WeaponMessageDis.text = weaponcfg.desc;
        WeaponLock.SetActive(true);
        WeaponAttckLabel.text = weaponcfg.atk.ToString() ;
        WeaponScale.GetComponent<UISprite>().spriteName = weaponcfg.initScale;
        UIObj.GetComponent<WeaponUIObj>().BuyBtn.SetActive(true);
        UIObj.GetComponent<WeaponUIObj>().BtnIntensify.SetActive(false);
        UIObj.GetComponent<WeaponUIObj>().UpgradeLevel.SetActive(false);
        if (weaponcfg.diamond > StaticInfo.Setting.pn.diamond)
        {
            BuyCost.color = new Color(232 / 255.0f, 46 / 255.0f, 26 / 255.0f);
        }
        else
        {
            BuyCost.color = new Color(125 / 255.0f, 53 / 255.0f, 4 / 255.0f);
        }
        BuyCost.text = weaponcfg.diamond.ToString();
    }
    //设置强化信息
    private void SetStrengthLevel(UserWeapon uw)
    {
        if (uw.strengthLevel != 0)
        {
            for (int i = 0; i < uw.strengthLevel; i++)
            {
                intensifyLevelViews[i].SetActive(true);
            }
        }
    }
    private void InitStrengthLevel()
    {
        for (int i = 0; i < intensifyLevelViews.Length; i++)
        {
            intensifyLevelViews[i].SetActive(false);
        }
    }
    private void MaxStrengthLevel()
    {
        for (int i = 0; i < intensifyLevelViews.Length; i++)
        {
            intensifyLevelViews[i].SetActive(true);
        }
    }
    //购买成功
    public void BuyBtnState()
    {

        EffectBuy.SetActive(false);
        NetworkMono.CloseWait();
        UIObj.GetComponent<WeaponUIObj>().WeaponLock.SetActive(false);
        UIObj.GetComponent<WeaponUIObj>().BtnIntensify.SetActive(true);
        UIObj.GetComponent<WeaponUIObj>().BuyBtn.SetActive(false);
        for (int i = 0; i < net.UserWeaponList.Count; i++)
        {
            if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
            {
                // A weapon bought at max strength gets "upgrade" info and no tip or effect;
                // otherwise the success tip and buy effect show before the "strength" request.
                if (net.UserWeaponList[i].strengthLevel == net.UserWeaponList[i].maxStrengthLevel)
                {
                    net.UpgradeInfo(net.UserWeaponList[i].weapondId, "upgrade", net.UserWeaponList[i]);
                }
                else
                {
                    FnishTip("购买成功!!!");
                    EffectBuy.SetActive(true);
                    // For type 1 only, net.isGuideBuy is set once an owned weapon with that id is
                    // found.
                    if (weaponTypeID == 1)
                    {
                        for (int j = 0; j < net.UserWeaponList.Count; j++)
                        {
                            if (int.Parse(net.UserWeaponList[j].id) == weaponTypeID)
                            {
                                net.isGuideBuy = true;
                                break;
                            }
                        }
                    }
                    net.UpgradeInfo(net.UserWeaponList[i].weapondId, "strength", net.UserWeaponList[i]);


                }
                break;
            }
        }

    }
    //重新刷新界面
    public void EnhanceWeaponRefresh()
    {
        for (int i = 0; i < net.UserWeaponList.Count; i++)
        {
            if (int.Parse(net.UserWeaponList[i].id) == weaponTypeID)
            {
                if (net.UserWeaponList[i].strengthLevel == net.UserWeaponList[i].maxStrengthLevel)
                {
                    net.UpgradeInfo(net.UserWeaponList[i].weapondId, "upgrade", net.UserWeaponList[i]);
                }
                else
                {
                    net.UpgradeInfo(net.UserWeaponList[i].weapondId, "strength", net.UserWeaponList[i]);
                }
                break;
            }
        }
    }
    
    /// <summary>
    /// Closes the window after an equip, records the weapon as the player's current one and returns
    /// to the last scene.
    /// </summary>
    public void UserEquipWeapon(UserWeapon userWeapon)
    {
        Debug.Log("12312313131212123123231231");
        MainLineTaskStatic.skipFrontCallback -= UpdateWeaponWeapper;
        CallBackGrobal.onUserPropertyChanged -= _UserPropertyChangedCallback;
        UIPrefabManager.share.DestoryPrefab(BUYSUCCESSEEFFECT, null);
        UIPrefabManager.share.DestoryPrefab(UPGRADEEFFECT, null);
        UnityEngine.Object.Destroy(GarageScene_3D);
        UnityEngine.Object.Destroy(UIObj);
        StaticInfo.Setting.pn.userCurrentWeapon = userWeapon;
        NetworkMono.CloseWait();
        CarGarageEquipManage.Instance().CloseAllWeapon();
        // If ReturnLastScene returns false, it is retried every 0.1 s through
        // ReturnLastScene_Again until it returns true.
        if (!UISkipScript.ReturnLastScene())
        {
            Invoke("ReturnLastScene_Again", 0.1f);
        }
    }

    void ReturnLastScene_Again()
    {
        if (!UISkipScript.ReturnLastScene())
        {
            Invoke("ReturnLastScene_Again", 0.1f);
        }
    }
    // 提示
    public void FnishTip(string text)
    {
        // Shows a one-line balloon tip under WindownAnchor, used for purchase and strengthen
        // messages.
        BalloonTipContainer TipContainer = new BalloonTipContainer(GameObject.Find("WindownAnchor"));
        TipContainer.CloseBoxCollider();
        TipContainer.AddBalloon(text);
        TipContainer.Open();
    }
    //购买指定的武器
    void CostWeapon(GameObject g)
    {
        NetworkMono.StartWait();
        Debug.Log("CostWeapon" + weaponTypeID);
        // Sends the shown type as text, e.g. type 2 becomes "2"; the wait is closed by the code
        // that handles the reply.
        net.BuyWeapon(weaponTypeID.ToString());
    }
    //关闭花费购买窗口
    public void Close_TipCostWindow(GameObject g)
    {
        // A null argument means the call came from code and not from a click, so no close sound
        // plays.
        if (g != null)
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
        }
        UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().PlayReverse();
        // The window is deactivated only when the shrink tween ends; BuyBtnEven clears this
        // callback before the next open.
        UIObj.GetComponent<WeaponUIObj>().TipCostWindow.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this, "OnFinishCostWindow"));
    }

    void OnFinishCostWindow()
    {
        UIObj.GetComponent<WeaponUIObj>().TipCostObj.SetActive(false);
    }
    /// <summary>
    /// Called by name through Invoke half a second after the UI prefab is built.
    /// </summary>
    void checkguide()
    {
        StaticInfo.playerguideManage.CheckGuide();
    }

}
