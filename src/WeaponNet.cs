/*
 * Keeps the client's copy of a player's weapons in step with the server. Public methods send
 * weapon requests over the shared socket, and Process handles each reply by its command: it
 * updates the owned list, the catalogue list and the latest upgrade info, then drives the
 * WeaponManager screen. The component registers with CSocketNetwork in Start and unregisters in
 * OnDestroy. On first load the owned-list reply may request upgrade info for the equipped weapon
 * and then the catalogue, and the catalogue reply schedules InintWindow to build the screen. A
 * successful equip copies both lists and the upgrade info into StaticInfo, and WeaponMessage can
 * later restore state from there without a request; ConnectedSuccess repeats the reply handling
 * for objects that are already decoded.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 武器强化等级信息 客户端存储武器强化等级
/// </summary>
public class StrengthWeapon
{
    /// <summary>
    ///强化 武器造型
    /// </summary>
    public string userWeaponScale;

    /// <summary>
    /// 强化等级
    /// </summary>
    public int strengthLevel;

    /// <summary>
    /// 枪炮数量
    /// </summary>
    public int stutterer;

    /// <summary>
    /// 导弹
    /// </summary>
    public int missile;

    /// <summary>
    /// 激光
    /// </summary>
    public int laser;

    /// <summary>
    /// 强化消耗金币
    /// </summary>
    public int strengthCostGold;

    /// <summary>
    /// 强化等级描述
    /// </summary>
    public int strengthCostDesc;

    /// <summary>
    /// 升级消费钻石
    /// </summary>
    public int upgradeCositDiamond;

    /// <summary>
    /// 等级描述
    /// </summary>
    public int upgradeCostDesc;
}

/// <summary>
/// 武器
/// </summary>
public class WeaponNet : MonoBehaviour, INetworkProcessor
{

    /// <summary>
    /// 购买武器对象
    /// </summary>
    public UserWeapon BuyWeaponObj;

    /// <summary>
    /// 强化武器对象
    /// </summary>
    public UserWeapon EnhanceWeaponObj;

    /// <summary>
    /// 用户拥有武器列表
    /// </summary>
    public List<UserWeapon> UserWeaponList;

    /// <summary>
    /// 系统武器列表
    /// </summary>
    public List<WeaponCfg> ConfigurationWeaponList;

    /// <summary>
    /// 武器升级信息
    /// </summary>
    public WeaponUpgradeInfo weaponUpgradeInfoMessage;


    /// <summary>
    /// 是否需要创建武器
    /// </summary>
    public bool isGuideBuy;

    /// <summary>
    /// Guards the one-time start-up work. It is cleared by the first owned-list reply that carries
    /// a non-null list, or by the first WeaponMessage call that finds a cached list. After that,
    /// owned-list replies only replace UserWeaponList and send no upgrade-info or catalogue
    /// requests.
    /// </summary>
    private bool isFirst = true;

    /// <summary>
    /// Cached screen controller. InintWindow assigns it, and the error branches of the owned-list
    /// and catalogue replies look it up when it is null. Every other reply branch reads it
    /// directly, so one of those must have run first.
    /// </summary>
    private WeaponManager weaponManager;

    /// <summary>
    /// Weapon stored by the three-argument UpgradeInfo or by GetWeaponMessageInfo. A successful
    /// upgrade-info reply passes it, with the reply, to UIWeaponOwnMessage. Nothing here clears it,
    /// so it also applies to later info replies, including ones started by the two-argument
    /// UpgradeInfo.
    /// </summary>
    public UserWeapon userWeapon_Temp;
    /// <summary>
    /// Reports true in every case; the setter discards the assigned value, so the processor cannot
    /// be switched off through this property.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return true;
        }
        set { ;}
    }
    /// <summary>
    /// Handles one incoming socket message. It decodes the body into the type its command expects
    /// and updates state or the screen on result 0. On a listed error code it hides the manager's
    /// wait collider, closes the wait indicator and shows a one-button dialog. It returns false for
    /// unhandled commands and on three early exits (null owned list, upgrade applied, guided
    /// equip); every other handled path returns true.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {


        // Each case tests result.result with separate if statements, not else-if. A code outside
        // the listed ones matches none of them, so no dialog appears for it and the case still
        // returns true.
        switch (msg.Header.Cmd)
        {
            // Owned-list reply, the first step of loading. On success it fills UserWeaponList and,
            // on the first non-null list only, requests info for the equipped weapon and then the
            // catalogue.
            case CMD.CMD_GETUSERWEAPONLIST: //武器信息
                WeaponResponse message = msg.ToObject<WeaponResponse>();
                // 0 means success for every command handled here; any other value selects an error
                // message below.
                if (message.result.result == 0)
                {
                    Debug.Log("拥有的武器信息");
                    // A null list goes straight to the catalogue request and returns false.
                    // UserWeaponList and isFirst are left as they were, so a later non-null reply
                    // still runs the first-time branch.
                    if (message.userWeapons == null)
                    {
                        GetWeaponConfiguration();
                        return false;
                    }
                    // The server's list replaces the local one outright. The field now refers to
                    // the reply's own list object.
                    UserWeaponList = message.userWeapons;
                    if (isFirst)
                    {
                        isFirst = false;
                        for (int i = 0; i < UserWeaponList.Count; i++)
                        {
                            // Looks for the weapon saved in settings as currently equipped. If no
                            // entry matches, no info request goes out, but the catalogue is still
                            // requested below.
                            if (UserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                            {
                                // Picks the info kind from the level cap. For example,
                                // strengthLevel 10 with maxStrengthLevel 10 sends 'upgrade', while
                                // 7 of 10 sends 'strength'.
                                if (UserWeaponList[i].strengthLevel == UserWeaponList[i].maxStrengthLevel)
                                {
                                    UpgradeInfo(UserWeaponList[i].weapondId, "upgrade");
                                }
                                else
                                {
                                    UpgradeInfo(UserWeaponList[i].weapondId, "strength");
                                }
                            }
                        }
                        // Sent after the info request. Its reply schedules InintWindow, which
                        // builds the screen.
                        GetWeaponConfiguration();
                    }

                }
                else
                {
                    // This reply can arrive before InintWindow has cached the manager, so the
                    // manager is found here by object name. GameObject.Find returns null when no
                    // active object named ControlScript exists, and the GetComponent call would
                    // then throw.
                    if (weaponManager == null)
                    {
                        weaponManager = GameObject.Find("ControlScript").GetComponent<WeaponManager>();
                    }
                    // Codes 1 to 4 map, in order, to parameter error, not logged in, internal
                    // error and unknown error. The same mapping recurs in every case below.
                    if (message.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);
                    }
                    if (message.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                }

                return true;
            // Enhance reply. On success the matching owned weapon is replaced by the server's copy
            // and the manager is refreshed.
            case CMD.CMD_ENHANCEWEAPON: //强化
                // Logged at error level on every enhance reply, whether it succeeded or not.
                Debug.LogError("强化回调强化回调强化回调强化回调强化回调强化回调强化回调强化回调强化回调");
                WeaponResponse message1 = msg.ToObject<WeaponResponse>();
                if (message1.result.result == 0)
                {
                    // One UI sound plays on success; the failure branch below plays a different
                    // one.
                    StaticInfo.UIMusicSource.PlayEffect(51);

                    UserWeapon instancedTarget = message1.userWeapon;
                    // Swaps the stale entry for the server's copy. The old attack is saved in the
                    // manager's Temp_Atk first, then the entry is removed and the new one
                    // appended, so the updated weapon moves to the end of the list. Only the first
                    // match is replaced, and if the id is absent nothing is added.
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            weaponManager.Temp_Atk = UserWeaponList[i].atk;
                            UserWeaponList.RemoveAt(i);
                            UserWeaponList.Add(instancedTarget);
                            break;
                        }
                    }
                    // Refreshes the manager once for each entry with the same id, which after the
                    // swap is normally just the appended one. Unlike ConnectedSuccess, this path
                    // shows no attack-gain tip.
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            weaponManager.EnhanceWeaponRefresh();

                        }
                    }

                }
                else
                {
                    StaticInfo.UIMusicSource.PlayEffect(57);
                    if (message1.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);
                    }

                    if (message1.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message1.result.result == 3)
                    {

                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message1.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }

                    // 144 is refused only by enhance: the weapon is already at its highest enhance
                    // level.
                    if (message1.result.result == 144)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器已强化到最高等级", null);

                    }

                }

                // Runs on every path of this case, success or failure, including codes that show
                // no dialog.
                NetworkMono.CloseWait();
                return true;
            // Upgrade reply. Like enhance it swaps in the server's copy, but it also builds a tip
            // that names the weapon and its new scale, and it replays the intensify effect.
            case CMD.CMD_UPGRADEWEAPON://升级
                WeaponResponse message2 = msg.ToObject<WeaponResponse>();
                if (message2.result.result == 0)
                {
                    Debug.Log("升级");

                    // The effect is hidden here and shown again after the swap. If no entry
                    // matches the id, it stays hidden.
                    weaponManager.EffectIntensify.SetActive(false);
                    UserWeapon instancedTarget = message2.userWeapon;
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            weaponManager.Temp_Atk = UserWeaponList[i].atk;
                            UserWeaponList.RemoveAt(i);
                            UserWeaponList.Add(instancedTarget);

                            // The attack gain is the new attack minus the saved old one. Old 80
                            // and new 110 give 30, which appears as '+30' at the end of the tip,
                            // after the weapon name and its new scale.
                            int atk = instancedTarget.atk - weaponManager.Temp_Atk;
                            string tip = "恭喜！你的" + instancedTarget.weaponName + "成功进阶到" + instancedTarget.scale + "级！攻击力+" + atk;
                            weaponManager.EffectIntensify.SetActive(true);
                            weaponManager.FnishTip(tip);
                            weaponManager.EnhanceWeaponRefresh();
                            NetworkMono.CloseWait();
                            // Returns at once after the first match and skips the CloseWait and
                            // return true at the end of the case. If no entry matches, the loop
                            // ends and those two run instead.
                            return false;
                        }
                    }
                }
                else
                {
                    // The waiting state is cleared before any code is checked, so every failure,
                    // listed or not, ends it. The per-code blocks below repeat the same two calls
                    // before their dialog.
                    weaponManager.WaitCollider.SetActive(false);

                    NetworkMono.CloseWait();
                    if (message2.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message2.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);
                    }
                    if (message2.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message2.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                    // 145 and 146 are refused only by upgrade: the weapon is not yet at its top
                    // enhance level, or it is already at its top upgrade level.
                    if (message2.result.result == 145)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器没有强化到最高等级,不能进阶", null);

                    }
                    if (message2.result.result == 146)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器进阶到最高等级,不能进阶", null);

                    }
                }
                NetworkMono.CloseWait();
                return true;
            // Upgrade-info reply, decoded as WeaponUpgradeInfo rather than WeaponResponse.
            case CMD.CMD_GETWEAPONINFO://武器信息
                WeaponUpgradeInfo message3 = msg.ToObject<WeaponUpgradeInfo>();
                // Kept even when the result is an error, so this field always holds the latest
                // info reply. A later successful equip copies it into StaticInfo.
                weaponUpgradeInfoMessage = message3;
                if (message3.result.result == 0)
                {
                    // With no stored weapon the info is only kept, not shown. This is the case for
                    // the start-up request from the owned-list reply, unless an earlier
                    // three-argument call stored a weapon.
                    if (userWeapon_Temp != null)
                    {
                        Debug.Log("使用了temp");
                        weaponManager.UIWeaponOwnMessage(userWeapon_Temp, message3);
                    }
                }
                else
                {
                    if (message3.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message3.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message3.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message3.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }

                }
                return true;
            // Equip reply. On success it records the equipped weapon in settings and snapshots the
            // lists and upgrade info into StaticInfo for WeaponMessage.
            case CMD.CMD_USEWEAPON://装备
                WeaponResponse message4 = msg.ToObject<WeaponResponse>();
                Debug.Log("装备");
                if (message4.result.result == 0)
                {
                    // The wait indicator starts on success. It is closed here only on the guided
                    // path; on the normal path it is still open when this method returns.
                    NetworkMono.StartWait();

                    UserWeapon instancedTarget = message4.userWeapon;
                    // The weapon goes into all three settings fields. Its id is the value the
                    // owned-list first-time branch matches against.
                    StaticInfo.Setting.pn.userCurrentWeapon = instancedTarget;

                    StaticInfo.Setting.pn.userWeaponObj = instancedTarget;
                    StaticInfo.Setting.pn.userCurrentWeaponID = instancedTarget.weapondId;
                    // These store references, not copies. Later Add and RemoveAt calls on the same
                    // list show up in StaticInfo, but a later reassignment of UserWeaponList does
                    // not.
                    StaticInfo.InitUserWeaponList = UserWeaponList;
                    StaticInfo.InitConfigurationWeaponList = ConfigurationWeaponList;
                    StaticInfo.InitWeaponUpgradeInfo = weaponUpgradeInfoMessage;
                    // Both branches equip the weapon on the manager. The guided one also closes
                    // the wait indicator and returns false instead of true.
                    if (isGuideBuy)
                    {
                        weaponManager.UserEquipWeapon(instancedTarget);
                        NetworkMono.CloseWait();
                        return false;
                    }
                    weaponManager.UserEquipWeapon(instancedTarget);


                }
                else
                {

                    if (message4.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }

                    if (message4.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message4.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message4.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                }

                return true;//装备
            // Purchase reply. On success the bought weapon is appended to the owned list.
            case CMD.CMD_ADDWEAPON://购买武器
                WeaponResponse message5 = msg.ToObject<WeaponResponse>();
                Debug.Log("购买");
                if (message5.result.result == 0)
                {
                    StaticInfo.UIMusicSource.PlayEffect(51);

                    BuyWeaponObj = message5.userWeapon;
                    // The list can still be null if the owned-list reply carried no list, so it is
                    // created before the append.
                    if (UserWeaponList == null)
                    {
                        UserWeaponList = new List<UserWeapon>();
                    }
                    UserWeaponList.Add(BuyWeaponObj);
                    // Called after the append, so the owned list already contains the bought
                    // weapon when the manager updates the buy button and closes the cost dialog.
                    weaponManager.BuyBtnState();
                    weaponManager.Close_TipCostWindow(null);

                }
                else
                {
                    if (message5.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message5.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message5.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message5.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                    // 142 is refused only by purchase: the weapon is already owned.
                    if (message5.result.result == 142)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "购买重复,已经拥有此武器", null);

                    }
                }
                return true;

            // Catalogue reply. On success it stores the system weapon list and schedules the
            // screen build.
            case CMD.CMD_SYSTEMWEAPON://基本信息
                WeaponResponse message6 = msg.ToObject<WeaponResponse>();
                if (message6.result.result == 0)
                {
                    Debug.Log("基本信息");
                    // The reply's list replaces ConfigurationWeaponList. Invoke with zero delay
                    // defers InintWindow, so it runs after this handler returns rather than inside
                    // it.
                    ConfigurationWeaponList = message6.weapons;
                    Invoke("InintWindow", 0f);

                }
                else
                {
                    if (weaponManager == null)
                    {
                        weaponManager = GameObject.Find("ControlScript").GetComponent<WeaponManager>();
                    }
                    if (message6.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message6.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message6.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message6.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }

                }

                return true;
        }

        // Any command not handled above returns false.
        return false;
    }


    /// <summary>
    /// Pairs with the registration in Start, so the shared network stops delivering messages to
    /// this component once it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

    }
    // Use this for initialization
    void Start()
    {
        // From here on, incoming socket messages are passed to Process.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    /// <summary>
    /// 获取用户拥有武器信息
    /// </summary>
    public void GetOwnWeaponMessage()
    {
        // Starts the load sequence; the reply to this request drives the upgrade-info and
        // catalogue requests.
        GetUserWeaponList(StaticInfo.Setting.pn.uid);
    }

    /// <summary>
    /// 获取武器系统武器信息
    /// </summary>
    public void GetWeaponConfiguration()
    {
        GetSystemWeapon(StaticInfo.Setting.pn.uid);
    }

    /// <summary>
    /// 获取武器升级信息
    /// </summary>
    /// <param name="weapoID"></param>
    /// <param name="weaponType"></param> "strength",强化信息   "upgrade",进阶信息
    public void UpgradeInfo(string weapoID, string weaponType)
    {
        // Sends the info request without touching userWeapon_Temp, so the reply is shown with
        // whatever weapon an earlier three-argument call stored.
        GetWeaponInfo(StaticInfo.Setting.pn.uid, weapoID, weaponType);
    }

    /// <summary>
    /// Same request, but it first stores the weapon that the reply should be shown with.
    /// </summary>
    public void UpgradeInfo(string weapoID, string weaponType, UserWeapon userWeapon)
    {
        userWeapon_Temp = userWeapon;
        GetWeaponInfo(StaticInfo.Setting.pn.uid, weapoID, weaponType);
    }

    /// <summary>
    /// 购买武器
    /// </summary>
    /// <param name="weapoID"></param>
    public void BuyWeapon(string weapoID)
    {
        Debug.Log("BuyWeapon" + weapoID);
        AddWeapon(StaticInfo.Setting.pn.uid, weapoID);
    }

    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="weapoID"></param>
    public void EnhanceUserWeapon(string weapoID, int count = 1)
    {
        // count becomes the request's strengthCount, and defaults to 1 when callers omit it.
        EnhanceWeapon(StaticInfo.Setting.pn.uid, weapoID, count);
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="weapoID"></param>
    public void UpgradeUserWeapon(string weapoID)
    {
        UpgradeWeapon(StaticInfo.Setting.pn.uid, weapoID);
    }

    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="weapoID"></param>
    public void EquipUserWeapon(string weapoID)
    {
        UseWeapon(StaticInfo.Setting.pn.uid, weapoID);
    }

    /// <summary>
    /// Routes a finished request by its NetState. Only ConnectionSuccess passes the data on for
    /// handling; any other state goes to ConnectedFailure with its code.
    /// </summary>
    void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            ConnectedSuccess(cmd, data);
        }
        else
        {
            ConnectedFailure(cmd, code);
        }
    }

    /// <summary>
    /// Handles reply objects that are already decoded; each is cast to the type its command
    /// expects, and an object of another type throws InvalidCastException. It differs from Process
    /// in several ways: it plays no result sounds, its enhance success shows an attack-gain tip,
    /// its enhance and upgrade successes do not close the wait indicator, and it returns nothing.
    /// </summary>
    void ConnectedSuccess(short cmd, object data)
    {
        switch (cmd)
        {
            case CMD.CMD_GETUSERWEAPONLIST: //武器信息
                WeaponResponse message = (WeaponResponse)data;
                if (message.result.result == 0)
                {
                    Debug.Log("拥有的武器信息");
                    if (message.userWeapons == null)
                    {
                        GetWeaponConfiguration();
                        return;
                    }
                    UserWeaponList = message.userWeapons;
                    // The same one-time branch as in Process. isFirst is shared, so whichever path
                    // sees the first non-null list sends the start-up requests.
                    if (isFirst)
                    {
                        isFirst = false;
                        for (int i = 0; i < UserWeaponList.Count; i++)
                        {
                            if (UserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                            {
                                if (UserWeaponList[i].strengthLevel == UserWeaponList[i].maxStrengthLevel)
                                {
                                    UpgradeInfo(UserWeaponList[i].weapondId, "upgrade");
                                }
                                else
                                {
                                    UpgradeInfo(UserWeaponList[i].weapondId, "strength");
                                }
                            }
                        }
                        GetWeaponConfiguration();
                    }

                }
                else
                {
                    if (weaponManager == null)
                    {
                        weaponManager = GameObject.Find("ControlScript").GetComponent<WeaponManager>();
                    }
                    if (message.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                }


                break;



            case CMD.CMD_GETWEAPONINFO://武器信息
                // As in Process, the reply is stored before its result is checked.
                WeaponUpgradeInfo message3 = (WeaponUpgradeInfo)data;
                weaponUpgradeInfoMessage = message3;
                if (message3.result.result == 0)
                {
                    if (userWeapon_Temp != null)
                    {
                        Debug.Log("使用了temp");
                        weaponManager.UIWeaponOwnMessage(userWeapon_Temp, message3);
                    }
                }
                else
                {
                    if (message3.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message3.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message3.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message3.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }

                }

                break;



            case CMD.CMD_SYSTEMWEAPON://基本信息
                WeaponResponse message6 = (WeaponResponse)data;
                if (message6.result.result == 0)
                {
                    Debug.Log("基本信息");
                    ConfigurationWeaponList = message6.weapons;
                    // Uses the same deferred build as Process, so the screen is built after this
                    // method returns.
                    Invoke("InintWindow", 0f);

                }
                else
                {
                    if (weaponManager == null)
                    {
                        weaponManager = GameObject.Find("ControlScript").GetComponent<WeaponManager>();
                    }
                    if (message6.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message6.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message6.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message6.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }

                }

                break;
            // The same handling as the purchase case in Process, but without the success sound.
            case CMD.CMD_ADDWEAPON://购买武器
                WeaponResponse message5 = (WeaponResponse)data;
                Debug.Log("购买");
                if (message5.result.result == 0)
                {
                    BuyWeaponObj = message5.userWeapon;
                    if (UserWeaponList == null)
                    {
                        UserWeaponList = new List<UserWeapon>();
                    }
                    UserWeaponList.Add(BuyWeaponObj);
                    weaponManager.BuyBtnState();
                    weaponManager.Close_TipCostWindow(null);

                }
                else
                {
                    if (message5.result.result == 1)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message5.result.result == 2)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message5.result.result == 3)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message5.result.result == 4)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                    if (message5.result.result == 142)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "购买重复,已经拥有此武器", null);

                    }
                }


                break;
            case CMD.CMD_ENHANCEWEAPON: //强化
                WeaponResponse message1 = (WeaponResponse)data;
                if (message1.result.result == 0)
                {
                    Debug.Log("强化");

                    UserWeapon instancedTarget = message1.userWeapon;
                    // The same swap as in Process: Temp_Atk keeps the old attack, and the new
                    // entry is appended at the end.
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            weaponManager.Temp_Atk = UserWeaponList[i].atk;
                            UserWeaponList.RemoveAt(i);
                            UserWeaponList.Add(instancedTarget);
                            break;
                        }
                    }
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            // The gain is read from the appended entry. Old 120 and new 150 give a
                            // tip ending in '+30'.
                            int atk = UserWeaponList[i].atk - weaponManager.Temp_Atk;
                            string tip = "强化成功，攻击力+" + atk;
                            weaponManager.FnishTip(tip);
                            weaponManager.EnhanceWeaponRefresh();

                        }
                    }

                }
                else
                {
                    if (message1.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }

                    if (message1.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message1.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message1.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);


                    }

                    if (message1.result.result == 144)
                    {

                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器已强化到最高等级", null);

                    }

                }

                break;
            case CMD.CMD_UPGRADEWEAPON://升级
                WeaponResponse message2 = (WeaponResponse)data;
                if (message2.result.result == 0)
                {
                    Debug.Log("升级");
                    weaponManager.EffectIntensify.SetActive(false);
                    UserWeapon instancedTarget = message2.userWeapon;
                    for (int i = 0; i < UserWeaponList.Count; i++)
                    {
                        if (UserWeaponList[i].weapondId == instancedTarget.weapondId)
                        {
                            weaponManager.Temp_Atk = UserWeaponList[i].atk;
                            UserWeaponList.RemoveAt(i);
                            UserWeaponList.Add(instancedTarget);

                            int atk = instancedTarget.atk - weaponManager.Temp_Atk;
                            string tip = "恭喜！你的" + instancedTarget.weaponName + "成功进阶到" + instancedTarget.scale + "级！攻击力+" + atk;
                            weaponManager.EffectIntensify.SetActive(true);
                            weaponManager.FnishTip(tip);
                            weaponManager.EnhanceWeaponRefresh();
                            // Returns after the first match without closing the wait indicator. If
                            // no entry matches, the case simply breaks.
                            return;

                        }
                    }
                }
                else
                {
                    // As in Process, every failure clears the waiting state before the per-code
                    // dialogs.
                    weaponManager.WaitCollider.SetActive(false);
                    NetworkMono.CloseWait();
                    if (message2.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }
                    if (message2.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message2.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message2.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                    if (message2.result.result == 145)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器没有强化到最高等级,不能进阶", null);

                    }
                    if (message2.result.result == 146)
                    {
                        weaponManager.WaitCollider.SetActive(false);
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "武器进阶到最高等级,不能进阶", null);

                    }
                }


                break;
            // As in Process, the normal path leaves open the wait indicator started by StartWait;
            // only the guided path closes it.
            case CMD.CMD_USEWEAPON://装备
                WeaponResponse message4 = (WeaponResponse)data;
                Debug.Log("装备");
                if (message4.result.result == 0)
                {
                    NetworkMono.StartWait();
                    UserWeapon instancedTarget = message4.userWeapon;
                    StaticInfo.Setting.pn.userCurrentWeapon = instancedTarget;
                    StaticInfo.Setting.pn.userWeaponObj = instancedTarget;
                    StaticInfo.Setting.pn.userCurrentWeaponID = instancedTarget.weapondId;
                    StaticInfo.InitUserWeaponList = UserWeaponList;
                    StaticInfo.InitConfigurationWeaponList = ConfigurationWeaponList;
                    StaticInfo.InitWeaponUpgradeInfo = weaponUpgradeInfoMessage;
                    if (isGuideBuy)
                    {
                        weaponManager.UserEquipWeapon(instancedTarget);
                        NetworkMono.CloseWait();
                        return;
                    }
                    weaponManager.UserEquipWeapon(instancedTarget);


                }
                else
                {

                    if (message4.result.result == 1)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "参数错误", null);

                    }

                    if (message4.result.result == 2)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "账户未登录", null);

                    }
                    if (message4.result.result == 3)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统内部错误", null);

                    }
                    if (message4.result.result == 4)
                    {
                        weaponManager.WaitCollider.SetActive(false);

                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "系统未知错误", null);

                    }
                }


                break;


        }
    }
    /// <summary>
    /// Only the owned-list command logs anything on failure; failures of other commands pass
    /// through with no action.
    /// </summary>
    void ConnectedFailure(short cmd, NetState code)
    {
        switch (cmd)
        {
            case CMD.CMD_GETUSERWEAPONLIST:
                Debug.LogError("cmd661(武器信息)");

                break;

        }

    }
    /// <summary>
    /// It is called by name through Invoke at three places, so renaming it without updating those
    /// strings would leave the screen unbuilt.
    /// </summary>
    void InintWindow()
    {
        // AllInit runs before weaponManager is assigned, so the cached reference is set only after
        // the first screen build. Error branches for 661 and 666 before that point look the
        // manager up themselves.
        GameObject.Find("ControlScript").GetComponent<WeaponManager>().AllInit();
        weaponManager = GameObject.Find("ControlScript").GetComponent<WeaponManager>();
    }


    /// <summary>
    /// Restores state from the StaticInfo snapshots taken on the last successful equip, with no
    /// network request. With no cached owned list, only the catalogue is restored and the window
    /// rebuilt, on every call. With a cached list, UserWeaponList is always taken from the cache,
    /// but the upgrade info, the catalogue and the rebuild happen only while isFirst is set.
    /// </summary>
    public void WeaponMessage()
    {
        // In this branch isFirst is left untouched, so a later call that finds a cached list still
        // runs the first-time restore.
        if (StaticInfo.InitUserWeaponList == null)
        {
            ConfigurationWeaponList = StaticInfo.InitConfigurationWeaponList;
            Invoke("InintWindow", 0f);
            return;
        }
        // Takes the shared cached list itself, not a copy.
        UserWeaponList = StaticInfo.InitUserWeaponList;
        if (isFirst)
        {
            isFirst = false;
            weaponUpgradeInfoMessage = StaticInfo.InitWeaponUpgradeInfo;
            ConfigurationWeaponList = StaticInfo.InitConfigurationWeaponList;
            Invoke("InintWindow", 0f);
        }
    }


    /// <summary>
    /// Stores the weapon for the next info reply but sends no request.
    /// </summary>
    void GetWeaponMessageInfo(string weapoID, string weaponType, UserWeapon userWeapon)
    {

        userWeapon_Temp = userWeapon;
    }
    /// <summary>
    /// 强化 武器Id
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public bool EnhanceWeapon(string uid, string weaponId, int count = 1)
    {
        // Every request method here follows one pattern: build a UserWeaponRequest, fill the
        // fields that request needs, send it with its command number and return true. The true is
        // returned whenever Send returns, so it does not report whether the request reached the
        // server.
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        message.weaponid = weaponId;
        // Carries the caller's count; EnhanceUserWeapon passes 1 unless told otherwise.
        message.strengthCount = count;
        CSocketNetwork.sharedNetwork.Send(0x296, message);
        return true;
    }

    /// <summary>
    /// 升级 武器ID
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public bool UpgradeWeapon(string uid, string weaponId)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        message.weaponid = weaponId;
        CSocketNetwork.sharedNetwork.Send(0x297, message);
        return true;
    }

    /// <summary>
    /// 武器强化，进阶信息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public bool GetWeaponInfo(string uid, string weaponId, string type)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        message.weaponid = weaponId;
        // The caller's string; the start-up path passes either 'strength' or 'upgrade'.
        message.type = type;
        CSocketNetwork.sharedNetwork.Send(0x298, message);
        return true;
    }

    /// <summary>
    /// 使用武器
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public bool UseWeapon(string uid, string weaponId)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        message.weaponid = weaponId;
        CSocketNetwork.sharedNetwork.Send(0x299, message);
        return true;
    }

    /// <summary>
    /// 购买武器
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public bool AddWeapon(string uid, string weaponId)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        message.weaponid = weaponId;
        CSocketNetwork.sharedNetwork.Send(0x294, message);
        return true;
    }

    /// <summary>
    /// 获取用户拥有武器信息
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool GetUserWeaponList(string uid)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        // Only uid is set here; weaponid and type keep their default values.
        CSocketNetwork.sharedNetwork.Send(0x295, message);

        return true;
    }

    /// <summary>
    /// 获取系统武器信息
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool GetSystemWeapon(string uid)
    {
        UserWeaponRequest message = new UserWeaponRequest();
        message.uid = uid;
        // As with the owned-list request, only uid is set.
        CSocketNetwork.sharedNetwork.Send(0x29A, message);

        return true;
    }

}
