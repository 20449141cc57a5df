public partial class CarGirlProperty
{
    /// <summary>
    /// Skill state read by ResetValue and GirlLogic. The one-shot flags are set by ResetValue and
    /// cleared when GirlLogic applies the skill.
    /// </summary>
    private bool isInitNitrogen;                //是否初始化加氮
    private float nitrogenValue;                //加氮值
    private bool isInitAmmoFull;            //是否初始化装满武器弹药
    private int ammoPickCount;                  //捡弹药个数
    private int ammoFireCount;                  //开火弹药个数
    /// <summary>
    /// Starts true and is changed only by the Eva branch of GirlLogic. That branch clears it after
    /// launching a drone and sets it again once a drone object exists.
    /// </summary>
    private bool isInitPlane=true;               //是否初始化无人机
    private UnityEngine.GameObject planeObj;       //无人机
    /// <summary>
    /// Eva drone countdown: GirlLogic adds Time.deltaTime to createPlaneTime while no drone exists
    /// and launches one when the total reaches createPlaneMaxTime.
    /// </summary>
    private float createPlaneMaxTime;           //创建无人机时间
    private float createPlaneTime;          //创建无人机记时器
    private bool isOpenDeadly;                  //抹杀对方开启另一个能力
    private bool isInitShield=true; //初始化能量盾
    /// <summary>
    /// BKarl shield countdown, run by GirlLogic in the same way as the drone timer but against the
    /// car's curArmouredObj.
    /// </summary>
    private float createShieldMaxTime;          //创建能量盾最大时间
    private float createShieldTime;         //创建能量盾计时器
    private bool isResurgence;                  //是否复活
    private int resurgenceCount;                //复活次数
    /// <summary>
    /// Used as a plain multiplier in GetResurgenceHp, so 0.3 gives 30 percent of max HP.
    /// </summary>
    private float resurgenceHp;                 //复活时hp(百分比)

    /// <summary>
    /// Comma-separated skill parameters stored by InitValue. The array stays null when no data
    /// entry matched, and ResetValue indexes it only for the types that take parameters.
    /// </summary>
    private string[] values;

    /// <summary>
    /// 指挥官类型
    /// </summary>
    public enum GirlType
    {
        /// <summary>
        /// 哥莱
        /// </summary>
        Golay=0,
        /// <summary>
        /// 尼可
        /// </summary>
        Niko = 1,
        /// <summary>
        /// 罗莎
        /// </summary>
        Rosa = 2,
        /// <summary>
        /// 萱缇
        /// </summary>
        Unti=3,
        /// <summary>
        /// 伊娃
        /// </summary>
        Eva = 4,
        /// <summary>
        /// 艾咪
        /// </summary>
        Amy = 5,
        /// <summary>
        /// 卡尔
        /// </summary>
        BKarl = 6,
        /// <summary>
        /// Baird
        /// </summary>
        Baird = 7,
        Helena = 8,
        Elektra = 9
    }
    /// <summary>
    /// Defaults to Golay, the zero value. Only IDs 2 to 6 and 10 are mapped, so any other matching
    /// ID keeps Golay, whose skill branches do nothing.
    /// </summary>
    public GirlType curGirlType { get; set; }
    /// <summary>
    ///玩家上阵得头像ID
    /// </summary>
    public string GID { get; set; }

    /// <summary>
    /// Takes the first equipped entry in the list that has a StaticInfo.GirlData record. A null or
    /// empty list, or no such entry, leaves the object with type Golay, a null GID and no parsed
    /// values.
    /// </summary>
    public CarGirlProperty(System.Collections.Generic.List<UserGirl> girList)
    {
        if (girList == null)
            return;
        if (girList.Count <= 0)
            return;
        string value = null;
        if (girList != null)
        {
            for (int j = 0; j < girList.Count && value == null; j++)
            {
                for (int i = 0; i < StaticInfo.GirlData.Length; i++)
                {
                    // The break leaves the inner loop, and the outer loop stops once a value has
                    // been set, so the first equipped co-pilot keeps its type, GID and value.
                    if (StaticInfo.GirlData[i].ID == girList[j].ID && girList[j].isEquip)
                    {
                        // For a matched ID outside the mapped set, such as 1, the type stays as it
                        // was, but the record's SkillValue is still stored and parsed below.
                        if (StaticInfo.GirlData[i].ID == "2")
                        {
                            curGirlType = GirlType.Niko;
                        }
                        if (StaticInfo.GirlData[i].ID == "3")
                        {
                            curGirlType = GirlType.Rosa;
                        }
                        if (StaticInfo.GirlData[i].ID == "4")
                        {
                            curGirlType = GirlType.Unti;
                        }
                        if (StaticInfo.GirlData[i].ID == "5")
                        {
                            curGirlType = GirlType.Eva;
                        }
                        if (StaticInfo.GirlData[i].ID == "6")
                        {
                            curGirlType = GirlType.Amy;
                        }
						if (StaticInfo.GirlData[i].ID == "10")
                        {
                            curGirlType = GirlType.Elektra;
                        }
                        value = StaticInfo.GirlData[i].SkillValue;
                        GID = girList[j].GIRLID;
                        break;
                    }
                }
            }
        }

        if (value != null)
        {
            InitValue(curGirlType, value);
        }
    }


    /// <summary>
    /// Same lookup for a single co-pilot, who must also be equipped; the first GirlData record with
    /// that ID wins.
    /// </summary>
    public CarGirlProperty(UserGirl girl)
    {
        if (girl == null)
            return;
        string value=null;
        for(int i=0;i<StaticInfo.GirlData.Length;i++)
        {
            if(StaticInfo.GirlData[i].ID==girl.ID&&girl.isEquip)
            {
                if (StaticInfo.GirlData[i].ID == "2")
                {
                    curGirlType = GirlType.Niko;
                }
                if (StaticInfo.GirlData[i].ID == "3")
                {
                    curGirlType = GirlType.Rosa;
                }
                if (StaticInfo.GirlData[i].ID == "4")
                {
                    curGirlType = GirlType.Unti;
                }
                if (StaticInfo.GirlData[i].ID == "5")
                {
                    curGirlType = GirlType.Eva;
                }
                if (StaticInfo.GirlData[i].ID == "6")
                {
                    curGirlType = GirlType.Amy;
                }
				if (StaticInfo.GirlData[i].ID == "10")
                {
                    curGirlType = GirlType.Elektra;
                }
                value = StaticInfo.GirlData[i].SkillValue;
                GID = girl.GIRLID;
                break;
            }
        }

        if (value != null)
        {
            InitValue(curGirlType, value);
        }
    }

    /// <summary>
    /// Looks up by ID alone, with no equip check, and stores GIRLID as the GID.
    /// </summary>
    public CarGirlProperty(string ID,string GIRLID)
    {
        string value = null;
        for (int i = 0; i < StaticInfo.GirlData.Length; i++)
        {
            if (StaticInfo.GirlData[i].ID == ID)
            {
                if (StaticInfo.GirlData[i].ID == "2")
                {
                    curGirlType = GirlType.Niko;
                }
                if (StaticInfo.GirlData[i].ID == "3")
                {
                    curGirlType = GirlType.Rosa;
                }
                if (StaticInfo.GirlData[i].ID == "4")
                {
                    curGirlType = GirlType.Unti;
                }
                if (StaticInfo.GirlData[i].ID == "5")
                {
                    curGirlType = GirlType.Eva;
                }
                if (StaticInfo.GirlData[i].ID == "6")
                {
                    curGirlType = GirlType.Amy;
                }
				if (StaticInfo.GirlData[i].ID == "10")
                {
                    curGirlType = GirlType.Elektra;
                }
                value = StaticInfo.GirlData[i].SkillValue;
                GID = GIRLID;
                break;
            }
        }

        if (value != null)
        {
            InitValue(curGirlType, value);
        }
    }

    /// <summary>
    /// Skips the table lookup. value must hold the parameters the given type expects, because
    /// InitValue parses it immediately.
    /// </summary>
    public CarGirlProperty(GirlType type, string value,string id)
    {
        GID = id;
        InitValue(type, value);
    }
}

//-------------------------------------------指挥官数据部分
public partial class CarGirlProperty
{
    /// <summary>
    /// 初始化值
    /// </summary>
    /// <param name="type"></param>
    private void InitValue(GirlType type,string value)
    {
        // Splitting on commas gives one string per parameter; for example, "2,0.3" becomes two
        // entries for Elektra.
        values = value.Split(',');
        curGirlType = type;
        // Parsing happens here, so malformed data or too few entries throw inside the constructor.
        ResetValue();
    }
    /// <summary>
    /// reset 状态
    /// </summary>
    public void ResetValue()
    {
        // Rearms the one-shot skills and restores counts and timers from values, so it can be
        // called again to restart a co-pilot's skills. It does not reset isInitPlane or
        // isInitShield.
        switch(curGirlType)
        {
            case GirlType.Golay:
                {

                }
                break;
            case GirlType.Niko:
                {
                    isInitNitrogen = true;
                    // float.Parse uses the current culture, so how a decimal point in the data is
                    // read depends on the device locale. For "0.5", GirlLogic later adds half of
                    // maxNitrogen.
                    nitrogenValue = float.Parse(values[0]);
                }
                break;
            case GirlType.Rosa:
                {
                    isInitAmmoFull = true;
                }
                break;
            case GirlType.Unti:
                {
                    // Unti needs two entries; a single entry makes values[1] throw
                    // IndexOutOfRangeException.
                    ammoPickCount = int.Parse(values[0]);
                    ammoFireCount = int.Parse(values[1]);
                }
                break;
            case GirlType.Eva:
                {
                    createPlaneMaxTime = float.Parse(values[0]);
                    // The timer starts at zero, so after a reset the first drone comes only after
                    // createPlaneMaxTime seconds of GirlLogic calls.
                    createPlaneTime = 0;
                }
                break;
            case GirlType.Amy:
                {
                    isOpenDeadly = true;
                }
                break;
            case GirlType.BKarl:
                {
                    createShieldMaxTime = float.Parse(values[0]);
                    createShieldTime = 0;
                }
                break;
            case GirlType.Baird:
                {

                }
                break;
            case GirlType.Helena:
                {

                }
                break;
            case GirlType.Elektra:
                {
                    isResurgence = true;
                    // With "2,0.3", two revives are tracked, and each one restores 30 percent of
                    // max HP through GetResurgenceHp.
                    resurgenceCount = int.Parse(values[0]);
                    resurgenceHp = float.Parse(values[1]);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 将角色能力加在车上面
    /// </summary>
    /// <param name="carContorl"></param>
    public void GirlLogic(CarControl carContorl)
    {
      // Applies the current type's skill to the given car. The one-shot branches act once per
      // ResetValue, while the Eva and BKarl branches add Time.deltaTime on each call, so their
      // timers advance only as often as this method runs.
      switch (curGirlType)
            {
                case GirlType.Golay:
                    {

                    }
                    break;
                case GirlType.Niko:
                    {
                        if (isInitNitrogen)
                        {
                            // For example, maxNitrogen 100 and nitrogenValue 0.5 add 50 once.
                            // curNitrogen is not clamped to maxNitrogen here.
                            float value = carContorl.carNitrogen.maxNitrogen * nitrogenValue;
                            carContorl.carNitrogen.curNitrogen += value;
                            isInitNitrogen = false;
                        }
                    }
                    break;
                case GirlType.Rosa:
                    {
                        // In Hurricane mode the flag stays set, so the bonus is still pending if
                        // GirlLogic later runs in another mode.
                        if (StaticInfo.GameModel != StaticInfo.ModelType.Hurricane && isInitAmmoFull)
                        {
                            carContorl.AddWeaponReserve();//开始直接加子弹然后再重键，子弹数量达到两倍
                            carContorl.AddWeaponReserve();
                            isInitAmmoFull = false;
                        }
                    }
                    break;
                case GirlType.Unti:
                break;
                case GirlType.Eva:
                    {
                        planeObj = carContorl.createWeapon.curPlaneModel;
                        // The countdown runs only while the car has no drone and isInitPlane is
                        // set. With createPlaneMaxTime 10, a drone is launched after ten seconds
                        // of calls.
                        if (planeObj == null && isInitPlane)
                        {
                            if (isInitPlane)
                            {
                                createPlaneTime += UnityEngine.Time.deltaTime;
                                if (createPlaneTime >= createPlaneMaxTime)
                                {
                                    // Logging and the voice line happen only in career or endless
                                    // play; the launch itself happens in every mode.
                                    if (carContorl.gamelog.isCareerPlay() || carContorl.gamelog.isEndlessPlay())
                                    {
                                        carContorl.gamelog.AddOther_DetailsCount(3);
                                        carContorl.gamelog.AddOther_DetailsTime(3, 3);
                                        StaticInfo.GamingMusicSource.PlayVoice("Copilot_Skill_2", VoiceType.Copilot);
                                    }
                                    carContorl.createWeapon.PlaneFire(100000);
                                    createPlaneTime = 0;
                                    isInitPlane = false;
                                }
                            }
                        }
                        // Rearms only after the launched drone object has appeared, so the next
                        // countdown starts once that drone is gone again.
                        if (planeObj && !isInitPlane)
                        {
                            isInitPlane = true;
                        }
                    }
                    break;
                case GirlType.Amy:
                    {

                    }
                    break;
                case GirlType.BKarl:
                    {
                        UnityEngine.GameObject shiledObj= carContorl.curArmouredObj;
                        // Same countdown pattern as the drone: CreateCardArmoured is called once
                        // curArmouredObj has been missing for createShieldMaxTime seconds of
                        // calls.
                        if (shiledObj == null&&isInitShield)
                        {
                            if (isInitShield)
                            {
                                createShieldTime += UnityEngine.Time.deltaTime;
                                if (createShieldTime >= createShieldMaxTime)
                                {
                                    carContorl.CreateCardArmoured(1f, Armoured.HurtType.Count);
                                    createShieldTime = 0;
                                    isInitShield = false;
                                    StaticInfo.GamingMusicSource.PlayVoice("Copilot_Skill_5", VoiceType.Copilot);
                                }
                            }
                        }
                        // For this type, isInitPlane keeps its initial true value because only the
                        // Eva branch changes it. The shield timer therefore rearms as soon as a
                        // shield object exists.
                        if (shiledObj && isInitPlane)
                        {
                            isInitShield = true;
                        }
                    }
                    break;
                case GirlType.Baird:
                    {

                    }
                    break;
                case GirlType.Helena:
                    {

                    }
                    break;
                case GirlType.Elektra:
                    {
                        if (isResurgence)
                        {
                            // Stores the revive HP on the car instead of healing it; with carMaxHp
                            // 1000 and resurgenceHp 0.3, the stored value is 300. The flag then
                            // waits for SubResurgenceCount to set it again.
                            carContorl.girlResurgenceHp = GetResurgenceHp(carContorl.carMaxHp);
                            isResurgence = false;
                            if (StaticInfo.GamingMusicSource != null)
                            {
                                StaticInfo.GamingMusicSource.PlayVoice("Copilot_Skill_6", VoiceType.Copilot);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

    /// <summary>
    /// 是否开放开启能力
    /// </summary>
    /// <returns></returns>
    public bool IsOpenDeadly()
    {
        // One-shot: returns true on the first call after an Amy reset and false on every later
        // call.
        if (isOpenDeadly)
        {
            isOpenDeadly = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// pick and fire 
    /// </summary>
    /// <returns></returns>
    public bool IsAmmoPickCount()
    {
        // For example, ammoPickCount 3 gives true on three calls and false after that. In
        // Hurricane mode the method returns false and the count is kept.
        if(StaticInfo.GameModel!=StaticInfo.ModelType.Hurricane)
        {
            if (ammoPickCount > 0)
            {
                ammoPickCount--;
                return true;
            }
        }
        return false;
    }

    public void SubResurgenceCount()
    {
        // Rearms only while more than one revive remains: a count of 2 drops to 1 and sets
        // isResurgence, while a count of 1 stays at 1 and sets nothing.
        if (resurgenceCount-1 > 0)
        {
            resurgenceCount--;
            isResurgence =  true;
        }
    }

    public float GetResurgenceHp(float carMaxHp)
    {
        return carMaxHp *resurgenceHp;
    }
}

//-----------------------------------------指挥官升级数据部分
/// <summary>
/// 指挥官类属性升级
/// </summary>
public class CarGirlUpdateProperty
{
    /// <summary>
    /// Percent values. GetHpAddition and GetNitrogenAddition divide them by 100, so 10 with maxHp
    /// 500 gives 50.
    /// </summary>
    private float hpAddition;                   //hp加成属性
    private float nitrogenAddition;             //初始加氮加成属性

    public CarGirlUpdateProperty(float hpAddition,float nitrogenAddition,
        float superTimeAddition,float ghostTimeAddition,float roadKingTimeAddition)
    {
        this.hpAddition = hpAddition;
        this.nitrogenAddition = nitrogenAddition;
        this.superTimeAddition = superTimeAddition;
        this.ghostTimeAddition = ghostTimeAddition;
        this.roadKingTimeAddition = roadKingTimeAddition;
    }
    /// <summary>
    /// 本次游戏开局加成
    /// </summary>
    /// <param name="maxHp"></param>
    /// <returns></returns>
    public float GetHpAddition(float maxHp)
    {
        return hpAddition / 100 * maxHp;
    }
    /// <summary>
    /// 本次游戏开局加成 
    /// </summary>
    /// <param name="maxNitrogen"></param>
    /// <returns></returns>
    public float GetNitrogenAddition(float maxNitrogen)
    {
        return nitrogenAddition / 100 * maxNitrogen;
    }
    /// <summary>
    /// The time additions are stored as given; this class applies no scaling to them.
    /// </summary>
    public float superTimeAddition { get; private set; }
    public float ghostTimeAddition { get; private set; }
    public float roadKingTimeAddition { get; private set; }

}
