/*
 * Loads game configuration from JSON text assets under Resources and copies it into typed objects.
 * GetLevel picks one file by the current StaticInfo.GameModel and copies its top-level keys into a
 * LevelConfiguraton. GetLevelImmobilization reads one value per stat from ten separate files, each
 * keyed by Level_ plus the level id. GetChallenga reads one checkpoint entry from the LLL array of
 * the ChallengeBZ file.
 */
using UnityEngine;
using LitJson;

public class LoadGameJSON
{
    /// <summary>
    /// Resources.Load paths are relative to a Resources folder and omit the file extension. So this
    /// prefix plus "Gudie_3" loads the asset Configuration/Gudie_3.
    /// </summary>
    public const  string BasePath = "Configuration/";
    /// <summary>
    /// Prefix for the challenge checkpoint file read by GetChallenga.
    /// </summary>
    public const  string BasePathChallenge = "Configuration/Challenge/";
    const string BossModel = "BOSS";
    const string PromotionEvent = "PromotionEvent";
	
	/// <summary>
	/// Folder of per-stat files read by GetLevelImmobilization; each file holds one value per
	/// level.
	/// </summary>
	public const string BasePathImm = "Configuration/Immobilization/";
	
    public LoadGameJSON()
    {
    }

    /// <summary>
    /// 根据关卡加载关卡数据
    /// </summary>
    /// <param name="levelID">Level Identifier.</param>
    /// <param name="difficulty">Difficulty.</param>
    public LevelConfiguraton GetLevel(int levelID, int difficulty)
    {
        TextAsset text = null;
        // Common mode loads a per-level file, so levelID 3 gives Configuration/Gudie_3. The other
        // modes each load one shared file and ignore levelID, and both challenge modes share
        // challenge_1.
        if(StaticInfo.GameModel == StaticInfo.ModelType.Common)
            text = (TextAsset)Resources.Load(BasePath + "Gudie_"+levelID.ToString());
		else if(StaticInfo.GameModel == StaticInfo.ModelType.ChallengeLetter)
            text = (TextAsset)Resources.Load(BasePath + "ChallengeLetter");
		else if(StaticInfo.GameModel == StaticInfo.ModelType.Promotion)
            text = (TextAsset)Resources.Load(BasePath +PromotionEvent);
		else if(StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
            text = (TextAsset)Resources.Load(BasePath + "Challenge/challenge_1");

        // Parses the whole asset into a JsonData tree. Each key read below is expected at the top
        // level of that object.
        JsonData JsonMap = JsonMapper.ToObject(text.text);

        // Only the raw weights and counts are copied here. LevelConfiguraton works out the
        // cumulative Get*Odds values from them each time they are asked for.
        LevelConfiguraton lc = new LevelConfiguraton();

        lc.N_AtkCar_Count = JsonMap["N_AtkCar_Count"].ToInt();
        lc.N_AtkBack_Odds = JsonMap["N_AtkBack_Odds"].ToInt();
        lc.N_AtkFront_Odds = JsonMap["N_AtkFront_Odds"].ToInt();
        lc.N_ColliderCar_Count = JsonMap["N_ColliderCar_Count"].ToInt();
        lc.N_Side_Odds = JsonMap["N_Side_Odds"].ToInt();
        lc.N_Back_Odds = JsonMap["N_Back_Odds"].ToInt();
        lc.N_ThiefCar_Count = JsonMap["N_ThiefCar_Count"].ToInt();
        lc.N_Thief1_Odds = JsonMap["N_Thief1_Odds"].ToInt();
        lc.N_Thief2_Odds = JsonMap["N_Thief2_Odds"].ToInt();
        // These weights feed LevelConfiguraton's GetN*Odds methods, each of which returns the sum
        // of the weights listed before its type. With car, buy and police weights of 10, 20 and
        // 30, the starts are 0, 10 and 30.
        lc.N_CommonCar_Odds = JsonMap["N_CommonCar_Odds"].ToInt();
        lc.N_CommonBuy_Odds = JsonMap["N_CommonBuy_Odds"].ToInt();
        lc.N_CommonPolice_Odds = JsonMap["N_CommonPolice_Odds"].ToInt();
        lc.N_CommonCoach_Odds = JsonMap["N_CommonCoach_Odds"].ToInt();
        lc.N_CommonMafia_Odds = JsonMap["N_CommonMafia_Odds"].ToInt();
        lc.N_Securicar_Odds = JsonMap["N_Securicar_Odds"].ToInt();
        lc.N_OilTank_Odds = JsonMap["N_OilTank_Odds"].ToInt();
        lc.N_Nothing_Odds = JsonMap["N_Nothing_Odds"].ToInt();
        lc.I_Barrier_Count = JsonMap["I_Barrier_Count"].ToInt();
        lc.I_ConcreteWall_Count = JsonMap["I_ConcreteWall_Count"].ToInt();
        lc.I_BigForklift_Count = JsonMap["I_BigForklift_Count"].ToInt();
        lc.I_Accelerating_Count = JsonMap["I_Accelerating_Count"].ToInt();
        // Obstacle weights follow the same scheme: GetIDecelerationOdds is 0, and GetIAirflowOdds
        // equals I_Deceleration_Odds.
        lc.I_Deceleration_Odds = JsonMap["I_Deceleration_Odds"].ToInt();
        lc.I_Airflow_Odds = JsonMap["I_Airflow_Odds"].ToInt();
        lc.I_Slope_Odds = JsonMap["I_Slope_Odds"].ToInt();
        lc.I_CarCarrier_Odds = JsonMap["I_CarCarrier_Odds"].ToInt();
        lc.I_Advertising_Odds = JsonMap["I_Advertising_Odds"].ToInt();
        lc.I_Nothing_Odds = JsonMap["I_Nothing_Odds"].ToInt();
        // Item weights follow the same scheme: GetGHpOdds is 0, and GetGNitrogen1Odds equals
        // G_Hp_Odds.
        lc.G_Hp_Odds = JsonMap["G_Hp_Odds"].ToInt();
        lc.G_Nitrogen1_Odds = JsonMap["G_Nitrogen1_Odds"].ToInt();
        lc.G_Nitrogen2_Odds = JsonMap["G_Nitrogen2_Odds"].ToInt();
        lc.G_Wreckage_Odds = JsonMap["G_Wreckage_Odds"].ToInt();
        lc.G_Ruby_Odds = JsonMap["G_Ruby_Odds"].ToInt();
        lc.G_Weapon_Odds = JsonMap["G_Weapon_Odds"].ToInt();
        lc.G_Cards_Odds = JsonMap["G_Cards_Odds"].ToInt();
        lc.G_Nothing_Odds = JsonMap["G_Nothing_Odds"].ToInt();
        lc.W_GG_Odds = JsonMap["W_GG_Odds"].ToInt();
        lc.W_GM_Odds = JsonMap["W_GM_Odds"].ToInt();
        lc.W_LG_Odds = JsonMap["W_LG_Odds"].ToInt();
        lc.W_Nothing_Odds = JsonMap["W_Nothing_Odds"].ToInt();
        lc.C_S_Odds = JsonMap["C_S_Odds"].ToInt();
        lc.C_G_Odds = JsonMap["C_G_Odds"].ToInt();
        lc.C_M_Odds = JsonMap["C_M_Odds"].ToInt();
        lc.C_Nothing_Odds = JsonMap["C_Nothing_Odds"].ToInt();

        // Each call builds a new object and parses the text again; no parsed result is kept
        // between calls.
        return lc;
        
    }

	/// <summary>
    /// 根据Id获取健康状况值
    /// </summary>
    /// <param name="levelID">Level Identifier.</param>
	public LevelImmobilization GetLevelImmobilization(int levelID)
    {
		// Each stat lives in its own file under Configuration/Immobilization, so one call loads
		// and parses ten assets. Every file needs a key for the level, such as Level_5 for levelID
		// 5.
		LevelImmobilization immobilization = new LevelImmobilization();
        TextAsset ExpectedSpeed = null;
        JsonData jsonMapExpectedSpeed = null;

        ExpectedSpeed = (TextAsset)Resources.Load(BasePathImm + "ExpectedSpeed");
        jsonMapExpectedSpeed = JsonMapper.ToObject(ExpectedSpeed.text);
		immobilization.expectedSpeed = jsonMapExpectedSpeed["Level_" + levelID.ToString()].ToFloat();

        TextAsset ExpectedTime = null;
        JsonData jsonMapExpectedTime = null;

        ExpectedTime = (TextAsset)Resources.Load(BasePathImm + "ExpectedTime");
        jsonMapExpectedTime = JsonMapper.ToObject(ExpectedTime.text);
		immobilization.expectedTime = jsonMapExpectedTime["Level_" + levelID.ToString()].ToFloat();


        TextAsset ConditionScoring = null;
        JsonData jsonMapConditionScoring = null;

        ConditionScoring = (TextAsset)Resources.Load(BasePathImm + "ConditionScoring");
        jsonMapConditionScoring = JsonMapper.ToObject(ConditionScoring.text);
        // conditionScoring is the threshold that AddNpcProperty compares a score against.
        immobilization.conditionScoring = jsonMapConditionScoring["Level_" + levelID.ToString()].ToFloat();

        TextAsset NpcAttack = null;
        JsonData jsonMapNpcAttack = null;

        NpcAttack = (TextAsset)Resources.Load(BasePathImm + "NpcAttack");
        jsonMapNpcAttack = JsonMapper.ToObject(NpcAttack.text);
        immobilization.npcAttack = jsonMapNpcAttack["Level_" + levelID.ToString()].ToFloat();


        TextAsset NpcCollider = null;
        JsonData jsonMapNpcCollider = null;

        NpcCollider = (TextAsset)Resources.Load(BasePathImm + "NpcCollider");
        jsonMapNpcCollider = JsonMapper.ToObject(NpcCollider.text);
        immobilization.npcCollider = jsonMapNpcCollider["Level_" + levelID.ToString()].ToFloat();

        TextAsset BarrierAttack = null;
        JsonData jsonMapBarrierAttack = null;

        BarrierAttack = (TextAsset)Resources.Load(BasePathImm + "BarrierAttack");
        jsonMapBarrierAttack = JsonMapper.ToObject(BarrierAttack.text);
        immobilization.barrierAttack = jsonMapBarrierAttack["Level_" + levelID.ToString()].ToFloat();


        TextAsset ConcreteWallAttack = null;
        JsonData jsonMapConcreteWallAttack = null;

        ConcreteWallAttack = (TextAsset)Resources.Load(BasePathImm + "ConcreteWallAttack");
        jsonMapConcreteWallAttack = JsonMapper.ToObject(ConcreteWallAttack.text);
        immobilization.concreteWallAttack = jsonMapConcreteWallAttack["Level_" + levelID.ToString()].ToFloat();

        TextAsset BigCarHP = null;
        JsonData jsonMapBigCarHP = null;

        BigCarHP = (TextAsset)Resources.Load(BasePathImm + "BigCarHP");
        jsonMapBigCarHP = JsonMapper.ToObject(BigCarHP.text);
        immobilization.bigCarHP = jsonMapBigCarHP["Level_" + levelID.ToString()].ToFloat();

        TextAsset SmallCarHP = null;
        JsonData jsonMapSmallCarHP = null;

        SmallCarHP = (TextAsset)Resources.Load(BasePathImm + "SmallCarHP");
        jsonMapSmallCarHP = JsonMapper.ToObject(SmallCarHP.text);
        immobilization.smallCarHP = jsonMapSmallCarHP["Level_" + levelID.ToString()].ToFloat();

        TextAsset RangeAdjust = null;
        JsonData jsonMapRangeAdjust = null;

        RangeAdjust = (TextAsset)Resources.Load(BasePathImm + "RangeAdjust");
        jsonMapRangeAdjust = JsonMapper.ToObject(RangeAdjust.text);
        immobilization.rangeAdjust = jsonMapRangeAdjust["Level_" + levelID.ToString()].ToFloat();

		// Values are returned as loaded; the 20% increase applies only when AddNpcProperty is
		// called on the result.
		return immobilization;

    }


    /// <summary>
    /// 根据检查点加载挑战数据
    /// </summary>
    /// <param name="checkPointCount">Check point index.</param>
    public void GetChallenga(int checkPointCount)
    {
        TextAsset text = null;
        // Always reads ChallengeBZ, whatever the game mode.
        text = (TextAsset)Resources.Load(BasePathChallenge + "ChallengeBZ");


        JsonData JsonMap = JsonMapper.ToObject(text.text);

        ChallengaConfiguration ca = new ChallengaConfiguration();

        // checkPointCount indexes the LLL array directly, so it is zero-based: 0 reads the first
        // checkpoint.
        ca.checkPointDistance = JsonMap["LLL"][checkPointCount]["checkPointDistance"].ToFloat();
        ca.createDistance = JsonMap["LLL"][checkPointCount]["createDistance"].ToFloat();

        // The string array is sized from the JSON array's Count, so an empty MRModelName array in
        // the JSON gives an empty string array.
        int Name_Count = JsonMap["LLL"][checkPointCount]["MRModelName"].Count;

        ca.MRModelName = new string[Name_Count];

        for (int i = 0; i < Name_Count; i++)
        {
            // Each name is read from the same checkpoint entry at index i and stored at the same
            // position.
            ca.MRModelName[i] = JsonMap["LLL"][checkPointCount]["MRModelName"][i].ToString();
        }

    }

}
