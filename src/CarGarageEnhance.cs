/*
 * Runs a garage screen: it pages through the static car catalogue in StaticInfo.CarData, shows the
 * selected car's stats and buy or enhance controls, and sends buy, use, strengthen, upgrade and
 * nitrogen requests over the socket network. Start registers the component as a network processor
 * and subscribes to user property changes, and OnDestroy undoes both. changeCar is the central
 * redraw: the reply handlers, panel switches and upgrade paths call it again with m_CarIndex. Stat
 * and nitrogen strengthening first change the local player data and show the result, then give
 * RecordUpgradeCount.Upgrade a callback that sends the request with the count it is handed. State
 * is shared through StaticInfo (owned car list, current nitrogen, catalogue) and through
 * m_CarIndex, uCar and isChangeCar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
public class CarGarageEnhance : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// The getter always returns true and the setter discards any assigned value.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }
    #region Events
    /// <summary>
    /// Handler for CallBackGrobal.onUserPropertyChanged. While a strengthen request is pending
    /// (isChangeCar set by StrengThenCar), the redraw is skipped; the strengthen reply in Process
    /// redraws on success and then clears the flag.
    /// </summary>
    private void _UserPropertyChangedCallback(object sender, EventArgs e)
    {
        if (!isChangeCar)
        {
            changeCar(m_CarIndex);
        }
    }

    #endregion
    /// <summary>
    /// Dispatches socket replies by header command. It returns true for each of the six commands it
    /// handles, even on a server error code, and false for any other command.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            // The use-car reply needs no handling here, because SetCurrentCarAsDefaultCar already
            // updated the local current car before sending the request.
            case CMD_USE_CAR://使用车辆
                return true;
            case CMD_STRENGTHEN_CAR://强化车辆
                // The strengthen reply shows no stat tips, because IntensifyCar already changed
                // the local car and showed its gain through UpgradeSucceed. On success the server
                // copy replaces the local entry, so any difference between the two is corrected by
                // the redraw.
                NET_STRENGTHEN_CAR strengthenCar = msg.ToObject<NET_STRENGTHEN_CAR>();
                Debug.LogError("网络回调时间：" + Time.time + "网络返回结果：" + strengthenCar.result.result);
                if (strengthenCar.result.result == 0)
                {
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                    {
                        // Entries are matched by CARID. If no entry matches, the list is left as
                        // it is, but the car is still redrawn.
                        if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, strengthenCar.car.CARID) == 0)
                        {
                            StaticInfo.Setting.pn.pcarList[i] = strengthenCar.car;
                            break;
                        }
                    }
                    changeCar(m_CarIndex);
                }
                else
                {
                    CommonTips(strengthenCar.result.result);
                }
                // CloseWait and the flag reset run on both success and failure, so the wait
                // indicator and the redraw guard never stay on after a reply.
                NetworkMono.CloseWait();
                isChangeCar = false; return true;
            case CMD_BUY_CAR://购买车辆
                // The buy reply adds the new car to the owned list, makes it the displayed and
                // current car, and plays the purchase animation.
                NET_BUY_CAR buyCar = msg.ToObject<NET_BUY_CAR>();
                if (buyCar.result.result == 0)
                {
                    StaticInfo.UIMusicSource.PlayEffect(52);
                    // Shows the three card slot objects, which is the same state
                    // changeCarAndChangeCard sets for an owned car.
                    cbm.boxListObj[0].SetActive(true);
                    cbm.boxListObj[1].SetActive(true);
                    cbm.boxListObj[2].SetActive(true);
                    
                    // The car must be added before changeCar runs, because changeCar finds the
                    // owned record by FileName. Without the entry it would draw the car as unowned
                    // again.
                    StaticInfo.Setting.pn.pcarList.Add(buyCar.mycar);
                    // Moves m_CarIndex to the bought car's catalogue position. If the FileName is
                    // not in the catalogue, the index stays where it was. Since changeCar then
                    // gets the index it already holds, it does not slide the model.
                    for (int i = 0; i < StaticInfo.CarData.Length; i++)
                    {
                        if (string.Compare(StaticInfo.CarData[i].FileName, buyCar.mycar.FileName) == 0)
                        {
                            m_CarIndex = i;
                            break;
                        }
                    }
                    SpriteCarLock.SetActive(false);
                    ButtonItemBuyCar.SetActive(false);
                    StartCoroutine(PlayBuyCarAnimation());
                    // changeCar clears uCar and sets it again in its owned branch, so this value
                    // is replaced by the same record found there.
                    uCar = GetUserPCarByName(buyCar.mycar.FileName);
                    changeCar(m_CarIndex);
                    // Sends a use-car request for the bought car and writes it into the player's
                    // current car fields.
                    SetCurrentCarAsDefaultCar(); // 保存游戏设置
                    NetworkMono.CloseWait();
                    
                    // 检查解锁免费解锁功能按钮
                    PlayerUIOpenManage.CheckUI();
                }
                else
                {
                    CommonTips(buyCar.result.result);
                }
                return true;
            #region 升级车辆
            case CMD_UPGRADE_CAR:
                // The upgrade reply diffs the old list entry against the server car for the tips
                // before it overwrites the entry. Swapping these two lines would compare the new
                // car with itself, and no tips would appear.
                NET_UPGRADE_CAR upgradeCar = msg.ToObject<NET_UPGRADE_CAR>();
                if (upgradeCar.result.result == 0)
                {
                    StaticInfo.UIMusicSource.PlayEffect(49);
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                    {
                        if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, upgradeCar.car.CARID) == 0)
                        {
                            CommonTips_Enhance((StaticInfo.Setting.pn.pcarList[i] as UserPcar), upgradeCar.car);
                            StaticInfo.Setting.pn.pcarList[i] = upgradeCar.car;
                            changeCar(m_CarIndex);
                            // Makes the model view show the current index again and then applies
                            // the new skin ID from the server car.
                            carTShow.onButtonTouched(m_CarIndex);
                            carTShow.UpgradeSkin(upgradeCar.car.CarSkinID);
                            StartCoroutine(PlayEffect(UpgradeEffect, 3.0f));
                            break;
                        }
                    }
                }
                else
                {
                    CommonTips(upgradeCar.result.result);
                }
                return true;
            #endregion


            #region 氮气
            #region 氮气强化
            case CMD_STRENGTHEN_N2O:
                // By the time this reply arrives, UpgradeN2O has already written the new nitrogen
                // values locally. If the server agrees, CommonTips_N2O finds no difference and
                // shows nothing; if it disagrees, the tip shows the correction.
                NET_STRENGTHEN_N2O n2oStrengthen = msg.ToObject<NET_STRENGTHEN_N2O>();
                if (n2oStrengthen.result.result == 0)
                {
                    CommonTips_N2O(StaticInfo.CurrentCarN2O, n2oStrengthen.n2o);
                    StaticInfo.CurrentCarN2O = n2oStrengthen.n2o;
                    changeCar(m_CarIndex);
                }
                else
                {
                    CommonTips(n2oStrengthen.result.result);
                }
                NetworkMono.CloseWait();
                return true;
            #endregion
            #region 氮气使用

            // This reply answers UpN2O, the diamond-paid nitrogen level upgrade. On success the
            // nitrogen record is replaced and the garage equipment opens its nitrogen models for
            // the new level.
            case CMD_USE_N2O:
                NET_USE_N2O n2oUse = msg.ToObject<NET_USE_N2O>();
                if (n2oUse.result.result == 0)
                {
                    StaticInfo.UIMusicSource.PlayEffect(53);
                    CommonTips_N2O(StaticInfo.CurrentCarN2O, n2oUse.n2o);
                    StaticInfo.CurrentCarN2O = n2oUse.n2o;
                    changeCar(m_CarIndex);

                    CarGarageEquipManage.Instance().OpenAllCarNitrogens(n2oUse.n2o.currentLevel);

                    StartCoroutine(PlayEffect(N2OUpgradeEffect, 3.0f));

                }
                else
                {
                    CommonTips(n2oUse.result.result);
                }
                return true;
            default:
                return false;
                #endregion
                #endregion
        }
    }
    /// <summary>
    /// Mirrors Start. The event is reached through its type name, so it is unsubscribed here;
    /// otherwise the handler would keep running changeCar after this component is gone. The
    /// CardUpgradeFrame prefab and the three effect prefabs loaded in Start are also released.
    /// </summary>
    private void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        DestoryUpgradeEnhanceFrameAsset();
        CallBackGrobal.onUserPropertyChanged -= _UserPropertyChangedCallback;
        UIPrefabManager.share.DestoryPrefab(ENHANCEEFFECT, null);
        UIPrefabManager.share.DestoryPrefab(BUYSUCCESSEEFFECT, null);
        UIPrefabManager.share.DestoryPrefab(UPGRADEEFFECT, null);
    }
    /// <summary>
    /// Added as a component in Start. IntensifyCar and UpgradeN2O pass their request-sending
    /// callbacks through it.
    /// </summary>
    private RecordUpgradeCount recordUpgrade;
    /// <summary>
    /// Prefab keys: Start loads these effects and parents the instances under the effect anchors,
    /// and OnDestroy destroys them.
    /// </summary>
    public const string ENHANCEEFFECT = "E_UI_13_3";
    public const string BUYSUCCESSEEFFECT = "E_UI2_11";
    public const string UPGRADEEFFECT = "E_UI2_12";

    /// <summary>
    /// Command IDs. The same constants are used for sending in the request methods and for dispatch
    /// in Process, so a reply is routed by the ID of the request that caused it. CMD_USE_N2O
    /// carries the nitrogen level upgrade sent by UpN2O.
    /// </summary>
    private const int CMD_BUY_CAR = 600;
    private const int CMD_USE_CAR = 601;
    private const int CMD_STRENGTHEN_CAR = 602;
    private const int CMD_UPGRADE_CAR = 604;
    private const int CMD_STRENGTHEN_N2O = 642;
    private const int CMD_USE_N2O = 643;

    /// <summary>
    /// Server result codes that CommonTips turns into feedback. The first two open dialogs, and the
    /// rest show a balloon text.
    /// </summary>
    private const int NOT_MONEY = 101;
    private const int NO_DIAMOND = 102;
    private const int NOT_SPEED_PIECES = 103;
    private const int NOT_ACC_PIECES = 104;
    private const int NOT_DEFENSE_PIECES = 105;
    private const int NOT_LIFE_PIECES = 106;
    private const int NOT_CAR_PIECES = 107;
    private const int NOT_N2O_PIECES = 108;
    private const int NOT_N2O_UPGRADEPIECES = 109;

    /// <summary>
    /// Stat rows. Each one is searched by child name in SetItemValue, SetEnhanceValue or
    /// SetN2OValue, so renaming a child in the scene silently blanks that part of the row.
    /// </summary>
    public GameObject ItemSpeed;
    public GameObject ItemMaxSpeed;
    public GameObject ItemHP;
    public GameObject ItemDefence;
    public GameObject ItemEnhanceSpeed;
    public GameObject ItemEnhanceMaxSpeed;
    public GameObject ItemEnhanceHP;
    public GameObject ItemEnhanceDefence;
    public GameObject ItemN2OSpeed;
    public GameObject ItemN2OCostRate;
    public GameObject ItemN2ORecoverRate;
    public GameObject ItemN2OMaxQuantity;
    public UISprite SpriteCarScale;
    public UILabel LabelCarName;
    /// <summary>
    /// Its activeSelf serves as the "car not owned" flag: changeCar turns it on first and turns it
    /// off only for owned cars, and onEnhanceButtonTouched refuses to open while it is on.
    /// </summary>
    public GameObject SpriteCarLock;
    public GameObject ButtonItemBuyCar;
    public GameObject ButtonUpgradeCar;
    public GameObject ButtonUpgradeN2O;
    public GameObject EnhancePanel;
    public GameObject NormalPanel;
    public GameObject N2OPanel;
    /// <summary>
    /// Effect anchors. Start parents the loaded effect instances under them, and PlayEffect,
    /// PlayEnhanceAnimation and PlayBuyCarAnimation toggle them.
    /// </summary>
    public GameObject EnhanceEffect;
    public GameObject BuySuccess;
    public GameObject UpgradeEffect;
    public GameObject N2OEnhanceEffect;
    public GameObject N2OUpgradeEffect;
    /// <summary>
    /// Found in Start with FindObjectOfType. It drives the 3D car model: sliding, skins and
    /// nitrogen display.
    /// </summary>
    private CarTShow carTShow;
    /// <summary>
    /// Owned record of the displayed car, or null when the displayed car is not owned.
    /// changeCarAndChangeCard branches on it, so it must be refreshed by changeCar before that
    /// call.
    /// </summary>
    public UserPcar uCar;
    public UISprite N2OLevelSprite;
    /// <summary>
    /// Overlay shown for a car whose alternate price depends on a stage requirement the player has
    /// not met yet.
    /// </summary>
    public GameObject SpeicalBlackLad;
    /// <summary>
    /// Card manager. Only its first three boxListObj entries are toggled here.
    /// </summary>
    public CardButtonManege cbm;
    /// <summary>
    /// Time of the last accepted arrow press. The arrows ignore presses that come within one second
    /// of it.
    /// </summary>
    private float m_fTouchedTime;
    /// <summary>
    /// Catalogue index of the displayed car. It is -1 until Start resolves the current car, and
    /// Start sets it before its first changeCar call, so the first draw does not slide the model.
    /// </summary>
    private int m_CarIndex = -1;
    
    void Start()
    {
        // Created before any button can trigger IntensifyCar or UpgradeN2O, which both call
        // recordUpgrade.Upgrade.
        recordUpgrade = this.gameObject.AddComponent<RecordUpgradeCount>();
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

        CallBackGrobal.onUserPropertyChanged += new System.EventHandler(_UserPropertyChangedCallback);

        // The callback passed to LoadEffect creates two instances of the enhance effect, one under
        // the nitrogen anchor and one under the car anchor, each centred at the anchor's origin.
        UIPrefabManager.share.LoadEffect(ENHANCEEFFECT, (s, arg) =>
        {
            GameObject eff = UIPrefabManager.share.Create(ENHANCEEFFECT);
            eff.transform.parent = N2OEnhanceEffect.transform;
            eff.transform.localPosition = Vector3.zero;

            GameObject eff2 = UIPrefabManager.share.Create(ENHANCEEFFECT);
            eff2.transform.parent = EnhanceEffect.transform;
            eff2.transform.localPosition = Vector3.zero;
        });

        UIPrefabManager.share.LoadEffect(BUYSUCCESSEEFFECT, (s, arg) =>
        {
            GameObject eff = UIPrefabManager.share.Create(BUYSUCCESSEEFFECT);
            eff.transform.parent = BuySuccess.transform;
            eff.transform.localPosition = Vector3.zero;
        });

        // Like the enhance effect, the upgrade effect gets one instance under each of the nitrogen
        // and car upgrade anchors.
        UIPrefabManager.share.LoadEffect(UPGRADEEFFECT, (s, arg) =>
        {
            GameObject eff = UIPrefabManager.share.Create(UPGRADEEFFECT);
            eff.transform.parent = N2OUpgradeEffect.transform;
            eff.transform.localPosition = Vector3.zero;

            GameObject eff2 = UIPrefabManager.share.Create(UPGRADEEFFECT);
            eff2.transform.parent = UpgradeEffect.transform;
            eff2.transform.localPosition = Vector3.zero;
        });

        // Preloads the frame that AsyncOpenUpgradeFrame polls for and that
        // DestoryUpgradeEnhanceFrameAsset releases.
        LoadUpgradeEnhanceFrameAsset();

        // A CarTShow must exist in the scene; otherwise the cast yields null and the next line
        // throws.
        carTShow = FindObjectOfType(typeof(CarTShow)) as CarTShow;
        carTShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Right);
        carTShow.ResetShowDefaultCar();
        carTShow.LoadOthers = true;

        // Instantiates the top message bar under the TopMessagePoint object, adds its control
        // script, and points TopMessageControl at the EnhanceCamera object.
        GameObject topMessage = Instantiate(UISkipScript.TopMessage) as GameObject;
        topMessage.SetActive(true);
        topMessage.name = "TopMessage";
        topMessage.transform.parent = GameObject.Find("TopMessagePoint").transform;
        topMessage.transform.localScale = Vector3.one;
        topMessage.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("EnhanceCamera");

        // With an empty or missing catalogue, Start stops here: m_CarIndex stays -1, nothing is
        // drawn, and the guide and UI checks below are skipped.
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        // Resolves the current car in two steps: the stored CARID gives an owned record's
        // FileName, and that FileName gives the catalogue index. For example, currentCar "c7"
        // matches an owned record with FileName "carA", and if "carA" is fourth in the catalogue,
        // m_CarIndex becomes 3.
        string szCarId = null;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, StaticInfo.Setting.pn.currentCar) == 0)
            {
                szCarId = (StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName;
                break;
            }
        }

        Car car = null;
        for (int i = 0; i < cars.Length; i++)
        {
            if (string.Compare(cars[i].FileName, szCarId) == 0)
            {
                car = cars[i];
                m_CarIndex = i;
                break;
            }
        }

        // Falls back to the first catalogue car when the current car is not owned or its FileName
        // is not in the catalogue.
        if (car == null)
        {
            car = cars[0];
            m_CarIndex = 0;
        }

        changeCar(m_CarIndex);

        if (StaticInfo.playerguideManage != null)
            StaticInfo.playerguideManage.CheckGuide();
        
        // 检查按钮UI开启
        PlayerUIOpenManage.CheckUI();
    }

    /// <summary>
    /// Case-insensitive match on the card's first extra slot. It returns extraValue1 only when the
    /// type matches and 0 otherwise, so summing both slots counts a card once for each slot that
    /// carries the type.
    /// </summary>
    private float getExtra1TypeValue(Card card, string type)
    {
        if (string.Compare(card.extraType1, type, true) == 0)
        {
            return card.extraValue1;
        }
        return 0.0f;
    }

    private float getExtra2TypeValue(Card card, string type)
    {
        if (string.Compare(card.extraType2, type, true) == 0)
        {
            return card.extraValue2;
        }
        return 0.0f;
    }

    /// <summary>
    /// Redraws the screen for a catalogue index. It resolves the price (with the alternate
    /// stage-conditional fee), draws base stats and returns early for an unowned car, and for an
    /// owned car adds card bonuses, fills the enhance and nitrogen rows, and wires the upgrade
    /// buttons. carIndex must be a valid CarData index; the arrow handlers wrap it before calling.
    /// </summary>
    public void changeCar(int carIndex)
    {
        // Starts in the "not owned" state; the owned branch further down turns these off again.
        SpriteCarLock.SetActive(true);
        ButtonItemBuyCar.SetActive(true);

        Car[] cars = StaticInfo.CarData;
        Car car = cars[carIndex];

        // Supplies the gold and piece cost of the next star for each stat.
        GarageConfiguration gc = new GarageConfiguration();
        SpriteCarScale.spriteName = car.CarScale;
        LabelCarName.text = car.VehicleName;

        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        // Slides the model only when the index changes, with the direction from the wrap rules.
        // With five cars: 1 to 2 gives -850, 4 to 0 (wrap forward) gives -850, 0 to 4 (wrap
        // backward) gives +850, and 3 to 1 gives +850.
        if (m_CarIndex != carIndex)
        {
            if ((m_CarIndex < carIndex && (m_CarIndex != 0 || carIndex != StaticInfo.CarData.Length - 1))
                || (carIndex == 0 && m_CarIndex == StaticInfo.CarData.Length - 1))
            {
                carTShow.onButtonTouched(carIndex, -850f);
            }
            else
            {
                carTShow.onButtonTouched(carIndex, 850f);
            }
        }

        m_CarIndex = carIndex;
        // Cleared here and set again only at the end of the owned branch, so after the early
        // return for an unowned car uCar is null.
        uCar = null;

        // The enhance and nitrogen buttons stay hidden unless the owned branch runs to its end and
        // shows them again.
        NormalPanel.transform.FindChild("Anchor-BottomLeft/Button-CarEnhance").gameObject.SetActive(false);
        NormalPanel.transform.FindChild("Anchor-BottomLeft/Button-N2OEnhance").gameObject.SetActive(false);


        int iCost = car.FeeType;
        int iCostValue = car.FeeValue;

        // Condition holds a level ID, and empty or "0" means no condition. The triple loop walks
        // chapters, stages and levels with a case-insensitive ID match, and the targetLevel ==
        // null guards stop all three loops at the first match.
        if (string.IsNullOrEmpty(car.Condition) == false && string.Compare(car.Condition, "0") != 0)
        {
            LevelItem targetLevel = null;
            Stage chapter = null;
            for (int i = 0; i < StaticInfo.MChapterConfig.chapter.Length && targetLevel == null; i++)
            {
                for (int j = 0; j < StaticInfo.MChapterConfig.chapter[i].stages.stages.Length && targetLevel == null; j++)
                {
                    for (int l = 0; l < StaticInfo.MChapterConfig.chapter[i].stages.stages[j].levels.levels.Length && targetLevel == null; l++)
                    {
                        if (string.Compare(car.Condition, StaticInfo.MChapterConfig.chapter[i].stages.stages[j].levels.levels[l].id, true) == 0)
                        {
                            chapter = StaticInfo.MChapterConfig.chapter[i].stages.stages[j];
                            targetLevel = chapter.levels.levels[l];
                        }
                    }
                }
            }

            // The overlay text is filled with the level name, the alternate fee amount and the fee
            // type's material name. It is hidden again below if the requirement is already met.
            SpeicalBlackLad.SetActive(true);
            UILabel conditionContext = SpeicalBlackLad.GetComponentInChildren<UILabel>();
            if (conditionContext != null)
            {
                conditionContext.text = string.Format(LanguageManager.sharedLanguageManager.GetTextById("BuyCarSpeicalCondition"),
                    targetLevel.name,
                    car.FeeValue2,
                    LanguageManager.sharedLanguageManager.GetTextById(string.Format("MaterialType_{0}", car.FeeType2)));
            }

            // StageIDs and Difficultys are parallel lists: the stage's position in the first gives
            // the player's reached difficulty in the second. For example, StageIDs ["s1","s2"]
            // with Difficultys [2,0] and a level in s1 of difficulty 2 gives index 0, and 2 >= 2
            // switches the price to FeeType2/FeeValue2.
            int index = StaticInfo.StageIDs.IndexOf(chapter.id);
            if (index > -1 && StaticInfo.Difficultys[index] >= targetLevel.difficulty)
            {
                iCost = car.FeeType2;
                iCostValue = car.FeeValue2;
                SpeicalBlackLad.SetActive(false);
            }
        }
        else
        {
            SpeicalBlackLad.SetActive(false);
        }

        // Picks the currency icon by fee type. Types outside 1 to 7 leave the previous sprite in
        // place.
        UISprite spIcon = (this.ButtonItemBuyCar.transform.FindChild("Icon").gameObject.GetComponent("UISprite") as UISprite);
        if (spIcon != null)
            switch (iCost)
            {
                case 1: spIcon.spriteName = "icon_jb"; break;
                case 2: spIcon.spriteName = "icon_zs"; break;
                case 3: spIcon.spriteName = "UI_carport_cjxz"; break;
                case 4: spIcon.spriteName = "UI_carport_xsbxz"; break;
                case 5: spIcon.spriteName = "UI_carport_clsp"; break;
                case 6: spIcon.spriteName = "UI_carport_cj"; break;
                case 7: spIcon.spriteName = "19"; break;
            }

        UILabel cost = (this.ButtonItemBuyCar.transform.FindChild("Label-Value").gameObject.GetComponent("UILabel") as UILabel);
        if (cost != null)
        {
            // Types 3 to 7 show progress as "have/need", for example 12 achievements toward 30
            // shows "12/30"; gold, diamonds and other types show only the price.
            if (iCost == 3)
                cost.text = string.Format("{0}/{1}", StaticInfo.Setting.pn.achievement, iCostValue);
            else if (iCost == 4)
                cost.text = string.Format("{0}/{1}", StaticInfo.Setting.pn.grail, iCostValue);
            else if (iCost == 5)
                cost.text = string.Format("{0}/{1}", StaticInfo.Setting.pn.pcarPieces, iCostValue);
            else if (iCost == 6)
                cost.text = string.Format("{0}/{1}", StaticInfo.Setting.pn.lottery, iCostValue);
            else if (iCost == 7)
                cost.text = string.Format("{0}/{1}", StaticInfo.Setting.pn.honor, iCostValue);
            else
                cost.text = iCostValue.ToString();
        }

        //刷新车辆数值
        if (iCurrPcarListIndex == -1)
        {
            // Unowned cars show catalogue base values with no bonus. The bar fraction is the value
            // over the CarGarageNum maximum, so HP 300 against a maximum of 600 fills half the
            // bar; SetItemValue caps fractions above 1.
            SetItemValue(ItemHP, car.HP, 0, car.HP / CarGarageNum.HP);
            SetItemValue(ItemMaxSpeed, car.Speed, 0, car.Speed / CarGarageNum.MaxSpeed);
            SetItemValue(ItemSpeed, car.Accelerated, 0, car.Accelerated / CarGarageNum.Speed);
            SetItemValue(ItemDefence, car.defense, 0, car.defense / CarGarageNum.Defence);
            return;
        }

        // From here the car is owned, so the lock, buy button and condition overlay are hidden.
        SpeicalBlackLad.SetActive(false);
        SpriteCarLock.SetActive(false);
        ButtonItemBuyCar.SetActive(false);

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);
        float currentHP = 0;
        float currentSpeed = 0;
        float currentAccelerated = 0;
        float currentDefense = 0;
        // Sums bonuses from the player's cards bound to this car's CARID (case-insensitive). A
        // base type "acc" adds its baseValue to acceleration, and each extra slot adds to its
        // stat. For example, a card with base acc 5, extra1 hpAdd 20 and extra2 accAdd 3 adds 8 to
        // acceleration and 20 to HP.
        for (int i = 0; i < StaticInfo.userCardData.Count; i++)
        {
            //车牌加成
            Card card = StaticInfo.userCardData[i];
            if (card == null) continue;
            if (string.Compare(card.pcarid, vehicle.CARID, true) != 0) continue;
            if (string.Compare(card.baseType, "acc", true) == 0)
            {
                currentAccelerated = currentAccelerated + card.baseValue;
            }
            currentHP = currentHP + getExtra1TypeValue(card, "hpAdd");
            currentHP = currentHP + getExtra2TypeValue(card, "hpAdd");
            currentSpeed = currentSpeed + getExtra1TypeValue(card, "speedAdd");
            currentSpeed = currentSpeed + getExtra2TypeValue(card, "speedAdd");
            currentAccelerated = currentAccelerated + getExtra1TypeValue(card, "accAdd");
            currentAccelerated = currentAccelerated + getExtra2TypeValue(card, "accAdd");
            currentDefense = currentDefense + getExtra1TypeValue(card, "defenseAdd");
            currentDefense = currentDefense + getExtra2TypeValue(card, "defenseAdd");
        }

        // The bar fraction uses the car's own value only, while the label shows the value plus the
        // card bonus, with the bonus in green.
        SetItemValue(ItemHP, vehicle.currentHP, currentHP, vehicle.currentHP / CarGarageNum.HP);
        SetItemValue(ItemMaxSpeed, vehicle.currentSpeed, currentSpeed, vehicle.currentSpeed / CarGarageNum.MaxSpeed);
        SetItemValue(ItemSpeed, vehicle.currentAcc, currentAccelerated, vehicle.currentAcc / CarGarageNum.Speed);
        SetItemValue(ItemDefence, vehicle.currentDefense, currentDefense, vehicle.currentDefense / CarGarageNum.Defence);

        int Gold = 0;
        int Piece = 0;
        // Each enhance row gets the gold and piece cost of its next star from the car scale and
        // that stat's star level, and compares it with the matching piece pool.
        Gold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.lifeStarLevel);
        Piece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.lifeStarLevel);
        SetEnhanceValue(ItemEnhanceHP, vehicle.currentHP, vehicle.nextHp, vehicle.lifeStarLevel, Gold, Piece, StaticInfo.Setting.pn.lifePieces);

        Gold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.speedStarLevel);
        Piece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.speedStarLevel);
        SetEnhanceValue(ItemEnhanceMaxSpeed, vehicle.currentSpeed, vehicle.nextSpeed, vehicle.speedStarLevel, Gold, Piece, StaticInfo.Setting.pn.speedPieces);

        Gold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.accStarLevel);
        Piece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.accStarLevel);
        SetEnhanceValue(ItemEnhanceSpeed, vehicle.currentAcc, vehicle.nextAcc, vehicle.accStarLevel, Gold, Piece, StaticInfo.Setting.pn.accPieces);

        Gold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.defenseStarLevel);
        Piece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.defenseStarLevel);
        SetEnhanceValue(ItemEnhanceDefence, vehicle.currentDefense, vehicle.nextDefense, vehicle.defenseStarLevel, Gold, Piece, StaticInfo.Setting.pn.defencePieces);
        SpriteCarScale.gameObject.SetActive(true);
        LabelCarName.gameObject.SetActive(true);

        //当前的车辆
        if (N2OPanel.activeSelf)
        {
            UserN2O currentCarN2O = StaticInfo.CurrentCarN2O;
            SetN2OSpeed(currentCarN2O.currentLevel, Mathf.Min(currentCarN2O.currentLevel + 1, currentCarN2O.maxLevel), currentCarN2O.currentN2o_speed, currentCarN2O.nextN2o_speed);
            SetN2OValue(ItemN2OMaxQuantity, currentCarN2O.currentN2o_capacity, currentCarN2O.nextN2o_capacity, currentCarN2O.level_capacity, currentCarN2O.gold_capacity);
            SetN2OValue(ItemN2ORecoverRate, currentCarN2O.currentN2o_restoreRate, currentCarN2O.nextN2o_restoreRate, currentCarN2O.level_restoreRate, currentCarN2O.gold_restoreRate);
            SetN2OValue(ItemN2OCostRate, currentCarN2O.currentN2o_consume, currentCarN2O.nextN2o_consume, currentCarN2O.level_consume, currentCarN2O.gold_consume);

            CarGarageEquipManage.Instance().ChangeNitrogensState(CarGarageEquipManage.NitrogensState.In);

            carTShow.curNitrogensLevel = currentCarN2O.currentLevel;

            SpriteCarScale.gameObject.SetActive(false);
            LabelCarName.gameObject.SetActive(false);
            // Levels 1 and 2 get their own sprite; every other level, including 0 or anything
            // above 3, gets the third.
            switch (currentCarN2O.currentLevel)
            {
                case 1:
                    N2OLevelSprite.spriteName = "UI_carport_1"; break;
                case 2:
                    N2OLevelSprite.spriteName = "UI_carport_2"; break;
                default:
                    N2OLevelSprite.spriteName = "UI_carport_3"; break;
            }
        }

        // The owned record's scale and name replace the catalogue values drawn at the top.
        SpriteCarScale.spriteName = vehicle.userCarScale;
        LabelCarName.text = vehicle.VehicleName;
        uCar = vehicle;

        carTShow.ChangeSkin(uCar.CarSkinID);

        // Hides the upgrade button when the level number of the current scale equals that of
        // upgradeMaxLevle, that is, when the car is already at its upgrade cap.
        int enhanceLevel = carTShow.GetNumberLevelByCarScale(vehicle.userCarScale);
        int nextLevel = carTShow.GetNumberLevelByCarScale(vehicle.upgradeMaxLevle);
        Debug.Log("enhs-" + enhanceLevel + " elv-" + nextLevel);
        ButtonUpgradeCar.SetActive(true);
        if (nextLevel - enhanceLevel == 0)
        {
            ButtonUpgradeCar.SetActive(false);
        }

        UIButton btnUpgradeCar = ButtonUpgradeCar.GetComponent<UIButton>();
        // The upgrade button opens the upgrade frame only when all four stats have reached 10
        // stars; otherwise it shows the failure tip. EventDelegate.Set replaces the click list, so
        // repeated redraws do not stack handlers.
        if (vehicle.lifeStarLevel >= 10 &&
            vehicle.accStarLevel >= 10 &&
            vehicle.defenseStarLevel >= 10 &&
            vehicle.speedStarLevel >= 10)
        {
            EventDelegate.Set(btnUpgradeCar.onClick, this.onUpgradeCarButtonTouched);
        }
        else
        {
            EventDelegate.Set(btnUpgradeCar.onClick, this.onUpgradeCarButtonTouchedFailed);
        }

        //氮气强化
        ButtonUpgradeN2O.SetActive(false);
        // The nitrogen level upgrade button appears only when all three sub-stats are at 5 and the
        // level is below maxLevel. Its label shows the diamond price.
        if (StaticInfo.CurrentCarN2O.level_capacity >= 5
            && StaticInfo.CurrentCarN2O.level_consume >= 5
            && StaticInfo.CurrentCarN2O.level_restoreRate >= 5
            && StaticInfo.CurrentCarN2O.currentLevel < StaticInfo.CurrentCarN2O.maxLevel)
        {

            UILabel n2oCost = (this.ButtonUpgradeN2O.transform.FindChild("Label-Value").gameObject.GetComponent("UILabel") as UILabel);
            if (n2oCost != null)
            {
                n2oCost.text = StaticInfo.CurrentCarN2O.diamod_upgrade.ToString();
            }
            ButtonUpgradeN2O.SetActive(true);
        }

        // Reached only for owned cars, so these buttons are never shown for a car the player
        // lacks.
        NormalPanel.transform.FindChild("Anchor-BottomLeft/Button-CarEnhance").gameObject.SetActive(true);
        NormalPanel.transform.FindChild("Anchor-BottomLeft/Button-N2OEnhance").gameObject.SetActive(true);
    }

    /// <summary>
    /// Writes the row label and starts the bar animation. For example, value 120 with bonus 15
    /// gives "135[00ff00](+15)[-]", the colour tag marking the bonus, and a bonus of 0 gives just
    /// "120". The fraction is capped at 1 before animating.
    /// </summary>
    public void SetItemValue(GameObject go, float fValue, float fValueAdd, float fPercent)
    {
        if (fPercent > 1.0f) fPercent = 1.0f;

        Transform transValue = go.transform.FindChild("Item-Value");
        if (transValue == null) return;
        UILabel lbValue = (transValue.gameObject.GetComponent("UILabel") as UILabel);
        if (lbValue != null)
        {
            if (fValueAdd == 0.0f)
                lbValue.text = string.Format("{0:0.#}", fValue);
            else
                lbValue.text = string.Format("{0:0.#}[00ff00]({1}{2:0.#})[-]",
                    fValue + fValueAdd, (fValueAdd) > 0.0f ? "+" : "-", Mathf.Abs(fValueAdd));
        }

        // Each call starts a fresh coroutine for the row's bar, which grows from zero.
        StartCoroutine(PlayItemValueAnimation(go, fValue, fValueAdd, fPercent));
    }
    /// <summary>
    /// Grows the bar over 0.3 × targetFrameRate frames, for example 18 frames at 60 fps, with an
    /// equal step each frame. The width is 255 × fraction, and the slider sits at -195 + 255 ×
    /// fraction but never left of -165. At fraction 0.1 that gives -169.5, which is clamped to
    /// -165; at 0.5 it gives width 127 and x -67.5.
    /// </summary>
    public IEnumerator PlayItemValueAnimation(GameObject go, float fValue, float fValueAdd, float fPercent)
    {
        float fTime = 0.3f * Application.targetFrameRate;
        float fStep = fPercent / fTime;
        float fCurrPercent = 0.0f;

        // Stops silently if the foreground sprite or slider child is missing, leaving the bar as
        // it was.
        Transform transProgress = go.transform.FindChild("Progress/Foreground");
        if (transProgress == null) yield break;
        UISprite spForeground = (transProgress.gameObject.GetComponent("UISprite") as UISprite);
        if (spForeground == null) yield break;

        Transform transSlider = go.transform.FindChild("Progress/Slider");
        if (transSlider == null) yield break;

        // The last step is clamped to land exactly on fPercent. A fraction of 0 never enters the
        // loop, so the bar is left untouched.
        while (fCurrPercent < fPercent)
        {
            yield return null;
            fCurrPercent += fStep;
            if (fCurrPercent >= fPercent)
                fCurrPercent = fPercent;
            spForeground.width = (int)(255.0f * fCurrPercent);
            transSlider.localPosition = new Vector3(Mathf.Max(-165, -195.0f + fCurrPercent * 255.0f), 0, 0);
        }
    }

    /// <summary>
    /// Fills one enhance row: current and next values, ten star grids lit up to Level, gold and
    /// material costs coloured red when short, and the max state at level 10. Each missing child
    /// ends the method early, so the parts after it are not updated.
    /// </summary>
    public void SetEnhanceValue(GameObject go, float fCurrValue, float fNextValue,
        int Level, int GoldNeed, int MaterialNeed, int MaterialHas)
    {
        Transform transCurrent = go.transform.FindChild("Item-Current");
        if (transCurrent == null) return;
        UILabel lbCurrent = (transCurrent.gameObject.GetComponent("UILabel") as UILabel);
        if (lbCurrent != null)
        {
            lbCurrent.text = string.Format("{0:0.#}", fCurrValue);
        }

        Transform transNext = go.transform.FindChild("Label-Next");
        if (transNext == null) return;
        UILabel lbNext = (transNext.gameObject.GetComponent("UILabel") as UILabel);
        if (lbNext != null)
        {
            lbNext.text = string.Format("{0:0.#}", fNextValue);
        }

        // For example, Level 4 turns on Grid-1 to Grid-4 and turns off Grid-5 to Grid-10. A
        // missing grid is skipped without ending the method.
        for (int i = 1; i <= 10; i++)
        {
            Transform tran = go.transform.FindChild("ProgressPreview/Grid-" + i);
            if (tran == null) continue;
            tran.gameObject.SetActive(i <= Level);
        }

        Transform transButton = go.transform.FindChild("Button-Upgrade");
        if (transButton == null) return;

        Transform transGold = transButton.FindChild("Label-Gold");
        if (transGold == null) return;
        UILabel lbGold = (transGold.gameObject.GetComponent("UILabel") as UILabel);
        lbGold.text = GoldNeed.ToString();
        // Uses the normal text colour when the player has enough gold and red otherwise; the
        // material label below follows the same rule.
        if (StaticInfo.Setting.pn.gold >= GoldNeed)
        {
            lbGold.color = new Color(0.49019608f, 0.20784314f, 0.015686275f);
        }
        else
        {
            lbGold.color = Color.red;
        }

        Transform transMaterial = transButton.FindChild("Label-Material");
        if (transMaterial == null) return;
        UILabel lbMaterial = (transMaterial.gameObject.GetComponent("UILabel") as UILabel);
        lbMaterial.text = string.Format("{0} / {1}", MaterialHas, MaterialNeed);
        if (MaterialHas >= MaterialNeed)
        {
            lbMaterial.color = new Color(0.49019608f, 0.20784314f, 0.015686275f);
        }
        else
        {
            lbMaterial.color = Color.red;
        }

        Transform transMax = go.transform.FindChild("Sprite-Max");
        if (transMax == null) return;
        // At 10 stars the arrow, next value and upgrade button are hidden and the Max sprite is
        // shown. Below 10 the reverse applies, so a row reused for another car is restored.
        if (Level >= 10)
        {
            go.transform.FindChild("Arrow").gameObject.SetActive(false);
            transNext.gameObject.SetActive(false);
            transButton.gameObject.SetActive(false);
            transMax.gameObject.SetActive(true);
        }
        else
        {
            go.transform.FindChild("Arrow").gameObject.SetActive(true);
            transNext.gameObject.SetActive(true);
            transButton.gameObject.SetActive(true);
            transMax.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Steps to the previous car, wrapping from index 0 to the last. changeCar must run before
    /// changeCarAndChangeCard, which reads the uCar that changeCar has just set or cleared.
    /// </summary>
    public void onLeftButtonTouched()
    {
        if (StaticInfo.CarData == null || StaticInfo.CarData.Length == 0 || Time.time - m_fTouchedTime < 1.0f)
        {
            return;
        }

        StaticInfo.UIMusicSource.PlayEffect(49);
        int index = m_CarIndex;
        if (index == 0)
            index = StaticInfo.CarData.Length - 1;
        else
            index--;

        changeCar(index);
		changeCarAndChangeCard();
        // The timestamp is updated only for an accepted press, so rejected presses do not extend
        // the one-second lockout.
        m_fTouchedTime = Time.time;
    }

    /// <summary>
    /// Steps to the next car, wrapping from the last index to 0, with the same lockout and call
    /// order as the left arrow.
    /// </summary>
    public void onRightButtonTouched()
    {
        if (StaticInfo.CarData == null || StaticInfo.CarData.Length == 0 || Time.time - m_fTouchedTime < 1.0f)
        {
            return;
        }

        StaticInfo.UIMusicSource.PlayEffect(49);
        int index = m_CarIndex;
        if (index == StaticInfo.CarData.Length - 1)
            index = 0;
        else
            index++;

        changeCar(index);
        changeCarAndChangeCard();
        m_fTouchedTime = Time.time;
    }
	
	/// <summary>
	/// For an owned car it shows the card slots, writes its CARID as the player's current car and
	/// loads that car's cards; for an unowned car it hides the slots and runs the manager's
	/// unowned-car path. No use-car request is sent here; SetCurrentCarAsDefaultCar sends one on
	/// leaving the screen or after a purchase.
	/// </summary>
	public void changeCarAndChangeCard(){

        // 通过当前车辆ID，来切换注入相应的卡片
        if (uCar != null) {
            // -->显示三个卡片的lock按钮
            cbm.boxListObj[0].SetActive(true);
            cbm.boxListObj[1].SetActive(true);
            cbm.boxListObj[2].SetActive(true);
            
            // 临时切换 -->before
            StaticInfo.Setting.pn.currentCar = uCar.CARID;

            // 临时切换,这里加入初始化卡片的唯一性避免重复切换two-->before
            cbm.changeCarInitCardLocal(uCar.CARID);
        } else {
            // -->隐藏三个卡片的lock按钮
            cbm.boxListObj[0].SetActive(false);
            cbm.boxListObj[1].SetActive(false);
            cbm.boxListObj[2].SetActive(false);
            
            cbm.noBuyCarLogic();
        }

	}

    /// <summary>
    /// The lock sprite doubles as the ownership check, so an unowned car gets a tip instead of the
    /// enhance panel. On success the panels are switched before changeCar, so the redraw sees the
    /// enhance state.
    /// </summary>
    public void onEnhanceButtonTouched()
    {
        UISkipScript.curSceneType = UISkipScript.Type.EnhanceCar;

        if (SpriteCarLock.activeSelf)
        {
            BalloonTipContainer tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("未拥有该车辆！");
            tips.Open();
            return;
        }


        StaticInfo.UIMusicSource.PlayEffect(49);

        NormalPanel.SetActive(false);
        EnhancePanel.SetActive(true);
        N2OPanel.SetActive(false);
        changeCar(m_CarIndex);

        // The coroutine is started by its method name, so renaming checkguide would stop the guide
        // check without a compile error.
        StartCoroutine("checkguide");
    }

    /// <summary>
    /// Needs no ownership check, because changeCar shows the nitrogen button only for owned cars.
    /// N2OPanel is activated before changeCar so the redraw fills the nitrogen rows, and the model
    /// then starts its nitrogen display.
    /// </summary>
    public void onN2OButtonTouched()
    {
        UISkipScript.curSceneType = UISkipScript.Type.EnhanceN2O;

        StaticInfo.UIMusicSource.PlayEffect(49);

        NormalPanel.SetActive(false);
        EnhancePanel.SetActive(false);
        N2OPanel.SetActive(true);
        changeCar(m_CarIndex);
        carTShow.PlayN2OStatus();

        StartCoroutine("checkguide");
    }

    /// <summary>
    /// Makes the displayed car the player's current car. If the displayed car is not owned, it only
    /// restores the skin of the stored current car and returns. Otherwise it sends a use-car
    /// request and updates currentCar, CurrentPlayerID, CurrentCarMessage and the skin.
    /// </summary>
    private void SetCurrentCarAsDefaultCar()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        UserPcar currentCarMessage = null;
        // The loop stops at the displayed car's FileName but keeps the first record whose CARID
        // equals the stored current car. When the displayed car is unowned there is no stop, so
        // that record is found anywhere in the list.
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, StaticInfo.Setting.pn.currentCar) == 0
                && currentCarMessage == null)
            {
                currentCarMessage = StaticInfo.Setting.pn.pcarList[i] as UserPcar;
            }

            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            if (currentCarMessage != null)
                carTShow.SetCurrentSkinId(currentCarMessage.CarSkinID);
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);
        UseCar(StaticInfo.Setting.Uid, new string[] { vehicle.CARID }, new int[] { 1 });

        // Updates the player fields for every record sharing the displayed car's FileName; with
        // one record per FileName this runs once.
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            UserPcar most = (StaticInfo.Setting.pn.pcarList[i] as UserPcar);
            if (most.FileName == vehicle.FileName)
            {
                StaticInfo.Setting.pn.currentCar = vehicle.CARID;
                StaticInfo.CurrentPlayerID = vehicle.FileName;
                StaticInfo.Setting.CurrentCarMessage = most;
                carTShow.SetCurrentSkinId(most.CarSkinID);
            }

        }
    }

    /// <summary>
    /// Returns from the nitrogen panel to the enhance panel and does nothing otherwise. It shows
    /// the name and scale that changeCar hid for nitrogen, deactivates N2OPanel before redrawing so
    /// the nitrogen branch is skipped, and stops the nitrogen display.
    /// </summary>
    public void onReturnToEnhanceButtonTouched()
    {
        if (N2OPanel.activeSelf)
        {
            UISkipScript.curSceneType = UISkipScript.Type.EnhanceCar;
            
            SpriteCarScale.gameObject.SetActive(true);
            LabelCarName.gameObject.SetActive(true);
            NormalPanel.SetActive(false);
            EnhancePanel.SetActive(true);
            N2OPanel.SetActive(false);
            changeCar(m_CarIndex);
            StaticInfo.UIMusicSource.PlayEffect(49);
            carTShow.StopN2OStatus();
            CarGarageEquipManage.Instance().ChangeNitrogensState(CarGarageEquipManage.NitrogensState.Out);
        }
    }

    /// <summary>
    /// Back navigation in three steps, checked in this order: from the normal panel it releases the
    /// upgrade frame, commits the displayed car as current and leaves the scene; from the nitrogen
    /// or enhance panel it returns to the normal panel.
    /// </summary>
    public void onReturnButtonTouched()
    {
        if (NormalPanel.activeSelf)
        {
            DestoryUpgradeEnhanceFrameAsset(); // 销毁车辆强化界面
            SetCurrentCarAsDefaultCar(); // 这里如果是关闭的话通过游戏设置文件设置车辆数据
            UISkipScript.ReturnLastScene();
            StaticInfo.UIMusicSource.PlayEffect(50);
        }
        else if (N2OPanel.activeSelf)
        {
            UISkipScript.curSceneType = UISkipScript.Type.Garage;

            N2OPanel.SetActive(false);
            NormalPanel.SetActive(true);
            SpriteCarScale.gameObject.SetActive(true);
            LabelCarName.gameObject.SetActive(true);
            StaticInfo.UIMusicSource.PlayEffect(50);
            carTShow.StopN2OStatus();
            CarGarageEquipManage.Instance().ChangeNitrogensState(CarGarageEquipManage.NitrogensState.Out);

        }
        else if (EnhancePanel.activeSelf)
        {
            UISkipScript.curSceneType = UISkipScript.Type.Garage;

            EnhancePanel.SetActive(false);
            NormalPanel.SetActive(true);
            StaticInfo.UIMusicSource.PlayEffect(50);
        }
    }

    /// <summary>
    /// Maps a server result code to feedback: the gold and diamond codes open dialogs 7 and 8, and
    /// codes 103 to 109 show a balloon text. Unknown codes show nothing, but the same failure sound
    /// plays for every code.
    /// </summary>
    private void CommonTips(int result)
    {
        string content = string.Empty;
        switch (result)
        {
            case NOT_MONEY:
                UIDialogFactory.CreateDialog(7, this.gameObject);
                break;
            case NO_DIAMOND:
                UIDialogFactory.CreateDialog(8, this.gameObject);
                break;
            case NOT_SPEED_PIECES:
                content = "强化车辆速度碎片不足";
                break;
            case NOT_ACC_PIECES:
                content = "强化车辆加速度碎片不足";
                break;
            case NOT_DEFENSE_PIECES:
                content = "强化车辆防御碎片不足";
                break;
            case NOT_LIFE_PIECES:
                content = "强化车辆生命碎片不足";
                break;
            case NOT_CAR_PIECES:
                content = "强化车辆进阶碎片不足";
                break;
            case NOT_N2O_PIECES:
                content = "强化武器碎片不足";
                break;
            case NOT_N2O_UPGRADEPIECES:
                content = "进阶武器碎片不足";
                break;
            default:
                break;
        }

        if (string.IsNullOrEmpty(content) == false)
        {
            BalloonTipContainer tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon(content);
            tips.Open();
        }
        StaticInfo.UIMusicSource.PlayEffect(57);
    }

    /// <summary>
    /// Handles the same replies as Process for results delivered with a NetState, and only on
    /// ConnectionSuccess. Unlike Process, its strengthen branch shows stat tips and the enhance
    /// animation, its upgrade branch also stores the skin ID, and it neither closes the wait
    /// indicator nor clears isChangeCar.
    /// </summary>
    private void onNetworkCallback(short cmd, NetState state, object obj)
    {
        if (state == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD_STRENGTHEN_CAR:
                    NET_STRENGTHEN_CAR strengthenCar = (NET_STRENGTHEN_CAR)obj;
                    if (strengthenCar.result.result == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(52);
                        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                        {
                            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, strengthenCar.car.CARID) == 0)
                            {
                                CommonTips_Enhance((StaticInfo.Setting.pn.pcarList[i] as UserPcar), strengthenCar.car);
                                StaticInfo.Setting.pn.pcarList[i] = strengthenCar.car;
                                break;
                            }
                        }
                        StartCoroutine(PlayEnhanceAnimation());
                        changeCar(m_CarIndex);
                    }
                    else
                    {
                        CommonTips(strengthenCar.result.result);
                    }
                    break;
                case CMD_BUY_CAR:
                    NET_BUY_CAR buyCar = (NET_BUY_CAR)obj;
                    if (buyCar.result.result == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(51);
                        cbm.boxListObj[0].SetActive(true);
                        cbm.boxListObj[1].SetActive(true);
                        cbm.boxListObj[2].SetActive(true);
                        StaticInfo.Setting.pn.pcarList.Add(buyCar.mycar);
                        for (int i = 0; i < StaticInfo.CarData.Length; i++)
                        {
                            if (string.Compare(StaticInfo.CarData[i].FileName, buyCar.mycar.FileName) == 0)
                            {
                                m_CarIndex = i;
                                break;
                            }
                        }
                        SpriteCarLock.SetActive(false);
                        ButtonItemBuyCar.SetActive(false);
                        StartCoroutine(PlayBuyCarAnimation());
                        uCar = GetUserPCarByName(buyCar.mycar.FileName);
                        changeCar(m_CarIndex);
                        Debug.LogError("CMD.CMD_BUY_CA CMD.CMD_BUY_CA");
                        SetCurrentCarAsDefaultCar(); // 保存游戏设置
                        PlayerUIOpenManage.CheckUI();
                    }
                    else
                    {
                        CommonTips(buyCar.result.result);
                    }
                    break;

                case CMD_UPGRADE_CAR:
                    NET_UPGRADE_CAR upgradeCar = (NET_UPGRADE_CAR)obj;
                    if (upgradeCar.result.result == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(51);
                        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                        {
                            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).CARID, upgradeCar.car.CARID) == 0)
                            {
                                CommonTips_Enhance((StaticInfo.Setting.pn.pcarList[i] as UserPcar), upgradeCar.car);
                                StaticInfo.Setting.pn.pcarList[i] = upgradeCar.car;
                                changeCar(m_CarIndex);
                                carTShow.onButtonTouched(m_CarIndex);
                                carTShow.UpgradeSkin(upgradeCar.car.CarSkinID);
                                carTShow.SetCurrentSkinId(upgradeCar.car.CarSkinID);
                                StartCoroutine(PlayEffect(UpgradeEffect, 3.0f));
                                break;
                            }
                        }
                    }
                    else
                    {
                        CommonTips(upgradeCar.result.result);
                    }
                    break;
                #region 氮气
                case CMD_STRENGTHEN_N2O:
                    NET_STRENGTHEN_N2O n2oStrengthen = (NET_STRENGTHEN_N2O)obj;
                    if (n2oStrengthen.result.result == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(53);
                        CommonTips_N2O(StaticInfo.CurrentCarN2O, n2oStrengthen.n2o);
                        StaticInfo.CurrentCarN2O = n2oStrengthen.n2o;
                        changeCar(m_CarIndex);

                        StartCoroutine(PlayEffect(N2OEnhanceEffect, 2.0f));
                    }
                    else
                    {
                        CommonTips(n2oStrengthen.result.result);
                    }
                    break;
                case CMD_USE_N2O:

                    NET_USE_N2O n2oUse = (NET_USE_N2O)obj;
                    
                    if (n2oUse.result.result == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(51);
                        CommonTips_N2O(StaticInfo.CurrentCarN2O, n2oUse.n2o);
                        StaticInfo.CurrentCarN2O = n2oUse.n2o;
                        changeCar(m_CarIndex);

                        CarGarageEquipManage.Instance().OpenAllCarNitrogens(n2oUse.n2o.currentLevel);

                        StartCoroutine(PlayEffect(N2OUpgradeEffect, 3.0f));

                    }
                    else
                    {
                        CommonTips(n2oUse.result.result);
                    }
                    break;
                    #endregion
            }
        }
    }

    /// <summary>
    /// Starts or restarts the effect, waits fDuration seconds, then hides it. A null object ends
    /// the coroutine at once.
    /// </summary>
    private IEnumerator PlayEffect(GameObject go, float fDuration)
    {
        if (go == null) yield break;
        PlayUIEffect(go);
        yield return new WaitForSeconds(fDuration);
        go.SetActive(false);
    }

    /// <summary>
    /// Adds one balloon per changed stat, in the order acceleration, defence, HP, speed, creating
    /// the container only on the first change. If no stat differs, nothing opens. For example,
    /// acceleration 10 to 12.5 shows "+2.5" through the "0.#" format.
    /// </summary>
    private void CommonTips_Enhance(UserPcar current, UserPcar newData)
    {
        BalloonTipContainer tips = null;
        if (current.currentAcc != newData.currentAcc)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("加速度 +" + (newData.currentAcc - current.currentAcc).ToString("0.#"));
        }

        if (current.currentDefense != newData.currentDefense)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("防御 +" + (newData.currentDefense - current.currentDefense).ToString("0.#"));
        }

        if (current.currentHP != newData.currentHP)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("生命 +" + (newData.currentHP - current.currentHP).ToString("0.#"));
        }

        if (current.currentSpeed != newData.currentSpeed)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("速度 +" + (newData.currentSpeed - current.currentSpeed).ToString("0.#"));
        }

        if (tips != null)
        {
            tips.Open();
            tips.CloseBoxCollider();
        }
    }

    /// <summary>
    /// Same pattern for nitrogen stats. The consumption line has no fixed plus sign, so its sign
    /// comes from the formatted difference, for example -0.5. The speed bonus uses "0.0#", so 0.1
    /// shows as "0.1" and 0.05 as "0.05".
    /// </summary>
    private void CommonTips_N2O(UserN2O current, UserN2O newData)
    {
        BalloonTipContainer tips = null;
        if (current.currentN2o_capacity != newData.currentN2o_capacity)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("最大存储 +" + (newData.currentN2o_capacity - current.currentN2o_capacity).ToString("0.#"));
        }

        if (current.currentN2o_consume != newData.currentN2o_consume)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("消耗速度 " + (newData.currentN2o_consume - current.currentN2o_consume).ToString("0.#"));
        }

        if (current.currentN2o_restoreRate != newData.currentN2o_restoreRate)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("恢复速度 +" + (newData.currentN2o_restoreRate - current.currentN2o_restoreRate).ToString("0.#"));
        }

        if (current.currentN2o_speed != newData.currentN2o_speed)
        {
            if (tips == null)
                tips = new BalloonTipContainer(this.gameObject);
            tips.AddBalloon("速度加成 +" + (newData.currentN2o_speed - current.currentN2o_speed).ToString("0.0#"));
        }


        if (tips != null)
        {
            tips.CloseBoxCollider();
        }
        if (tips != null)
        {
            tips.Open();
        }
        
    }

    /// <summary>
    /// Returns the first owned record with the given FileName, or null if there is none.
    /// </summary>
    private UserPcar GetUserPCarByName(string Name)
    {
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, Name) == 0)
            {
                return StaticInfo.Setting.pn.pcarList[i] as UserPcar;
            }
        }
        return null;
    }

    /// <summary>
    /// Spends speed pieces and gold on the speed stat. Pieces are checked before gold, so when both
    /// are short the material dialog is the one that opens.
    /// </summary>
    public void onUpgradeMaxSpeedButtonTouched()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);

        GarageConfiguration gc = new GarageConfiguration();
        int needPiece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.speedStarLevel);
        int needGold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.speedStarLevel);
        if (StaticInfo.Setting.pn.speedPieces >= needPiece)
        {
            if (StaticInfo.Setting.pn.gold >= needGold)
            {
                IntensifyCar(needGold, needPiece, CarProperty.SPEED, vehicle, iCurrPcarListIndex);
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogFactory.CreateDialog(7, this.gameObject);
            }
        }
        else
        {
            MaterialInsufficient.CreateFactory(this.gameObject, "12");
        }
    }

    /// <summary>
    /// Acts on the acceleration stat: it uses accStarLevel, accPieces and CarProperty.ACC, with the
    /// same piece-then-gold checks as the other stat buttons.
    /// </summary>
    public void onUpgradeSpeedButtonTouched()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);

        GarageConfiguration gc = new GarageConfiguration();
        int needPiece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.accStarLevel);
        int needGold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.accStarLevel);
        if (StaticInfo.Setting.pn.accPieces >= needPiece)
        {
            if (StaticInfo.Setting.pn.gold >= needGold)
            {
                IntensifyCar(needGold, needPiece, CarProperty.ACC, vehicle, iCurrPcarListIndex);
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogFactory.CreateDialog(7, this.gameObject);
            }
        }
        else
        {
            MaterialInsufficient.CreateFactory(this.gameObject, "11");
        }
    }

    /// <summary>
    /// Applies one stat step locally before any reply arrives. The gold is deducted, and the car
    /// gains one step while a clone gains two, so the clone's value becomes the next-level preview.
    /// The star level rises, the batched request is queued, the piece count is lowered and the tips
    /// play. For example, acceleration 10 with step 2 gives currentAcc 12, nextAcc 14, and a tip of
    /// "+2".
    /// </summary>
    public void IntensifyCar(int gold, int pieceNeed, CarProperty type, UserPcar car, int pindex)
    {
        RecordUpgradeCount.GoldCallBackGrobal(-gold);
        // The clone holds only the four stats, taken before the step, so only the chosen stat
        // differs from the car afterwards.
        UserPcar newCar = CloneCar(car); // 将车辆数据copy一份；
        UpgradeType upgradeType = UpgradeType.None;
        string upgradePropertyString = string.Empty;
        int currentPiece = 0;
        int upgradetypeLevel = 0;
        switch (type)
        {
            case CarProperty.ACC:
                // The step size is looked up by the car's scale in StaticInfo.strengthCarPros, so
                // every car scale the player can own needs an entry there.
                car.currentAcc += StaticInfo.strengthCarPros[car.userCarScale].acc;
                newCar.currentAcc += StaticInfo.strengthCarPros[car.userCarScale].acc * 2;
                car.nextAcc = newCar.currentAcc;
                car.accStarLevel++;
                upgradePropertyString = "accPieces";
                currentPiece = StaticInfo.Setting.pn.accPieces - pieceNeed;
                upgradeType = UpgradeType.CarAddSpeed;
                upgradetypeLevel = car.accStarLevel;
                break;
            case CarProperty.LIFE:
                car.currentHP += StaticInfo.strengthCarPros[car.userCarScale].hp;
                newCar.currentHP += StaticInfo.strengthCarPros[car.userCarScale].hp * 2;
                car.nextHp = newCar.currentHP;
                car.lifeStarLevel++;
                upgradePropertyString = "lifePieces";
                currentPiece = StaticInfo.Setting.pn.lifePieces - pieceNeed;
                upgradeType = UpgradeType.CarHP;
                upgradetypeLevel = car.lifeStarLevel;
                break;
            case CarProperty.DEFENSE:
                car.currentDefense += StaticInfo.strengthCarPros[car.userCarScale].defense;
                newCar.currentDefense += StaticInfo.strengthCarPros[car.userCarScale].defense * 2;
                car.nextDefense = newCar.currentDefense;
                car.defenseStarLevel++;
                upgradePropertyString = "defensePieces";
                currentPiece = StaticInfo.Setting.pn.defencePieces - pieceNeed;
                upgradeType = UpgradeType.CarDefence;
                upgradetypeLevel = car.defenseStarLevel;
                break;
            case CarProperty.SPEED:
                car.currentSpeed += StaticInfo.strengthCarPros[car.userCarScale].speed;
                newCar.currentSpeed += StaticInfo.strengthCarPros[car.userCarScale].speed * 2;
                car.nextSpeed = newCar.currentSpeed;
                car.speedStarLevel++;
                currentPiece = StaticInfo.Setting.pn.speedPieces - pieceNeed;
                upgradePropertyString = "speedPieces";
                upgradeType = UpgradeType.CarMaxSpeed;
                upgradetypeLevel = car.speedStarLevel;
                break;
        }

        // Hands RecordUpgradeCount a sender and the new star level. The sender calls StrengThenCar
        // with the count it receives, and that call sets isChangeCar until the reply arrives.
        recordUpgrade.Upgrade((upgradeCount) => {
            Debug.LogError("开始发送网络协议:" + Time.time + "      强化的次数：" + upgradeCount);
            StrengThenCar(StaticInfo.Setting.Uid, car.CARID, type.ToString(), UriUtil.ITEM_TYPE[3], upgradeCount);
        }, upgradeType, new int[] { upgradetypeLevel });
        // Reports the remaining pieces under the property name chosen in the switch, for example
        // "accPieces" for acceleration.
        RecordUpgradeCount.MaterialCallBackGrobal(currentPiece, upgradePropertyString);
        UpgradeSucceed(pindex, newCar);
    }

    /// <summary>
    /// Copies only the four current stats. Every other field keeps its default, so the copy is fit
    /// only for the diff in CommonTips_Enhance.
    /// </summary>
    public UserPcar CloneCar(UserPcar up)
    {
        return new UserPcar()
        {
            currentAcc = up.currentAcc,
            currentDefense = up.currentDefense,
            currentHP = up.currentHP,
            currentSpeed = up.currentSpeed
        };
    }

    /// <summary>
    /// i must point to the list entry IntensifyCar has already changed; the tips compare it with
    /// the two-step clone, so they show the gain of one step.
    /// </summary>
    public void UpgradeSucceed(int i, UserPcar up)
    {
        CommonTips_Enhance((StaticInfo.Setting.pn.pcarList[i] as UserPcar), up);
        StaticInfo.UIMusicSource.PlayEffect(52);
        StartCoroutine(PlayEnhanceAnimation());
        changeCar(m_CarIndex);
    }

    /// <summary>
    /// Spends life pieces and gold on the HP stat, with the same checks as the other stat buttons.
    /// </summary>
    public void onUpgradeHPButtonTouched()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);
        GarageConfiguration gc = new GarageConfiguration();
        int needPiece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.lifeStarLevel);
        int needGold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.lifeStarLevel);
        if (StaticInfo.Setting.pn.lifePieces >= needPiece)
        {
            if (StaticInfo.Setting.pn.gold >= needGold)
            {
                IntensifyCar(needGold, needPiece, CarProperty.LIFE, vehicle, iCurrPcarListIndex);
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogFactory.CreateDialog(7, this.gameObject);
            }
        }
        else
        {
            MaterialInsufficient.CreateFactory(this.gameObject, "10");
        }
    }

    /// <summary>
    /// Spends defence pieces and gold on the defence stat, with the same checks as the other stat
    /// buttons.
    /// </summary>
    public void onUpgradeDefenceButtonTouched()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);
        GarageConfiguration gc = new GarageConfiguration();
        int needPiece = gc.GetPieceByCar(vehicle.userCarScale, vehicle.defenseStarLevel);
        int needGold = gc.GetGoldByCar(vehicle.userCarScale, vehicle.defenseStarLevel);
        if (StaticInfo.Setting.pn.defencePieces >= needPiece)
        {
            if (StaticInfo.Setting.pn.gold >= needGold)
            {
                IntensifyCar(needGold, needPiece, CarProperty.DEFENSE, vehicle, iCurrPcarListIndex);
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(57);
                UIDialogFactory.CreateDialog(7, this.gameObject);
            }
        }
        else
        {
            MaterialInsufficient.CreateFactory(this.gameObject, "9");
        }
    }

    /// <summary>
    /// Checks the price locally and sends a buy request. An already owned car returns at once. The
    /// price is resolved exactly as in changeCar, so the fee checked is the fee displayed. Fee
    /// types outside 1 to 7 skip all checks and go straight to BuyCar.
    /// </summary>
    public void onBuyCarButtonTouched()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex != -1)
        {
            return;
        }

        int iCost = car.FeeType;
        int iCostValue = car.FeeValue;

        if (string.IsNullOrEmpty(car.Condition) == false && string.Compare(car.Condition, "0") != 0)
        {
            LevelItem targetLevel = null;
            Stage chapter = null;
            for (int i = 0; i < StaticInfo.MChapterConfig.chapter.Length && targetLevel == null; i++)
            {
                for (int j = 0; j < StaticInfo.MChapterConfig.chapter[i].stages.stages.Length && targetLevel == null; j++)
                {
                    for (int l = 0; l < StaticInfo.MChapterConfig.chapter[i].stages.stages[j].levels.levels.Length && targetLevel == null; l++)
                    {
                        if (string.Compare(car.Condition, StaticInfo.MChapterConfig.chapter[i].stages.stages[j].levels.levels[l].id, true) == 0)
                        {
                            chapter = StaticInfo.MChapterConfig.chapter[i].stages.stages[j];
                            targetLevel = chapter.levels.levels[l];
                        }
                    }
                }
            }

            // The same parallel-list lookup as in changeCar: the reached difficulty for the stage
            // decides between the normal and the alternate fee.
            int index = StaticInfo.StageIDs.IndexOf(chapter.id);
            if (index > -1 && StaticInfo.Difficultys[index] >= targetLevel.difficulty)
            {
                iCost = car.FeeType2;
                iCostValue = car.FeeValue2;
            }
        }

        // Gold and diamond shortages open the same dialogs CommonTips uses for the server's codes
        // 101 and 102.
        if (iCost == 1 && StaticInfo.Setting.pn.gold < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(7, this.gameObject);
            return;
        }
        if (iCost == 2 && StaticInfo.Setting.pn.diamond < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(8, this.gameObject);
            return;
        }
        // Fee types 3 to 7 open resource dialog 9 with "have/need" progress text. Each type's
        // button opens the place to earn that resource, except car pieces, whose button has no
        // action.
        if (iCost == 3 && StaticInfo.Setting.pn.achievement < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIResourceLackDialog _schievement = UIDialogFactory.CreateDialog(9, this.gameObject) as UIResourceLackDialog;
            _schievement.Init(string.Format("兑换该车所需的[ffff00]成就勋章[-]不足！\n收集进度 [ffff00]{0}/{1}[-]\n可通过【成就】获得", StaticInfo.Setting.pn.achievement, iCostValue), "查看成就", null, OpenAchievement);
            return;
        }
        if (iCost == 4 && StaticInfo.Setting.pn.grail < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIResourceLackDialog _map = UIDialogFactory.CreateDialog(9, this.gameObject) as UIResourceLackDialog;
            _map.Init(string.Format("兑换该车所需的[ffff00]圣杯奖章[-]不足！\n收集进度 [ffff00]{0}/{1}[-]\n可通过【夺宝】获得", StaticInfo.Setting.pn.grail, iCostValue), "立即夺宝", null,OpenGrail);
            return;
        }
        if (iCost == 5 && StaticInfo.Setting.pn.pcarPieces < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIResourceLackDialog _pieces = UIDialogFactory.CreateDialog(9, this.gameObject) as UIResourceLackDialog;
            _pieces.Init(string.Format("兑换该车所需的[ffff00]车辆碎片[-]不足！\n收集进度 [ffff00]{0}/{1}[-]", StaticInfo.Setting.pn.pcarPieces, iCostValue), "确定", null, null);
            return;
        }
        if (iCost == 6 && StaticInfo.Setting.pn.lottery < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIResourceLackDialog _pieces = UIDialogFactory.CreateDialog(9, this.gameObject) as UIResourceLackDialog;
            _pieces.Init(string.Format("兑换该车所需的[ffff00]彩券[-]不足！\n收集进度 [ffff00]{0}/{1}[-]\n可通过【夺宝】获得", StaticInfo.Setting.pn.lottery, iCostValue), "立即夺宝",null, OpenGrail);
            return;
        }
        if (iCost == 7 && StaticInfo.Setting.pn.honor < iCostValue)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIResourceLackDialog _pieces = UIDialogFactory.CreateDialog(9, this.gameObject) as UIResourceLackDialog;
            _pieces.Init(string.Format("兑换该车所需的[ffff00]荣耀刻印[-]不足！\n收集进度 [ffff00]{0}/{1}[-]\n可通过【竞技场】获得", StaticInfo.Setting.pn.honor, iCostValue), "前往竞技场", null, OpenArena);
            return;
        }

        // Sends the catalogue ID, not an owned record ID; the reply is handled in Process under
        // CMD_BUY_CAR.
        BuyCar(StaticInfo.Setting.Uid, new string[] { car.ID });
    }

    /// <summary>
    /// Kept as a field so OpenAchievementCallback can use the controller created in OpenAchievement
    /// once its prefab has loaded.
    /// </summary>
    PlayerInfoController pic;

    /// <summary>
    /// Loads the task prefab first; the achievement view opens only in the callback, after the
    /// resource dialog is closed.
    /// </summary>
    void OpenAchievement(GameObject go)
    {
        pic = new PlayerInfoController(this.gameObject);
        pic.Callback = OpenAchievementCallback;
        pic.LoadDailyTaskPrefab();
    }

    /// <summary>
    /// Does nothing if no resource dialog is open. Otherwise it closes the dialog before opening
    /// the treasure screen.
    /// </summary>
    void OpenGrail(GameObject go)
    {
        UIResourceLackDialog dialog = FindObjectOfType(typeof(UIResourceLackDialog)) as UIResourceLackDialog;
        if (dialog == null)
            return;

        dialog.Close(null);
        TreasureController treasure = new TreasureController(gameObject);
        treasure.Open();

    }

    /// <summary>
    /// Closes the resource dialog, then changes to the arena scene only if
    /// CW_Button.IsSkipCondition allows it for that key.
    /// </summary>
    void OpenArena(GameObject go)
    {
        UIResourceLackDialog dialog = FindObjectOfType(typeof(UIResourceLackDialog)) as UIResourceLackDialog;
        if (dialog == null)
            return;

        dialog.Close(null);

        if (CW_Button.IsSkipCondition("Table/1", this.gameObject) == true)
            UISkipScript.ChangeScene(UISkipScript.Type.Arena);
    }

    /// <summary>
    /// Runs after the task prefab has loaded: it closes the resource dialog, then builds the view
    /// and opens the achievements.
    /// </summary>
    void OpenAchievementCallback()
    {
        UIResourceLackDialog dialog = FindObjectOfType(typeof(UIResourceLackDialog)) as UIResourceLackDialog;
        if (dialog == null)
            return;

        dialog.Close(null);

        pic.GetViewObj();
        pic.OpenAchievement();
    }

    /// <summary>
    /// Plays the stat enhance effect and hides it again after half a second.
    /// </summary>
    private IEnumerator PlayEnhanceAnimation()
    {
        PlayUIEffect(EnhanceEffect);
        yield return new WaitForSeconds(0.5f);
        EnhanceEffect.SetActive(false);
    }

    /// <summary>
    /// An inactive effect is activated. One already showing has every child particle system stopped
    /// and played again, so a repeated trigger starts from the beginning instead of continuing.
    /// </summary>
    public void PlayUIEffect(GameObject effect)
    {
        if (effect == null)
        {
            return;
        }
        if (effect.activeInHierarchy == false)
        {
            effect.SetActive(true);
        }
        else
        {
            ParticleSystem[] particles = effect.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Stop(true);
                particles[i].Play(true);
            }
        }
    }

    /// <summary>
    /// Shows the purchase effect for three seconds, then hides it.
    /// </summary>
    private IEnumerator PlayBuyCarAnimation()
    {
        BuySuccess.SetActive(true);
        PlayUIEffect(BuySuccess);
        yield return new WaitForSeconds(3.0f);
        BuySuccess.SetActive(false);
    }

    /// <summary>
    /// Preloads the upgrade frame prefab; DestoryUpgradeEnhanceFrameAsset releases it on leaving
    /// the screen and in OnDestroy.
    /// </summary>
    private void LoadUpgradeEnhanceFrameAsset()
    {
        string[] assets = { "CardUpgradeFrame" };

        UIPrefabManager.share.LoadPrefabsAtOnce(assets, null);
    }

    private void DestoryUpgradeEnhanceFrameAsset()
    {
        UIPrefabManager.share.DestoryPrefab("CardUpgradeFrame", null);
    }

    /// <summary>
    /// Click handler that changeCar assigns when any stat is below 10 stars. It plays the failure
    /// sound and a localized tip.
    /// </summary>
    public void onUpgradeCarButtonTouchedFailed()
    {
        StaticInfo.UIMusicSource.PlayEffect(57);
        BalloonTipContainer tips = new BalloonTipContainer(this.gameObject);
        tips.AddBalloon(LanguageManager.sharedLanguageManager.GetTextById("UpgradeCarPropertyNotEnough"));
        tips.Open();
    }

    public void onUpgradeCarButtonTouched()
    {
        StartCoroutine(AsyncOpenUpgradeFrame());
    }

    UnityEngine.Object resInstance;

    /// <summary>
    /// Polls each frame until the preloaded frame is available, giving up with a log after five
    /// seconds. The loop yields before its first check, so the frame appears at least one frame
    /// after the click. The instance is kept in resInstance for closing.
    /// </summary>
    private IEnumerator AsyncOpenUpgradeFrame()
    {
        float st = Time.time;
        GameObject goInstance = null;
        do
        {
            goInstance = UIPrefabManager.share.DontCreatePrefabs("CardUpgradeFrame");
            if (Time.time - st > 5.0f)
            {
                Debug.LogError("面板读取问题");
                yield break;
            }
            yield return null;
        } while (goInstance == null);

        resInstance = UIPrefabManager.share.Create("CardUpgradeFrame");
    }

    /// <summary>
    /// Nulling the field after destroying it makes a second close a no-op.
    /// </summary>
    public void onCloseUpgradeCarButtonTouched()
    {
        if (resInstance != null)
        {
            DestroyImmediate(resInstance);
            resInstance = null;
        }
    }

    /// <summary>
    /// Sends a one-count upgrade request for the displayed owned car and closes the frame at once.
    /// Process handles the result under CMD_UPGRADE_CAR.
    /// </summary>
    public void onUpgradeCarConfirm()
    {
        Car[] cars = StaticInfo.CarData;
        if (cars == null || cars.Length == 0)
        {
            return;
        }

        Car car = cars[m_CarIndex];
        int iCurrPcarListIndex = -1;
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (string.Compare((StaticInfo.Setting.pn.pcarList[i] as UserPcar).FileName, car.FileName) == 0)
            {
                iCurrPcarListIndex = i;
                break;
            }
        }

        if (iCurrPcarListIndex == -1)
        {
            return;
        }

        UserPcar vehicle = (StaticInfo.Setting.pn.pcarList[iCurrPcarListIndex] as UserPcar);

        UPGRADE_CAR(StaticInfo.Setting.Uid, UriUtil.ITEM_TYPE[3], new string[] { vehicle.CARID }, new int[] { 1 });
        onCloseUpgradeCarButtonTouched();
    }

    /// <summary>
    /// Nitrogen version of SetEnhanceValue: five grids, no material cost, values printed
    /// unformatted, and the max state at level 5, the same cap that changeCar and UpgradeN2O use.
    /// </summary>
    public void SetN2OValue(GameObject go, float fCurrValue, float fNextValue,
         int Level, int GoldNeed)
    {
        Transform transCurrent = go.transform.FindChild("Item-Current");
        if (transCurrent == null) return;
        UILabel lbCurrent = (transCurrent.gameObject.GetComponent("UILabel") as UILabel);
        if (lbCurrent != null)
        {
            lbCurrent.text = fCurrValue.ToString();
        }

        Transform transNext = go.transform.FindChild("Label-Next");
        if (transNext == null) return;
        UILabel lbNext = (transNext.gameObject.GetComponent("UILabel") as UILabel);
        if (lbNext != null)
        {
            lbNext.text = fNextValue.ToString();
        }

        for (int i = 1; i <= 5; i++)
        {
            Transform tran = go.transform.FindChild("ProgressPreview/Grid-" + i);
            if (tran == null) continue;
            tran.gameObject.SetActive(i <= Level);
        }

        Transform transButton = go.transform.FindChild("Button-Upgrade");
        if (transButton == null) return;

        Transform transGold = transButton.FindChild("Label-Gold");
        if (transGold == null) return;
        UILabel lbGold = (transGold.gameObject.GetComponent("UILabel") as UILabel);
        lbGold.text = GoldNeed.ToString();
        if (StaticInfo.Setting.pn.gold >= GoldNeed)
        {
            lbGold.color = new Color(0.49019608f, 0.20784314f, 0.015686275f);
        }
        else
        {
            lbGold.color = Color.red;
        }

        Transform transMax = go.transform.FindChild("Sprite-Max");
        if (transMax == null) return;
        if (Level >= 5)
        {
            go.transform.FindChild("Arrow").gameObject.SetActive(false);
            transNext.gameObject.SetActive(false);
            transButton.gameObject.SetActive(false);
            transMax.gameObject.SetActive(true);
        }
        else
        {
            go.transform.FindChild("Arrow").gameObject.SetActive(true);
            transNext.gameObject.SetActive(true);
            transButton.gameObject.SetActive(true);
            transMax.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the nitrogen speed row, with levels shown as text and speeds as percentages, for
    /// example 0.15 as "15%". The Next group is hidden when the next level equals the current one.
    /// All four child labels must exist, because their lookups are not null-checked.
    /// </summary>
    public void SetN2OSpeed(int currentLevel, int nextLevel, float Current, float Next)
    {
        Transform transNextGroup = ItemN2OSpeed.transform.FindChild("Next");
        transNextGroup.gameObject.SetActive(true);
        Transform transCurrentLevel = ItemN2OSpeed.transform.FindChild("Label-CurrentValue");
        Transform transNextLevel = transNextGroup.FindChild("Label-NextValue");
        Transform transCurrentSpeed = ItemN2OSpeed.transform.FindChild("Label-CurrentSpeed");
        Transform transNextSpeed = transNextGroup.FindChild("Label-NextSpeed");
        UILabel cLevel = (transCurrentLevel.gameObject.GetComponent("UILabel") as UILabel);
        if (cLevel != null)
        {
            cLevel.text = string.Format("{0}级", currentLevel);
        }
        UILabel nLevel = (transNextLevel.gameObject.GetComponent("UILabel") as UILabel);
        if (nLevel != null)
        {
            nLevel.text = string.Format("{0}级", nextLevel);
        }
        UILabel cSpeed = (transCurrentSpeed.gameObject.GetComponent("UILabel") as UILabel);
        if (cSpeed != null)
        {
            cSpeed.text = string.Format("{0:0}%", Current * 100);
        }
        UILabel nSpeed = (transNextSpeed.gameObject.GetComponent("UILabel") as UILabel);
        if (nSpeed != null)
        {
            nSpeed.text = string.Format("{0:0}%", Next * 100);
        }
        if (currentLevel == nextLevel)//满级
        {
            transNextGroup.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the enum member's name for the four listed properties and null for any other value.
    /// </summary>
    public string getN2OEnumType(N2oProperty typeName)
    {
        switch (typeName)
        {
            case N2oProperty.SPEED:
                return N2oProperty.SPEED.ToString();
            case N2oProperty.RESTORE:
                return N2oProperty.RESTORE.ToString();
            case N2oProperty.CONSUME:
                return N2oProperty.CONSUME.ToString();
            case N2oProperty.CAPACITY:
                return N2oProperty.CAPACITY.ToString();
        }
        return null;
    }
    /// <summary>
    /// Checks the gold for the consumption sub-stat before the local upgrade; a shortage opens the
    /// gold dialog instead.
    /// </summary>
    public void onUpgradeN2OCostRateButtonTouched()
    {
        UserN2O n2o = StaticInfo.CurrentCarN2O;
        if (StaticInfo.Setting.pn.gold < n2o.gold_consume)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(7, this.gameObject);
            return;
        }
        UpgradeN2O(N2oProperty.CONSUME, n2o.gold_consume);
    }

    /// <summary>
    /// Snapshot of only the four current nitrogen values, taken before UpgradeN2O changes them, so
    /// the tips can diff old against new.
    /// </summary>
    public UserN2O CopyUserN2o()
    {
        return new UserN2O()
        {
            currentN2o_capacity = StaticInfo.CurrentCarN2O.currentN2o_capacity,
            currentN2o_consume = StaticInfo.CurrentCarN2O.currentN2o_consume,
            currentN2o_restoreRate = StaticInfo.CurrentCarN2O.currentN2o_restoreRate,
            currentN2o_speed = StaticInfo.CurrentCarN2O.currentN2o_speed,
        };
    }

    /// <summary>
    /// Raises one sub-level locally and reads its values from DicStrengthN2o. The key is the level
    /// followed by the sub-level, so level 2 at sub-level 3 reads "23" and previews "24". At
    /// sub-level 5 there is no preview. Tips and the redraw come next, then the gold is deducted
    /// and the batched request is queued.
    /// </summary>
    public void UpgradeN2O(N2oProperty n2oType, int gold)
    {
        UserN2O oldN2o = CopyUserN2o();
        UserN2O current = StaticInfo.CurrentCarN2O;
        StrengthN2o strengthN2o = null;
        switch (n2oType)
        {
            case N2oProperty.CONSUME:
                current.level_consume++;

                strengthN2o = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_consume];
                current.currentN2o_consume = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_consume].currentN2o_consume;
                current.gold_consume = strengthN2o.strengthGold;
                Debug.LogError(strengthN2o.currentN2o_consume + "   " + current.level_consume);
                if (current.level_consume != 5)
                {
                    StaticInfo.CurrentCarN2O.nextN2o_consume = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + (current.level_consume + 1)].currentN2o_consume;
                    Debug.LogError(strengthN2o.currentN2o_consume);
                }
                break;
            case N2oProperty.RESTORE:
                current.level_restoreRate++;
                strengthN2o = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_restoreRate];
                current.gold_restoreRate = strengthN2o.strengthGold;
                current.currentN2o_restoreRate = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_restoreRate].currentN2o_restoreRate;
                Debug.LogError(strengthN2o.currentN2o_restoreRate + "    " + current.level_restoreRate);

                if (current.level_restoreRate != 5)
                {
                    StaticInfo.CurrentCarN2O.nextN2o_restoreRate = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + (current.level_restoreRate + 1)].currentN2o_restoreRate;
                    Debug.LogError(current.currentN2o_restoreRate);
                }
                break;
            case N2oProperty.CAPACITY:
                current.level_capacity++;
                strengthN2o = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_capacity];
                current.gold_capacity = strengthN2o.strengthGold;
                Debug.LogError(current.gold_consume);
                current.currentN2o_capacity = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + current.level_capacity].currentN2o_capacity;
                Debug.LogError(strengthN2o.currentN2o_capacity + "   " + current.level_capacity);
                if (current.level_capacity != 5)
                {
                    StaticInfo.CurrentCarN2O.nextN2o_capacity = StaticInfo.DicStrengthN2o[current.currentLevel.ToString() + (current.level_capacity + 1)].currentN2o_capacity;
                }
                break;
        }
        // Shows the tips and redraws before the request is queued, so the change is visible
        // without waiting for the server.
        onUpgradeN2OClientCallback(oldN2o);
        // Parses the nitrogen property name into UpgradeType, so UpgradeType must have members
        // with the same names; otherwise Enum.Parse throws an ArgumentException.
        UpgradeType type = (UpgradeType)Enum.Parse(typeof(UpgradeType), n2oType.ToString());

        RecordUpgradeCount.GoldCallBackGrobal(-gold);
        // Unlike the car path, the nitrogen request passes no level values to RecordUpgradeCount.
        recordUpgrade.Upgrade((count) => {
            StrengThenN2O(StaticInfo.Setting.Uid, StaticInfo.CurrentCarN2O.N2OID,
                getN2OEnumType(n2oType),count);
        },type, new int[0]);
    }

    //氮气升级显示评价
    public void onUpgradeN2OClientCallback(UserN2O userN2o)
    {
        // Diffs the snapshot against the updated nitrogen record for the tips, redraws, then plays
        // the nitrogen enhance effect for two seconds.
        StaticInfo.UIMusicSource.PlayEffect(51);
        CommonTips_N2O(userN2o, StaticInfo.CurrentCarN2O);
        changeCar(m_CarIndex);

        
        StartCoroutine(PlayEffect(N2OEnhanceEffect, 2.0f));
    }

    /// <summary>
    /// Checks the gold for the recovery-rate sub-stat before the local upgrade.
    /// </summary>
    public void onUpgradeN2ORecoverRateButtonTouched()
    {
        UserN2O n2o = StaticInfo.CurrentCarN2O;
        if (StaticInfo.Setting.pn.gold < n2o.gold_restoreRate)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(7, this.gameObject);
            return;
        }
        UpgradeN2O(N2oProperty.RESTORE, n2o.gold_restoreRate);
    }

    /// <summary>
    /// Checks the gold for the capacity sub-stat before the local upgrade.
    /// </summary>
    public void onUpgradeN2OMaxQuantityButtonTouched()
    {
        UserN2O n2o = StaticInfo.CurrentCarN2O;
        if (StaticInfo.Setting.pn.gold < n2o.gold_capacity)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(7, this.gameObject);
            return;
        }
        UpgradeN2O(N2oProperty.CAPACITY, n2o.gold_capacity);
    }

    /// <summary>
    /// The nitrogen level upgrade is paid in diamonds, and a shortage opens the diamond dialog. The
    /// request goes out through UpN2O, and its reply under CMD_USE_N2O updates the record and opens
    /// the nitrogen models.
    /// </summary>
    public void onUpgradeN2OButtonTouched()
    {
        UserN2O n2o = StaticInfo.CurrentCarN2O;

        if (StaticInfo.Setting.pn.diamond < n2o.diamod_upgrade)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogFactory.CreateDialog(8, this.gameObject);
            return;
        }
        UpN2O(StaticInfo.Setting.Uid, n2o.N2OID);
    }
    public void onShowCarButtonTouched()
    {
        carTShow.ShowCar();
    }

    #region 使用车辆
    /// <summary>
    /// 使用
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool UseCar(string uid, string[] id, int[] count)
    {
        // id must contain at least one element, because the first one is logged before sending.
        Debug.LogError("UseCar UseCar UseCar " + id[0]);

        // Wraps the IDs and counts in a use request; Process acknowledges the reply under
        // CMD_USE_CAR without further action.
        NET_USE_CAR tempdata = new NET_USE_CAR();
        tempdata.uid = uid;
        tempdata.type = UriUtil.ITEM_TYPE[3];
        tempdata.informationids = id;
        tempdata.count = count;
        CSocketNetwork.sharedNetwork.Send(CMD_USE_CAR, tempdata);

        return true;

    }
    #endregion

    /// <summary>
    /// Redraw guard: set by StrengThenCar and cleared by the strengthen reply in Process. While it
    /// is true, _UserPropertyChangedCallback does not redraw.
    /// </summary>
    bool isChangeCar = false;
    #region 强化车辆
    /// <summary>
    /// 车辆强化
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="carid">车辆ID</param>
    /// <param name="type">强化类型</param>
    /// <returns></returns>
    public bool StrengThenCar(string uid, string carid, string type,string reqtype,int strengthCount = 1)
    {
        // The flag is raised before sending, so a property change that fires during the send is
        // already covered.
        isChangeCar = true;
        NET_STRENGTHEN_CAR tempData = new NET_STRENGTHEN_CAR();
        tempData.uid = uid;
        tempData.carid = carid;
        tempData.type = type;
        tempData.reqtype = reqtype;
        tempData.strengthCount = strengthCount;
        CSocketNetwork.sharedNetwork.Send(CMD_STRENGTHEN_CAR, tempData);

        return true;
    }
    #endregion

    #region 购买车辆
    /// <summary>
    /// 购买车辆
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="id">车辆ID</param>
    /// <returns></returns>
    public bool BuyCar(string uid, string[] id)
    {
        // The reply is handled in Process under CMD_BUY_CAR.
        NET_BUY_CAR tempData = new NET_BUY_CAR();
        tempData.uid = uid;
        tempData.type = UriUtil.ITEM_TYPE[3];
        tempData.informationids = id;
        CSocketNetwork.sharedNetwork.Send(CMD_BUY_CAR, tempData);
        return true;
    }
    #endregion

    #region 升级车辆
    /// <summary>
    /// 升级车辆
    /// </summary>
    /// <param name="uid">用户ID</param>
    /// <param name="type">类型</param>
    /// <param name="id">ID</param>
    /// <param name="count">数量</param>
    public bool UPGRADE_CAR(string uid, string type, string[] id, int[] count)
    {
        // The message's type field is filled from UriUtil.ITEM_TYPE[3], not from the type
        // parameter.
        NET_UPGRADE_CAR tempData = new NET_UPGRADE_CAR();
        tempData.uid = uid;
        tempData.type = UriUtil.ITEM_TYPE[3];
        tempData.informationids = id;
        tempData.count = count;
        CSocketNetwork.sharedNetwork.Send(CMD_UPGRADE_CAR, tempData);
        return true;
    }
    #endregion

    #region 氮气
    #region 氮气强化
    public bool StrengThenN2O(string uid, string n2oid, string type, int count = 1)
    {
        // The count is the one RecordUpgradeCount hands to UpgradeN2O's callback; the reply is
        // handled under CMD_STRENGTHEN_N2O.
        NET_STRENGTHEN_N2O tempData = new NET_STRENGTHEN_N2O();
        tempData.uid = uid;
        tempData.n2oid = n2oid;
        tempData.type = type;
        tempData.strengthCount = count;
        CSocketNetwork.sharedNetwork.Send(CMD_STRENGTHEN_N2O, tempData);
        return true;
    }
    #endregion


    #region 氮气升级
    public bool UpN2O(string uid, string n2oid)
    {
        // The level upgrade goes out as a use message carrying the nitrogen ID, sent under
        // CMD_USE_N2O.
        NET_USE_N2O tempData = new NET_USE_N2O();
        tempData.uid = uid;
        tempData.informationids = new string[] { n2oid };
        CSocketNetwork.sharedNetwork.Send(CMD_USE_N2O, tempData);
        return true;
    }
    #endregion
    #endregion

    /// <summary>
    /// Defers the guide check by one frame after a panel switch. Unlike Start, it does not test
    /// playerguideManage for null.
    /// </summary>
    IEnumerator checkguide()
    {
        yield return null;
        StaticInfo.playerguideManage.CheckGuide();
    }

    /// <summary>
    /// Static helper for use from outside this component. It acts only while the scene type is
    /// EnhanceN2O, and it needs a CarTShow in the scene, because the found object is used without a
    /// null check.
    /// </summary>
    public static void StopN2O()
    {
        if (UISkipScript.curSceneType == UISkipScript.Type.EnhanceN2O) // === 停止氮气
        {
            CarTShow carshow = FindObjectOfType(typeof(CarTShow)) as CarTShow;
            carshow.StopN2OStatus();

            CarGarageEquipManage.Instance().ChangeNitrogensState(CarGarageEquipManage.NitrogensState.Out);
        }
    }
}
