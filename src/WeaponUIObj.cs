/*
 * Holds scene references for the weapon upgrade screen in public fields that Unity serializes.
 * They cover action buttons; weapon name, level and lock displays; per-weapon objects; attack and
 * description displays; intensify-level markers; buy and intensify cost displays; a cost popup;
 * and layout anchors. The class has no behavior of its own.
 */
using UnityEngine;

public class WeaponUIObj : MonoBehaviour
{


    //获得按钮组件
    public GameObject BuyBtn;
    /// <summary>
    /// Together with BuyBtn, these are the screen's button objects.
    /// </summary>
    public GameObject BtnIntensify;
    public GameObject BackBtn;
    public GameObject LeftSelectBtn;
    public GameObject RightSelectBtn;
    //升级等级名字
    public GameObject UpgradeLevel;
    //武器等级
    public GameObject WeaponLevel;
    //武器名字
    public GameObject WeaponName;
    //武器解锁
    public GameObject WeaponLock;
    //武器齿轮
    public GameObject Weapon_gatlingGears;
    /// <summary>
    /// Further per-weapon objects, alongside the gatling gears object above.
    /// </summary>
    public GameObject Weapon_laser;
    public GameObject Weapon_missile;
    //武器攻击力
    public GameObject WeaponAttckLabel;
    //武器产品描述
    public GameObject WeaponDescribe;

    //强化标识
    public GameObject[] intensifyLevelViews;
    //强化需要纯金数量
    public GameObject BuyBtnCostNum;
    /// <summary>
    /// Type and amount objects for the buy cost and the intensify cost.
    /// </summary>
    public GameObject BuyBtnCostType;
    public GameObject IntensifyCostType;
    public GameObject IntensifyCostNum;

    /// <summary>
    /// Type and amount objects for the intensify material.
    /// </summary>
    public GameObject IntensifyMaterialType;
    public GameObject IntensifyMaterialNum;

    public GameObject UpgradeLevelCost;
    public GameObject UpgradeMaterialCost;
    public GameObject MaxSprit;

    public GameObject Backgroud_weapon;
    //提示购买窗口
    public GameObject TipCostWindow;
    public GameObject TipCostObj;
    /// <summary>
    /// These two are UILabel components rather than GameObjects, so their text can be set without a
    /// lookup.
    /// </summary>
    public UILabel TipLabel;
    public UILabel CostLabel;
    public GameObject CostButton;
    public GameObject CloseButton;
    public GameObject CloseBG;

    //锚点
    public GameObject CenterAnchor;
    /// <summary>
    /// With CenterAnchor, the layout anchors for the screen's edges and bottom corners.
    /// </summary>
    public GameObject LeftAnchor;
    public GameObject RightAnchor;
    public GameObject ButtonLeftAnchor;
    public GameObject ButtonRightAnchor;

}
