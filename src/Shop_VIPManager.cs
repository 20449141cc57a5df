/*
 * Shows the player's VIP progress: the experience slider, the current and next level sprites, and
 * the diamonds still needed. It opens the VIP prefab on a click. The values come from
 * StaticInfo.Setting.pn and NewVipManage.
 */
using UnityEngine;

/// <summary>
/// 充值处理脚本
/// </summary>
public class Shop_VIPManager : MonoBehaviour
{

    /// <summary>
    /// 经验进度条
    /// </summary>
    public UISlider slider;

    /// <summary>
    /// 经验值label
    /// </summary>
    public UILabel lblExp;

    /// <summary>
    /// 当前等级
    /// </summary>
    public UISprite[] sprCurLevel;

    /// <summary>
    /// 下一级
    /// </summary>
    public UISprite[] sprSel1Level;

    /// <summary>
    /// 充值label
    /// </summary>
    public UILabel lblPay;

    /// <summary>
	/// vip预设体
	/// </summary>
	public GameObject vipPoint;
	void Start()
    {
        Init();
    }

    public void Init()
    {
        NewVipManage.SetSlider(slider, lblExp);
        NewVipManage.EditLevelUI(sprCurLevel, StaticInfo.Setting.pn.vipLevel);
        // The next level is capped at 10, so a level-10 player sees 10 in both places.
        NewVipManage.EditLevelUI(sprSel1Level, (StaticInfo.Setting.pn.vipLevel >= 10 ? 10 : StaticInfo.Setting.pn.vipLevel + 1));
        // Below level 10, the amount shown is the vipDiamond of config entry vipLevel minus
        // recharge. For example, at level 2 with 500 required and 320 recharged it shows "180".
        // From level 10 on it shows "0".
        lblPay.text = StaticInfo.Setting.pn.vipLevel >= 10 ? "0" : (NewVipManage.GetListVipConfig[StaticInfo.Setting.pn.vipLevel].vipDiamond - StaticInfo.Setting.pn.recharge).ToString();
    }

    /// <summary>
    /// 点击打开vip面板
    /// </summary>
    public void OpenVip()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        NetWorkTool.LoadPrefab<NewVipManage>("VIPPrefab", vipPoint, (nvm, array) =>
        {
            // Puts the loaded VIP panel at depth 20 and the object named VipPanel at 25, so
            // VipPanel draws above it.
            nvm.gameObject.GetComponent<UIPanel>().depth = 20;
            GameObject.Find("VipPanel").GetComponent<UIPanel>().depth = 25;
            NGUITools.SetLayer(nvm.gameObject, 11);
        });
    }
}
