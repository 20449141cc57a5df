/// <summary>
/// Constant resource paths and audio clip keys. Two path strings are followed by three audio source
/// names for UI, gaming and player audio, and the rest are clip names grouped as race dialogue,
/// in-race effects and common sounds. Several constants share their value with another and so
/// resolve to the same clip: Nomal_Eat2 and Nomal_Eat3 equal Nomal_Eat, Accelerate_8 equals
/// Accelerate_2, FlyUp2 equals FlyUp, Boom_Nomal2 equals Boom_Nomal, and CarCrash_4 equals
/// CarCrash_3. These are compile-time constants, so changing a value requires recompiling every
/// assembly that reads it.
/// </summary>
public class VoiceConf {

    public const string PrefabPath = "Audio";

    public const string AudioPath = "Audio/Audio/";

    //底板
    public const string uiaudio = "UIAudioSource";

    public const string gamingAudio = "GamingAudioSource";

    public const string playerAudio = "PlayerAudioSource";


    #region 比赛对话
    public const string AccelerationZone_Instrction = "AccelerationZone_Instrction";

    public const string BloodVial_Instruction = "BloodVial_Instruction";

    public const string Deceleratio_Instrction = "Deceleratio_Instrction";

    public const string Fly_Instruction = "Fly_Instruction";

    public const string Ghost_Instruction = "Ghost_Instruction";

    public const string Gold_Instrution = "Gold_Instrution";

    public const string Invincible_instruction = "Invincible_instruction";

    public const string RoadRage_Instruction = "RoadRage_Instruction";
    #endregion 比赛对话

    #region 比赛中音效

    public const string AccelerationZone_Nomal = "AccelerationZone_Nomal";

    public const string Deceleratio_Nomal = "Deceleratio_Nomal";

    public const string Ghost_Eat = "Ghost_Eat";

    public const string Ghost_Eat_2 = "Ghost_Eat_2";

    public const string Gold_Eat = "Gold_Eat";

    public const string Gold_Eat_2 = "Gold_Eat_2";
   
    public const string Invincible_Eat = "Invincible_Eat";

    public const string Invincible_Eat_2 = "Invincible_Eat_2";
    public const string NitrogenCylinder_Use_Nomal = "NitrogenCylinder_Use_Nomal";

    public const string PassPoint_1 = "PassPoint_1";

    public const string PassPoint_5 = "PassPoint_5";

    public const string PassPoint_2 = "PassPoint_2";

    public const string PassPoint_6 = "PassPoint_6";

    public const string PassPoint_3 = "PassPoint_3";

    public const string PassPoint_4 = "PassPoint_4";

    public const string RoadRage_Eat = "RoadRage_Eat";

    public const string RoadRage_Eat_2 = "RoadRage_Eat_2";


    public const string BeAttacked = "BeAttacked";
    public const string threetwoonego = "threetwoonego";
    public const string Win_1 = "Win_1";

    public const string Win_2 = "Win_2";

    public const string Win_3 = "Win_3";

    public const string Failed = "Failed";

    public const string NitrogenCylinder_instrction = "NitrogenCylinder_instrction";

    public const string NitrogenCylinder_instrction_2 = "NitrogenCylinder_instrction_2";

    public const string NitrogenCylinder_Use = "NitrogenCylinder_Use";

    public const string NitrogenCylinder_Use_2 = "NitrogenCylinder_Use_2";

    public const string Weapon_Instruction_1 = "Weapon_Instruction_1";

    public const string weapon_Instruction_2 = "weapon_Instruction_2";

    public const string Overtaking_Instrction = "Overtaking_Instrction";

    public const string SeveralOvertaking_Instrution = "SeveralOvertaking_Instrution";
    #endregion

    #region Common
    public const string Copilot_Skill_1 = "Copilot_Skill_1";

    public const string Copilot_Skill_2 = "Copilot_Skill_2";

    public const string Copilot_Skill_3 = "Copilot_Skill_3";

    public const string Copilot_Skill_4 = "Copilot_Skill_4";

    public const string Copilot_Skill_5 = "Copilot_Skill_5";

    public const string Copilot_Skill_6 = "Copilot_Skill_6";

    public const string Copilot_Skill_7 = "Copilot_Skill_7";

    //获得武器
    public const string WeaponEat_Sound = "WeaponEat_Sound";

    //通用道具A
    public const string Nomal_Eat = "Nomal_Eat";

    //hp回复
    public const string HpRecover = "HpRecover";

    //通用道具B
    public const string Nomal_Eat2 = "Nomal_Eat";
    //金币
    public const string Glod_Nomal = "Glod_Nomal";

    //大金币
    public const string Gold_Big = "Gold_Big";

    //通用道具C
    public const string Nomal_Eat3 = "Nomal_Eat" ;

    //愤怒
    public const string RoadRage_Sound = "RoadRage_Sound";

    //无敌
    public const string Invincible_Sound = "Invincible_Sound";

    //进入幽灵
    public const string GhostEnter = "GhostEnter";

    //1阶氮气
    public const string Nitrogen_Level1 = "Nitrogen_Level1";

    //2阶氮气
    public const string Nitrogen_Level2 = "Nitrogen_Level2";

    //3阶氮气
    public const string Nitrogen_Level3 = "Nitrogen_Level3";

    //超车加速（换道氮气）
    public const string Accelerate_2 = "Accelerate_2";

    //一般加速
    public const string Accelerate_8 = "Accelerate_2";

    //腾空
    public const string Accelerate_3 = "Accelerate_3";

    //无敌加速
    public const string Accelerate_4 = "Accelerate_4";

    //穿过终点线加速
    public const string Accelerate_5 = "Accelerate_5";

    //直升机声音
    public const string FlyUp = "FlyUp";

    public const string FlyUp2 = "FlyUp";

    //获得超车
    public const string AIPass_1 = "AIPass_1";

    public const string AIPass_2 = "AIPass_2";

    public const string AIPass_3 = "AIPass_3";

    //机枪
    public const string GunShoot = "GunShoot";

    //导弹
    public const string Missile = "Missile";

    //激光枪
    public const string Laser = "Laser";

    //普通爆炸
    public const string Boom_Nomal = "Boom_Nomal";

    //爆炸重击
    public const string Boom_Hit = "Boom_Hit";

    //车辆死亡
    public const string CarCrash_Dead = "CarCrash_Dead";

    //胜利
    public const string Win_Sound = "Win_Sound";

    //失败
    public const string Lose_Sound = "Lose_Sound";

    //截点
    public const string ChickPoint = "ChickPoint";

    //丧尸模式商店音乐
    public const string ArticuloMortis = "ArticuloMortis";

    public const string Boom_Nomal2 = "Boom_Nomal";

    //时间到
    public const string TimeOut = "TimeOut";

    //倒计时
    public const string CuntDown = "CuntDown";

    //直升机
    public const string Helicopter = "Helicopter";

    //大爆炸
    public const string Boom_Big = "Boom_Big";

    public const string CarCrash_4 = "CarCrash_3";

    //起火焰
    public const string Flaming = "Flaming";

    //警报
    public const string AlarmingApparatus = "AlarmingApparatus";

    //车辆碰撞1
    public const string CarCrash_1 = "CarCrash_1";

    //车辆碰撞2
    public const string CarCrash_2 = "CarCrash_2";

    public const string CarCrash_3 = "CarCrash_3";

    //跑动
    public const string Run_1 = "Run_1";

    public const string Run_2 = "Run_2";

    public const string Run_3 = "Run_3";

    #endregion

}
