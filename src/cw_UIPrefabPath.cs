/*
 * Resource path constants for UI prefabs and JSON configs used by the email, VIP, newbie guide,
 * arena, dungeon, shop and profile screens. Each value is a folder path plus a file name, with no
 * extension.
 */
using UnityEngine;
using LitJson;

public class cw_UIPrefabPath
{
    public const string TipManage_path = "UI/Email/cw_TipManage";//提示管理脚本
    //邮件
    public const string MessageGetAward_path = "UI/Email/GetAward";//领取奖励界面
    public const string MessageItem_path = "UI/Email/MessageItem";//每个邮件
    /// <summary>
    /// Each mail reward icon is built from this prefab, one per attachment entry.
    /// </summary>
    public const string EmailRewar_path = "UI/Email/Reward";//每个邮件奖励的显示图标
    //vip
    public const string VipPrivilegeItem_Path = "UI/Vip/privateItem";//vip特权每一项;
    public const string VipWelfare_Path = "UI/GameInfoUI/passAward";//vip福利每一项;
    /// <summary>
    /// Folders are written both as "JsonData" and as "jsonData", so each constant must match its
    /// asset folder's exact case wherever lookups are case-sensitive.
    /// </summary>
    public const string VipConfig_ptah = "JsonData/vipInfo";//vip配置信息
    //新手引导
    public const string DialogueManage_path = "UI/NewbieGuideFile/DialogueManage";
    public const string TipArrows_path = "UI/NewbieGuideFile/TipArrows";
    public const string InGameNewTip_path = "UI/NewbieGuideFile/InGameNewTip";
    public const string DialogueNPCConfig_path = "JsonData/modelUserAvatar";
    public const string PassDramaConfig_path = "JsonData/CustomsPassDrama";//关卡剧情配置
    public const string ModelDramaConfig_path = "JsonData/DramaCopywriting";//模组剧情配置
    public const string GAMEPLAYGUIDE_JSON_PATH = "JsonData/gameplayGuide";//玩法引导配置
    //pvp竞技场
    public const string PowerBuyPrice_path = "jsonData/strength_buy_cost";//体力价格
    //地下城
    public const string UNDERGROUNDCONFIG_PATH = "jsonData/undergroundSpeedConfig";//地下城速度配置

    //商店
    public const string ShopConfig_Path = "jsonData/ShopConfig";//商店配置
    /// <summary>
    /// Separate from Card_path below; the two constants point to different files, "CardConfig" and
    /// "cards".
    /// </summary>
    public const string CardConfig_path = "jsonData/CardConfig";//卡牌配置
    public const string GirlConfig_path = "jsonData/Girl";//美女配置 
    public const string strengthGirlEntity_path = "jsonData/StrengthGirlEntity";//体力美女配置 
    public const string Card_path = "jsonData/cards";//卡牌配置
    public const string StoreWindow_path = "UI/Store/Store";//商店界面
    public const string ShopPowerWindow_path = "UI/Store/ShopPowerWindow";//购买体力界面	
	
    //肖像头像
    public const string PhotoItem_path = "UI/Setting/PhotoItem";
    public const string LblVipLevel_path = "UI/Setting/lblVipLevel";
    public const string PhotoManager_path = "UI/Setting/ShowFrame";
    public const string RandomName_Path = "jsonData/ModelNameFront";//随机名称配置

}
