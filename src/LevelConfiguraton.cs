using LitJson;

public class LevelConfiguraton 
{ 
	#region 敌人车 
	
	/// <summary>
	/// 撞击车数量
	/// </summary>
	public int N_AtkCar_Count{get;set;}
	
	/// <summary>
	/// 从后撞击概率
	/// </summary>
	public int N_AtkBack_Odds{get;set;}
	
	/// <summary>
	/// 从前撞击概率
	/// </summary>
	public int N_AtkFront_Odds{get;set;}
	
	/// <summary>
	/// 碰撞车数量
	/// </summary>
	public int N_ColliderCar_Count{get;set;}
	
	/// <summary>
	/// 从侧面碰撞概率
	/// </summary>
	public int N_Side_Odds{get;set;}
	
	/// <summary>
	/// 从后面碰撞概率
	/// </summary>
	public int N_Back_Odds{get;set;}
	
	/// <summary>
	/// 小偷车数量
	/// </summary>
	public int N_ThiefCar_Count{get;set;}
	
	/// <summary>
	/// 纵列小偷概率
	/// </summary>
	public int N_Thief1_Odds{get;set;}
	
	/// <summary>
	/// 横列小偷概率
	/// </summary>
	public int N_Thief2_Odds{get;set;}
	
	/// <summary>
	/// 普通车概率
	/// </summary>
	public int N_CommonCar_Odds{get;set;}
	
	/// <summary>
	/// 买家车概率
	/// </summary>
	public int N_CommonBuy_Odds{get;set;}
	
	/// <summary>
	/// 巡警车概率
	/// </summary>
	public int N_CommonPolice_Odds{get;set;}
	
	/// <summary>
	/// 教练车概率
	/// </summary>
	public int N_CommonCoach_Odds{get;set;}
	
	/// <summary>
	/// 黑手党概率
	/// </summary>
	public int N_CommonMafia_Odds{get;set;}
	
	/// <summary>
	/// 保安车概率
	/// </summary>
	public int N_Securicar_Odds{get;set;}
	
	/// <summary>
	/// 油罐车概率
	/// </summary>
	public int N_OilTank_Odds{get;set;}
	
	/// <summary>
	/// 无车概率
	/// </summary>
	public int N_Nothing_Odds{get;set;}

	/// <summary>
    /// 获取无车概率
    /// </summary>
    /// <returns></returns>
    public int GetNNothingOdds()
    {
        // Nothing starts after all seven car odds, so its band runs from that sum up to that sum
        // plus N_Nothing_Odds.
        return N_CommonCar_Odds + N_CommonBuy_Odds + N_CommonPolice_Odds + 
               N_CommonCoach_Odds + N_CommonMafia_Odds + N_Securicar_Odds + N_OilTank_Odds;
    }

    /// <summary>
    /// 获取油罐车概率
    /// </summary>
    /// <returns></returns>
    public int GetNOilTankOdds()
    {
        return N_CommonCar_Odds + N_CommonBuy_Odds + N_CommonPolice_Odds +
               N_CommonCoach_Odds + N_CommonMafia_Odds + N_Securicar_Odds;
    }
    /// <summary>
    /// 获取保安车概率
    /// </summary>
    /// <returns></returns>
    public int GetNSecuricarOdds()
    {
        return N_CommonCar_Odds + N_CommonBuy_Odds + N_CommonPolice_Odds +
               N_CommonCoach_Odds + N_CommonMafia_Odds;
    }

    /// <summary>
    /// 获取黑手党车概率
    /// </summary>
    /// <returns></returns>
    public int GetNCommonMafiadds()
    {
        return N_CommonCar_Odds + N_CommonBuy_Odds + N_CommonPolice_Odds +
               N_CommonCoach_Odds;
    }

    /// <summary>
    /// 获取教练车概率
    /// </summary>
    /// <returns></returns>
    public int GetNCommonCoachOdds()
    {
        return N_CommonCar_Odds + N_CommonBuy_Odds + N_CommonPolice_Odds;
    }
    /// <summary>
    /// 获取巡警车概率
    /// </summary>
    /// <returns></returns>
    public int GetNCommonPoliceOdds()
    {
        return N_CommonCar_Odds + N_CommonBuy_Odds;
    }

    /// <summary>
    /// 获取买家车概率
    /// </summary>
    /// <returns></returns>
    public int GetNCommonBuyOdds()
    {
        return N_CommonCar_Odds;
    }

    /// <summary>
    /// 获取普通车概率
    /// </summary>
    /// <returns></returns>
    public int GetNCommonCarOdds()
    {
        // Common car is first in the order, so its band always starts at 0.
        return 0;
    }

	
	#endregion
	#region 障碍物
	
	/// <summary>
	/// 锥形蛋筒数量
	/// </summary>
	public int I_Barrier_Count{get;set;}
	
	/// <summary>
	/// 大块石墩数量
	/// </summary>
	public int I_ConcreteWall_Count{get;set;}
	
	/// <summary>
	/// 大型铲车数量
	/// </summary>
	public int I_BigForklift_Count{get;set;}
	
	/// <summary>
	/// 公路加速带数量
	/// </summary>
	public int I_Accelerating_Count{get;set;}
	
	/// <summary>
	/// 急减速带概率
	/// </summary>
	public int I_Deceleration_Odds{get;set;}
	
	/// <summary>
	/// 冲高气流概率
	/// </summary>
	public int I_Airflow_Odds{get;set;}
	
	/// <summary>
	/// 斜坡概率
	/// </summary>
	public int I_Slope_Odds{get;set;}
	
	/// <summary>
	/// 版车运输概率
	/// </summary>
	public int I_CarCarrier_Odds{get;set;}
	
	/// <summary>
	/// 广告牌概率
	/// </summary>
	public int I_Advertising_Odds{get;set;}
	
	/// <summary>
	/// 无障碍物概率
	/// </summary>
	public int I_Nothing_Odds{get;set;}

    /// <summary>
    /// 获取无障碍物概率
    /// </summary>
    /// <returns></returns>
    public int GetINothingOdds()
    {
        return I_Deceleration_Odds + I_Airflow_Odds + I_Slope_Odds +
               I_CarCarrier_Odds + I_Advertising_Odds;
    }

    /// <summary>
    /// 获取广告牌概率
    /// </summary>
    /// <returns></returns>
    public int GetIAdvertisingOdds()
    {
        return I_Deceleration_Odds + I_Airflow_Odds + I_Slope_Odds +
               I_CarCarrier_Odds;
    }

    /// <summary>
    /// 获取版车运输概率
    /// </summary>
    /// <returns></returns>
    public int GetICarCarrierOdds()
    {
        return I_Deceleration_Odds + I_Airflow_Odds + I_Slope_Odds;
    }

    /// <summary>
    /// 获取斜坡概率
    /// </summary>
    /// <returns></returns>
    public int GetISlopeOdds()
    {
        return I_Deceleration_Odds + I_Airflow_Odds;
    }

    /// <summary>
    /// 获取高空气流概率
    /// </summary>
    /// <returns></returns>
    public int GetIAirflowOdds()
    {
        return I_Deceleration_Odds;
    }

    /// <summary>
    /// 获取急减速带概率
    /// </summary>
    /// <returns></returns>
    public int GetIDecelerationOdds()
    {
        // Deceleration is first in the order, so its band starts at 0.
        return 0;
    }
	#endregion
	#region 特殊道具
	
	/// <summary>
	/// 小体积HP概率
	/// </summary>
	public int G_Hp_Odds{get;set;}
	
	/// <summary>
	/// 小体积氮气1概率
	/// </summary>
	public int G_Nitrogen1_Odds{get;set;}
	
	/// <summary>
	/// 小体积氮气2概率
	/// </summary>
	public int G_Nitrogen2_Odds{get;set;}
	
	/// <summary>
	/// 残骸概率
	/// </summary>
	public int G_Wreckage_Odds{get;set;}
	
	/// <summary>
	/// 红宝石道具概率
	/// </summary>
	public int G_Ruby_Odds{get;set;}
	
	/// <summary>
	/// 武器概率
	/// </summary>
	public int G_Weapon_Odds{get;set;}
	
	/// <summary>
	/// 卡片道具概率
	/// </summary>
	public int G_Cards_Odds{get;set;}
	
	/// <summary>
	/// 无特殊道具概率
	/// </summary>
	public int G_Nothing_Odds{get;set;}
	

    /// <summary>
    /// 获取无特殊道具概率
    /// </summary>
    /// <returns></returns>
    public int GetGNothingOdds()
    {
        return G_Hp_Odds + G_Nitrogen1_Odds + G_Nitrogen2_Odds + G_Wreckage_Odds +
            G_Ruby_Odds + G_Weapon_Odds + G_Cards_Odds;
    }
    /// <summary>
    /// 获取卡片道具概率
    /// </summary>
    /// <returns></returns>
    public int GetGCardsOdds()
    {
        return G_Hp_Odds + G_Nitrogen1_Odds + G_Nitrogen2_Odds + G_Wreckage_Odds +
            G_Ruby_Odds + G_Weapon_Odds;
    }

    /// <summary>
    /// 获取武器概率
    /// </summary>
    /// <returns></returns>
    public int GetGWeaponOdds()
    {
        return G_Hp_Odds + G_Nitrogen1_Odds + G_Nitrogen2_Odds + G_Wreckage_Odds +
            G_Ruby_Odds;
    }

    /// <summary>
    /// 获取红宝石概率
    /// </summary>
    /// <returns></returns>
    public int GetGRubyOdds()
    {
        return G_Hp_Odds+G_Nitrogen1_Odds + G_Nitrogen2_Odds + G_Wreckage_Odds;
    }

    /// <summary>
    /// 获取残骸概率
    /// </summary>
    /// <returns></returns>
    public int GetGWreckageOdds()
    {
        return G_Hp_Odds + G_Nitrogen1_Odds + G_Nitrogen2_Odds;
    }

    /// <summary>
    /// 获取小体氮气2积概率
    /// </summary>
    /// <returns></returns>
    public int GetGNitrogen2Odds()
    {
        return G_Hp_Odds + G_Nitrogen1_Odds;
    }

    /// <summary>
    /// 获取小体积氮气1概率
    /// </summary>
    /// <returns></returns>
    public int GetGNitrogen1Odds()
    {
        return G_Hp_Odds;
    }

    /// <summary>
    /// 获取小体积HP概率
    /// </summary>
    /// <returns></returns>
    public int GetGHpOdds()
    {
        // Hp is first, so its band starts at 0.
        return 0;
    }

	#endregion
	#region 厢式货车
	
	/// <summary>
	/// 大体积-大体积概率
	/// </summary>
	public int W_GG_Odds{get;set;}
	
	/// <summary>
	/// 大体积-中体积概率
	/// </summary>
	public int W_GM_Odds{get;set;}
	
	/// <summary>
	/// 小体积-大体积概率
	/// </summary>
	public int W_LG_Odds{get;set;}
	
	/// <summary>
	/// 无厢式货车概率
	/// </summary>
	public int W_Nothing_Odds{get;set;}

    /// <summary>
    /// 获取无厢式货车概率
    /// </summary>
    /// <returns></returns>
    public int GetWNothingOdds()
    {
        return W_GG_Odds + W_GM_Odds + W_LG_Odds;
    }
    /// <summary>
    /// 获取小体积-大体积概率
    /// </summary>
    /// <returns></returns>
    public int GetWLGOdds()
    {
        return W_GG_Odds + W_GM_Odds;
    }

    /// <summary>
    /// 获取大体积-中体积概率
    /// </summary>
    /// <returns></returns>
    public int GetWGMOdds()
    {
        return W_GG_Odds;
    }

    /// <summary>
    /// 获取大体积-大体积概率
    /// </summary>
    /// <returns></returns>
    public int GetWGGOdds()
    {
        return 0;
    }

	#endregion
	#region 汽车运输
	
	/// <summary>
	/// 补充包概率
	/// </summary>
	public int C_S_Odds{get;set;}
	
	/// <summary>
	/// 汽车运输概率
	/// </summary>
	public int C_G_Odds{get;set;}
	
	/// <summary>
	/// 弹匣概率
	/// </summary>
	public int C_M_Odds{get;set;}
	
	/// <summary>
	/// 无汽车运输概率
	/// </summary>
	public int C_Nothing_Odds{get;set;}

    /// <summary>
    /// 获取无汽车运输概率
    /// </summary>
    /// <returns></returns>
    public int GetCNothingOdds()
    {
        return C_S_Odds + C_G_Odds + C_M_Odds;
    }

    /// <summary>
    /// 获取弹匣概率
    /// </summary>
    /// <returns></returns>
    public int GetCMOdds()
    {
        return C_S_Odds + C_G_Odds;
    }

    public int GetCGOdds()
    {
        return C_S_Odds;
    }

    public int GetCSOdds()
    {
        return 0;
    }

	#endregion
}
