/*
 * Applies server push messages to the client's shared static state and to the top-bar labels.
 * Process takes a raw socket message and decodes the payload itself, using a type chosen by the
 * header command. GlobalCallBack gets the command with an object that is already decoded, plus a
 * socket status. Both run near-identical switches that update lists in StaticInfo, the player
 * profile in StaticInfo.Setting.pn and the PushListen queue. Property pushes end by raising
 * onUserPropertyChanged and saving the profile, while gold changes start a two-step scale pulse
 * whose second step is chained through a TweenScale finish callback that reads the label back from
 * a static field.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// 消息推送的全局回调静态类
/// </summary>
public class CallBackGrobal {

    /// <summary>
    /// 用户属性变化事件
    /// </summary>
    public static EventHandler onUserPropertyChanged;

    /// <summary>
    /// BOSS推送相关
    /// </summary>

    public static Action<float> DoBossQTECrit;

    /// <summary>
    /// Holds the label being pulsed by variableAnimation_1 for any object not named "PowerLabel".
    /// It is static so that the parameterless finish callback variableAnimation_2 can reach it, and
    /// each new pulse overwrites it.
    /// </summary>
    public static GameObject variableLabelObj;
    /// <summary>
    /// Plays the same role as variableLabelObj, but for an object named "PowerLabel".
    /// variableAnimation_strength reads it back when the first half of the pulse ends.
    /// </summary>
    public static GameObject strengthObj;

    /// <summary>
    /// Reads as true whatever is assigned, because the setter discards the value; none of the
    /// static dispatch in this class consults it.
    /// </summary>
    public bool Enabled { get { return true; } set { } }
    /// <summary>
    /// Decodes and applies one pushed message, calling msg.ToObject with the type that each command
    /// expects. It returns true only for store-card and girl-info pushes. Every other path returns
    /// false, including unknown commands and the early exits for a missing gold or diamond label or
    /// a slot string without '#'.
    /// </summary>
    public static bool Process(CSocketMsg msg)
    {
        // The header command alone selects both the payload type and the handling, so a command
        // sent with a different payload shape fails inside ToObject, not here.
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_CONNECTED:
                // Only a false payload acts: it shows the wait indicator and opens a new
                // connection whose result goes to CallBack, re-adding the user by
                // StaticInfo.Setting.AccountNumber. A true payload does nothing.
                bool value = msg.ToObject<bool>();
                if (value == false)
                {
                    NetworkMono.StartWait();
                    TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                }
                break;
            // Command 10 is matched by its bare number and is only logged as a server-side
            // disconnect; no state is changed.
            case 10:
                DebugWrapper.RedLog("-------------disConnect by Server--------------------");
                break;
            // Direct messages and mail both go to MessageNewManager.AddEmail with true. The friend
            // request and friend response commands below both decode NET_GETMSG and go to
            // MessageFriend.AddRequestFriend in the same way.
            case CMD.CMD_GETMSG:
                NET_GETMSG mesg0 = msg.ToObject<NET_GETMSG>();
                MessageNewManager.AddEmail(mesg0, true);
                break;
            case CMD.CMD_BOSSNOTICE:
                NET_BOSSNOTICE notice = msg.ToObject<NET_BOSSNOTICE>();
                // The boss notice list is created on first use, so the first notice after start-up
                // does not hit a null list. Each message body is appended in arrival order, with
                // no limit or duplicate check.
                if (StaticInfo.bossHitMessage == null)
                {
                    StaticInfo.bossHitMessage = new System.Collections.Generic.List<string>();
                }
                StaticInfo.bossHitMessage.Add(notice.messageBody);
                break;
            // The title push is accepted but has no effect and falls through to return false, as
            // does CMD_FRIEND_INFO further down.
            case CMD.CMD_GETCHENGHAO:
                break;
            case CMD.CMD_GETMAIL:
                NET_GETMAIL mailMesg = msg.ToObject<NET_GETMAIL>();
                MessageNewManager.AddEmail(mailMesg, true);
                break;
            case CMD.CMD_NOTICE:
                NET_NOTICE possStateMsg = msg.ToObject<NET_NOTICE>();
                // systemMessagesList is not created here, so it must already exist before the
                // first notice arrives.
                StaticInfo.systemMessagesList.Add(possStateMsg.content);
                DebugWrapper.Log("notice::::" + possStateMsg.content);
                break;
            case CMD.CMD_FRIEND_RESPONSE:
                NET_GETMSG msg1 = msg.ToObject<NET_GETMSG>();
                MessageFriend.AddRequestFriend(msg1, true);
                break;
            case CMD.CMD_FRIEND_REQUEST:
                NET_GETMSG msg2 = msg.ToObject<NET_GETMSG>();
                MessageFriend.AddRequestFriend(msg2, true);
                break;
            // A command of -1 stands for a failed reconnect, which is only logged here.
            case (-1):
                NET_CONNECT_REQ connect = new NET_CONNECT_REQ();
                DebugWrapper.Log("reconnect fail!!!");
                break;
            case CMD.CMD_USERPROPERTYPUSH:
                UserPropertyPushMessage user = msg.ToObject<UserPropertyPushMessage>();
                // A property push carries one field name and one value. The field name is matched
                // below with case-sensitive string cases, so a pushed name must match a case label
                // exactly to reach its profile member.
                DebugWrapper.RedLog("user.uid=" + user.uid + "|user.field=" + user.field + "|user.value=" + user.value);
                switch (user.field)
                {
                    case "gold":
                        // The push flag is set before the label check, so other code can see that
                        // a gold push arrived even if the method returns early below.
                        StaticInfo.isCallBackGrobal_gold = true;

                        // goldPush keeps the raw server value and pn.gold the value the client
                        // shows; they only differ when the clamp below resets pn.gold to zero.
                        StaticInfo.Setting.goldPush = user.value;
                        StaticInfo.Setting.pn.gold = StaticInfo.Setting.goldPush;
                        // Without a gold label the method returns false here. By then pn.gold is
                        // already updated, but onUserPropertyChanged and SaveProfile at the end of
                        // this case are skipped for this push.
                        if (TopMessageControl.GoldLabel == null)
                        {
                            return false;
                        }
                        // The plain value is written first and then replaced by whichever branch
                        // below applies.
                        TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                        //变数字效果
                        if (StaticInfo.Setting.pn.gold.ToString().Length > 5)
                        {
                            // A value longer than five characters drops its last four digits and
                            // gets 万 (ten thousand) appended, rounding down. For example, 1234567
                            // has seven characters, so Substring(0, 3) gives "123" and the label
                            // reads "123万". 99999 is only five characters and is shown unchanged.
                            TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString().Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                        }
                        else
                        {
                            //变数字效果
                            if (StaticInfo.Setting.pn.gold <= 0)
                            {
                                // The clamp only runs in this short-string branch, so it covers
                                // values from -9999 up to 0. For example, -500 becomes 0 in
                                // pn.gold, while goldPush keeps -500.
                                StaticInfo.Setting.pn.gold = 0;
                            }
                            TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                        }
                        // Only gold is animated; the diamond case below changes its text without a
                        // pulse. GoldLabel's object name decides which static slot
                        // variableAnimation_1 uses.
                        variableAnimation_1(TopMessageControl.GoldLabel);
                        break;
                    case "diamond":
                        // Diamond follows the same order as gold: raw value, flag, then profile
                        // value. GoldItemScript.GetDiamondCallback runs before the label check, so
                        // it fires even when the diamond label is missing.
                        StaticInfo.Setting.diamondPush = user.value;
                        StaticInfo.isCallBackGrobal_diamond = true;
                        StaticInfo.Setting.pn.diamond = StaticInfo.Setting.diamondPush;
                        GoldItemScript.GetDiamondCallback();
                        if (TopMessageControl.DiamondLabel == null)
                        {
                            // This is the same early exit as gold: the profile value is set, but
                            // the event and the save are skipped.
                            return false;
                        }
                        TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                        if (StaticInfo.Setting.pn.diamond.ToString().Length > 5)
                        {
                            // The same 万 shortening applies: 250000 has six characters and shows
                            // as "25万".
                            TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString().Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                        }
                        else
                        {
                            //变数字效果
                            if (StaticInfo.Setting.pn.diamond <= 0)
                            {
                                // As with gold, only values of five characters or fewer are
                                // clamped to zero.
                                StaticInfo.Setting.pn.diamond = 0;
                            }
                            TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                        }
                        break;
                    case "strength":
                        // Strength only records the pushed value and primes TopMessageControl to
                        // animate the difference; pn.strength itself is not changed here. For
                        // example, with pn.strength 50 a push of 30 sets strength_num and
                        // strength_variable to 20 with strength_change 0, a push of 70 sets 20
                        // with strength_change 1, and a push of 50 sets nothing.
                        StaticInfo.Setting.strengthPush = user.value;
                        if (StaticInfo.Setting.strengthPush < StaticInfo.Setting.pn.strength)
                        {
                            TopMessageControl.ischangeData_strength = true;
                            TopMessageControl.strength_num = StaticInfo.Setting.pn.strength - StaticInfo.Setting.strengthPush;
                            TopMessageControl.strength_change = 0;
                            TopMessageControl.strength_variable = StaticInfo.Setting.pn.strength - StaticInfo.Setting.strengthPush;
                        }
                        else if (StaticInfo.Setting.strengthPush > StaticInfo.Setting.pn.strength)
                        {
                            TopMessageControl.ischangeData_strength = true;
                            TopMessageControl.strength_num = StaticInfo.Setting.strengthPush - StaticInfo.Setting.pn.strength;
                            TopMessageControl.strength_change = 1;
                            TopMessageControl.strength_variable = StaticInfo.Setting.strengthPush - StaticInfo.Setting.pn.strength;
                        }
                        break;
                    case "cups":
                        // The remaining fields copy the value straight into one profile member
                        // each. The case string is the pushed field name and may differ from the
                        // member name: "defensePieces" fills defencePieces, for example. Renaming
                        // a member must therefore leave these case strings alone.
                        StaticInfo.Setting.pn.cups = user.value;
                        break;
                    case "champaign":
                        StaticInfo.Setting.pn.champaign = user.value;
                        break;
                    case "lifePieces":
                        StaticInfo.Setting.pn.lifePieces = user.value;
                        break;
                    case "speedPieces":
                        StaticInfo.Setting.pn.speedPieces = user.value;
                        break;
                    case "accPieces":
                        StaticInfo.Setting.pn.accPieces = user.value;
                        break;
                    case "bodyPieces":
                        StaticInfo.Setting.pn.bodyPieces = user.value;
                        break;
                    case "defensePieces":
                        StaticInfo.Setting.pn.defencePieces = user.value;
                        break;
                    case "levelValue":
                        StaticInfo.Setting.pn.levelValue = user.value;
                        break;
                    case "useNitrogenValue":
                        StaticInfo.Setting.pn.useNitrogenValue = user.value;
                        break;
                    case "useWeaponValue":
                        StaticInfo.Setting.pn.useWeaponValue = user.value;
                        break;
                    case "strengthenCarValue":
                        StaticInfo.Setting.pn.strengthenCarValue = user.value;
                        break;
                    case "girlValue":
                        StaticInfo.Setting.pn.girlValue = user.value;
                        break;
                    case "pileUpValue":
                        StaticInfo.Setting.pn.pileUpValue = user.value;
                        break;
                    case "bossHurtValue":
                        StaticInfo.Setting.pn.bossHurtValue = user.value;
                        break;
                    case "cardValue":
                        StaticInfo.Setting.pn.cardValue = user.value;
                        break;
                    case "overtakeValue":
                        StaticInfo.Setting.pn.overtakeValue = user.value;
                        break;
                    case "gemValue":
                        StaticInfo.Setting.pn.gemValue = user.value;
                        break;
                    case "firstPassValue":
                        StaticInfo.Setting.pn.firstPassValue = user.value;
                        break;
                    case "pcarPieces":
                        StaticInfo.Setting.pn.pcarPieces = user.value;
                        break;
                    case "weaponStrength":
                        // The weaponStrength and weaponUpgrade pushes land in the intensify and
                        // upgrade material counts.
                        StaticInfo.Setting.pn.WeaponIntensify_currentMaterial = user.value;
                        break;
                    case "weaponUpgrade":
                        StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial = user.value;
                        break;
                    case "grail":
                        StaticInfo.Setting.pn.grail = user.value;
                        break;
                    case "achievement":
                        StaticInfo.Setting.pn.achievement = user.value;
                        break;
                    case "lottery":
                        StaticInfo.Setting.pn.lottery = user.value;
                        break;
                    case "honor":
                        StaticInfo.Setting.pn.honor = user.value;
                        break;
                    // An unknown field name changes nothing, but it still reaches the event and
                    // the save below.
                    default:
                        break;
                }
                // The event is raised with a null sender and EventArgs.Empty, so listeners must
                // re-read StaticInfo.Setting.pn for the new values. The null check covers the case
                // where nothing has subscribed.
                if (onUserPropertyChanged != null)
                {
                    onUserPropertyChanged(null, EventArgs.Empty);
                }
                // The profile is saved after every property push that gets past the label checks,
                // whatever the field.
                FileOperation.SaveProfile();
                break;
            case CMD.CMD_DIALYTASKPUSH:
                // Daily task pushes are queued rather than handled now. The payload goes into
                // DataList, the command into PushKeyList, and a handler is registered under the
                // command. Both lists grow by one entry in the same call.
                PushListen.DataList.Add(msg.ToObject<EverydaytaskSend>());
                PushListen.PushKeyList.Add(msg.Header.Cmd);
                PushListen.Add(msg.Header.Cmd, new DialyTaskPushHandle());
                // The queue is woken at once only in the cover or lottery scene; in any other
                // scene the entries wait in PushListen. GlobalCallBack wakes it only in the cover
                // scene.
                if (UISkipScript.curSceneType == UISkipScript.Type.Cover || UISkipScript.curSceneType == UISkipScript.Type.lottery)
                {
                    PushListen.WakeUp();
                }
                break;
            case CMD.CMD_MULTICASTMESSAGE:
                NET_MULTICASTMESSAGE msg7 = msg.ToObject<NET_MULTICASTMESSAGE>();
                // The multicast type selects a world boss update. Type 3 stores the boss HP, 4 the
                // killer's name and 7 the end flag, all in StaticInfo for other code to read. Type
                // 8 forwards the QTE crit value; types 1, 2, 5, 6 and any others are ignored.
                switch (msg7.type)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        StaticInfo.worldBossCallBackHp = msg7.bossHP;
                        break;
                    case 4:
                        StaticInfo.worldBossKillName = msg7.name;
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        StaticInfo.worldBossEndGame = true;
                        break;
                    case 8:
                        // DoBossQTECrit is a static Action<float> that is called synchronously
                        // here. The null check skips it when nothing has subscribed.
                        if (DoBossQTECrit != null)
                        {
                            DoBossQTECrit(msg7.qteCrit);
                        }
                        break;
                    default:
                        break;
                }
                break;
            case CMD.CMD_ACHIEVEMENT_PUSH:
                // Achievements use the same queue as daily tasks, but the immediate wake-up
                // happens in the cover or friends scene.
                PushListen.DataList.Add(msg.ToObject<AchieveMementItem>());
                PushListen.PushKeyList.Add(msg.Header.Cmd);
                PushListen.Add(msg.Header.Cmd, new AchievementPushHandle());
                if (UISkipScript.curSceneType == UISkipScript.Type.Cover || UISkipScript.curSceneType == UISkipScript.Type.Friends)
                {
                    PushListen.WakeUp();
                }
                break;
            case CMD.CMD_GETSTORECARD:
                // The same Card instance is appended to both newCardData and userCardData, and
                // each list is created on first use. Neither list is checked for an existing
                // entry.
                Card card = msg.ToObject<Card>();
                if (StaticInfo.newCardData == null)
                {
                    StaticInfo.newCardData = new System.Collections.Generic.List<Card>();
                }
                StaticInfo.newCardData.Add(card);
                if (StaticInfo.userCardData == null)
                {
                    StaticInfo.userCardData = new System.Collections.Generic.List<Card>();
                }
                StaticInfo.userCardData.Add(card);
                // This case returns true; the girl-info case is the only other one that does.
                return true;
            case CMD.CMD_CAR_INFO:
                // The car is inserted or updated by FileName, ignoring case. A matching entry is
                // replaced by the pushed object; otherwise the car is appended. Every list entry
                // is cast to UserPcar, so any other entry type throws InvalidCastException.
                UserPcar carLastLevel = msg.ToObject<UserPcar>();
                bool isHave = false;
                for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                {
                    if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).FileName, carLastLevel.FileName, true) == 0)
                    {
                        StaticInfo.Setting.pn.pcarList[i] = carLastLevel;
                        isHave = true;
                        break;
                    }
                }
                if (!isHave)
                {
                    StaticInfo.Setting.pn.pcarList.Add(carLastLevel);
                }
                break;
            case CMD.CMD_PUSHDIAMOND:
                //充值成功
                Debug.Log("========CMD_PUSHDIAMOND=======");
                NET_BUYRESPONSE resonse = msg.ToObject<NET_BUYRESPONSE>();
                // A result code of 0 completes the order through StoreScript.currnetShopDiamond,
                // which must be non-null at that point. Any other code is only logged.
                if (resonse.result.result == 0)
                {
                    StoreScript.currnetShopDiamond.FnishOrder(resonse);
                    Debug.Log("pushdiamond is success");
                    Debug.Log(resonse.result.result);
                    Debug.Log(resonse);
                }
                else
                {
                    Debug.Log(resonse.result.result);
                    Debug.Log(resonse);
                    Debug.Log("pushdiamond is fail");
                }
                break;
            case CMD.CMD_DELETE_CAR:
                // The payload is the id of the car to remove; it is matched against CARID ignoring
                // case.
                string carid = msg.ToObject<string>();
                // The loop only runs while the list holds at least two cars, so a sole remaining
                // car is never removed.
                for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count && StaticInfo.Setting.pn.pcarList.Count > 1; i++)
                {
                    if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, carid, true) == 0)
                    {
                        // When the deleted car is the current car, a replacement is chosen. The
                        // inner loop skips index i and keeps overwriting, so it ends with the last
                        // other car. With [A, B, C], deleting current B picks C, and deleting
                        // current C picks B. UseCar is then sent with that id and a count of 1;
                        // pn.currentCar is not updated here.
                        if (string.Compare(StaticInfo.Setting.pn.currentCar, ((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, true) == 0)
                        {
                            string CarIDStr = string.Empty;
                            for (int j = 0; j < StaticInfo.Setting.pn.pcarList.Count; j++)
                            {
                                if (i == j)
                                {
                                    continue;
                                }
                                CarIDStr = ((UserPcar)StaticInfo.Setting.pn.pcarList[j]).CARID;
                            }
                            if (!string.IsNullOrEmpty(CarIDStr))
                            {
                                TheNet.CreateTheNet(null).UseCar(StaticInfo.Setting.Uid, new String[] { CarIDStr }, new int[] { 1 });
                            }
                        }
                        // The removal comes after the replacement search, so index i still points
                        // at the deleted car while the inner loop skips it.
                        StaticInfo.Setting.pn.pcarList.RemoveAt(i);
                        break;
                    }
                }
                break;
            case CMD.CMD_FRIEND_INFO:
                break;
            case CMD.CMD_GIRL_INFO:
                // The girl is inserted or updated by GIRLID, ignoring case. newGirlData is not
                // created here, so it must already exist.
                UserGirl girl = msg.ToObject<UserGirl>();
                bool isHaveGirl = false;
                for (int i = 0; i < StaticInfo.newGirlData.Count; i++)
                {
                    if (string.Compare(StaticInfo.newGirlData[i].GIRLID, girl.GIRLID, true) == 0)
                    {
                        StaticInfo.newGirlData[i] = girl;
                        isHaveGirl = true;
                        break;
                    }
                }
                if (!isHaveGirl)
                {
                    StaticInfo.newGirlData.Add(girl);
                }
                // Returns true, like the store-card case.
                return true;
            case CMD.CMD_DELETE_GIRL:
                string girlStrUserId = msg.ToObject<string>();
                // Girl deletion follows the car scheme: it needs at least two entries and picks
                // the last other girl as the replacement. Here the deleted entry's own isEquip
                // flag decides whether a replacement is sent through UseGirl, and no isEquip flag
                // is changed locally.
                for (int i = 0; i < StaticInfo.newGirlData.Count && StaticInfo.newGirlData.Count > 1; i++)
                {
                    if (string.Compare(StaticInfo.newGirlData[i].GIRLID, girlStrUserId, true) == 0)
                    {
                        if (StaticInfo.newGirlData[i].isEquip)
                        {
                            string GirlIDStr = string.Empty;
                            for (int j = 0; j < StaticInfo.newGirlData.Count; j++)
                            {
                                if (i == j)
                                {
                                    continue;
                                }
                                GirlIDStr = StaticInfo.newGirlData[j].GIRLID;
                            }
                            if (!string.IsNullOrEmpty(GirlIDStr))
                            {
                                TheNet.CreateTheNet(null).UseGirl(StaticInfo.Setting.Uid, new string[] { GirlIDStr }, new int[] { 1 });
                            }
                        }
                        StaticInfo.newGirlData.RemoveAt(i);
                        break;
                    }
                }
                break;
            case CMD.CMD_WEAPON_INFO:
                // The weapon is inserted or updated by weapondId, ignoring case.
                // InitUserWeaponList must already exist.
                UserWeapon weapon = msg.ToObject<UserWeapon>();
                bool isHaveWeapon = false;

                for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
                {
                    if (string.Compare(StaticInfo.InitUserWeaponList[i].weapondId, weapon.weapondId, true) == 0)
                    {
                        StaticInfo.InitUserWeaponList[i] = weapon;
                        isHaveWeapon = true;
                        break;
                    }
                }
                if (!isHaveWeapon)
                {
                    StaticInfo.InitUserWeaponList.Add(weapon);
                }
                break;
            case CMD.CMD_DELETE_WEAPON:
                string WeaponStrUserId = msg.ToObject<string>();
                // Weapon deletion also needs at least two entries. The list match ignores case,
                // while the equipped check below compares the ids case-sensitively.
                for (int i = 0; i < StaticInfo.InitUserWeaponList.Count && StaticInfo.InitUserWeaponList.Count > 1; i++)
                {
                    if (string.Compare(StaticInfo.InitUserWeaponList[i].weapondId, WeaponStrUserId, true) == 0)
                    {
                        if (string.Compare(StaticInfo.Setting.pn.userWeaponObj.weapondId, WeaponStrUserId) == 0)
                        {
                            string ClientWeaponStrUserId = string.Empty;
                            for (int j = 0; j < StaticInfo.InitUserWeaponList.Count; j++)
                            {
                                if (i == j)
                                {
                                    continue;
                                }
                                ClientWeaponStrUserId = StaticInfo.InitUserWeaponList[j].weapondId;
                                // Unlike the car and girl cases, the local equipped weapon is
                                // reassigned inside the loop. Afterwards userWeaponObj is the last
                                // other weapon, the same one sent to UseWeapon. For example,
                                // deleting equipped W1 from [W1, W2, W3] equips W3.
                                StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList[j];
                            }
                            if (!string.IsNullOrEmpty(ClientWeaponStrUserId))
                            {
                                TheNet.CreateTheNet(null).UseWeapon(StaticInfo.Setting.Uid, ClientWeaponStrUserId);
                            }
                        }
                        StaticInfo.InitUserWeaponList.RemoveAt(i);
                        break;
                    }
                }
                break;
            case CMD.CMD_CARD_SLOT_INFO:
                // The payload is "carId#number". A string without '#' returns false. Otherwise it
                // is split on every '#', index 0 is the car id and index 1 the slot count. A count
                // that fails to parse leaves 0.
                string upgrate = msg.ToObject<string>();
                if (upgrate.IndexOf('#') == -1)
                {
                    return false;
                }
                string[] upgrateArr = upgrate.Split(new char[] { '#' });
                string upgrateCarId = upgrateArr[0]; int grageNum = 0; Int32.TryParse(upgrateArr[1], out grageNum);
                UserPcar pCar = null;
                for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                {
                    if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, upgrateCarId, true) == 0)
                    {
                        pCar = StaticInfo.Setting.pn.pcarList[i] as UserPcar;
                        break;
                    }
                }
                if (pCar != null)
                {
                    // The slot count only grows. For example, with currentSlotCount 2, "car7#3"
                    // sets it to 3, while with 4 it stays 4. An unknown car id changes nothing.
                    if (pCar.currentSlotCount < grageNum)
                    {
                        pCar.currentSlotCount = grageNum;
                    }
                }

                break;
            case CMD.CMD_DELETE_CARD_SLOT:
                // The payload uses the same "carId#number" shape as the slot upgrade, with the
                // same '#' check and parsing.
                string updownGrade = msg.ToObject<string>();
                if (updownGrade.IndexOf('#') == -1)
                {
                    return false;
                }
                string[] updownGradeArr = updownGrade.Split(new char[] { '#' });
                string updownGradeCarId = updownGradeArr[0]; int updownGradeNum = 0; Int32.TryParse(updownGradeArr[1], out updownGradeNum);
                UserPcar updownCar = null;
                for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                {
                    if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, updownGradeCarId, true) == 0)
                    {
                        updownCar = StaticInfo.Setting.pn.pcarList[i] as UserPcar;
                        break;
                    }
                }
                if (updownCar != null)
                {
                    // The count is lowered only when it is exactly one above the pushed value.
                    // With currentSlotCount 3, "car7#2" sets 2, but "car7#1" changes nothing
                    // because 3 - 1 is 2.
                    if (updownCar.currentSlotCount - updownGradeNum == 1)
                    {
                        updownCar.currentSlotCount = updownGradeNum;
                    }
                }
                break;
            case CMD.CMD_PUSHMAINTASK:
                UserMainTask mainTask = msg.ToObject<UserMainTask>();
                // The decoded task is passed unchanged to MainLineTaskStatic.AddProgress.
                MainLineTaskStatic.AddProgress(mainTask);
                break;
            default:
                break;
        }
        // Every case that breaks out of the switch ends here with false.
        return false;
    }
    /// <summary>
    /// Handles a push that the network layer has already decoded, so the runtime type of data must
    /// match the cast in each case; a mismatch throws InvalidCastException. Compared with Process,
    /// it returns nothing, drops null data, logs unknown commands, wakes the push queue only in the
    /// cover scene and adds extra logging.
    /// </summary>
    public static void GlobalCallBack(short cmd, object data, string jsonSource, System.Net.Sockets.SocketError socketError)
    {
        // Any socket error skips the dispatch entirely and goes to the error branch at the end.
        if (socketError == System.Net.Sockets.SocketError.Success)
        {
            // The null check comes before every cast, so a successful push without a payload is
            // logged and dropped, whatever its command.
            if (data == null)
            {
                Debug.Log(" 推送数据失败 ................. data = null");
                return;
            }
            switch (cmd)
            {
                case CMD.CMD_CONNECTED:
                    // The payload is unboxed to bool. As in Process, only false opens a new
                    // connection reporting to CallBack.
                    bool value = (bool)data;
                    if (value == false)
                    {
                        NetworkMono.StartWait();
                        TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                    }
                    break;
                case 10:
                    DebugWrapper.RedLog("-------------disConnect by Server--------------------");
                    break;
                case CMD.CMD_GETMSG:
                    // The message, mail, notice and friend cases below mirror Process, but cast
                    // data directly instead of decoding it.
                    NET_GETMSG mesg0 = (NET_GETMSG)data;
                    MessageNewManager.AddEmail(mesg0, true);
                    break;
                case CMD.CMD_BOSSNOTICE:
                    NET_BOSSNOTICE notice = (NET_BOSSNOTICE)data;
                    if (StaticInfo.bossHitMessage == null)
                    {
                        StaticInfo.bossHitMessage = new System.Collections.Generic.List<string>();
                    }
                    StaticInfo.bossHitMessage.Add(notice.messageBody);
                    break;
                case CMD.CMD_GETCHENGHAO:
                    break;
                case CMD.CMD_GETMAIL:
                    NET_GETMAIL mailMesg = (NET_GETMAIL)data;
                    MessageNewManager.AddEmail(mailMesg, true);
                    break;
                case CMD.CMD_NOTICE:
                    NET_NOTICE possStateMsg = (NET_NOTICE)data;
                    StaticInfo.systemMessagesList.Add(possStateMsg.content);
                    DebugWrapper.Log("notice::::" + possStateMsg.content);
                    break;
                case CMD.CMD_FRIEND_RESPONSE:
                    NET_GETMSG msg1 = (NET_GETMSG)data;
                    MessageFriend.AddRequestFriend(msg1, true);
                    break;
                case CMD.CMD_FRIEND_REQUEST:
                    NET_GETMSG msg2 = (NET_GETMSG)data;
                    MessageFriend.AddRequestFriend(msg2, true);
                    break;
                case (-1):
                    NET_CONNECT_REQ connect = new NET_CONNECT_REQ();
                    DebugWrapper.Log("reconnect fail!!!");
                    break;
                case CMD.CMD_USERPROPERTYPUSH:
                    // The property switch mirrors Process field for field, including the
                    // case-sensitive field names and the unknown-field fall-through.
                    UserPropertyPushMessage user = (UserPropertyPushMessage)data;

                    DebugWrapper.RedLog("user.uid=" + user.uid + "|user.field=" + user.field + "|user.value=" + user.value);
   
                    switch (user.field)
                    {
                        case "gold":

                            StaticInfo.isCallBackGrobal_gold = true;
                            // The flag and the two gold values are set in the same order as in
                            // Process.
                            StaticInfo.Setting.goldPush = user.value;
                            StaticInfo.Setting.pn.gold = StaticInfo.Setting.goldPush;
                            if (TopMessageControl.GoldLabel == null)
                            {
                                // Returning here skips onUserPropertyChanged and SaveProfile, as
                                // the early exit in Process does.
                                return;
                            }

                            TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                            //变数字效果
                            if (StaticInfo.Setting.pn.gold.ToString().Length > 5)
                            {
                                TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString().Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                            }
                            else
                            {
                                if (StaticInfo.Setting.pn.gold <= 0)
                                {
                                    StaticInfo.Setting.pn.gold = 0;
                                }
                                TopMessageControl.GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                            }
                            variableAnimation_1(TopMessageControl.GoldLabel);
                            // These lines log the raw server gold and the displayed gold; they
                            // only differ when the clamp has reset pn.gold.
                            Debug.Log("服务器数据-金币=========>" + StaticInfo.Setting.goldPush);
                            Debug.Log("玩家-金币=========>" + StaticInfo.Setting.pn.gold);
                            break;
                        case "diamond":
                            StaticInfo.Setting.diamondPush = user.value;
                            StaticInfo.isCallBackGrobal_diamond = true;
                            StaticInfo.Setting.pn.diamond = StaticInfo.Setting.diamondPush;
                            // The diamond callback again runs before the label check, so it fires
                            // even when no diamond label exists.
                            GoldItemScript.GetDiamondCallback();
                            if (TopMessageControl.DiamondLabel == null)
                            {
                                return;
                            }

                            TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                            if (StaticInfo.Setting.pn.diamond.ToString().Length > 5)
                            {
                                TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString().Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                            }
                            else
                            {
                                //变数字效果
                                if (StaticInfo.Setting.pn.diamond <= 0)
                                {
                                    StaticInfo.Setting.pn.diamond = 0;
                                }
                                TopMessageControl.DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                            }
                            break;
                        case "strength":
                            // As in Process, strength only fills TopMessageControl's difference
                            // fields and leaves pn.strength untouched.
                            StaticInfo.Setting.strengthPush = user.value;
                            if (StaticInfo.Setting.strengthPush < StaticInfo.Setting.pn.strength)
                            {
                                TopMessageControl.ischangeData_strength = true;
                                TopMessageControl.strength_num = StaticInfo.Setting.pn.strength - StaticInfo.Setting.strengthPush;
                                TopMessageControl.strength_change = 0;
                                TopMessageControl.strength_variable = StaticInfo.Setting.pn.strength - StaticInfo.Setting.strengthPush;
                                
                            }
                            else if (StaticInfo.Setting.strengthPush > StaticInfo.Setting.pn.strength)
                            {
                                TopMessageControl.ischangeData_strength = true;
                                TopMessageControl.strength_num = StaticInfo.Setting.strengthPush - StaticInfo.Setting.pn.strength;
                                TopMessageControl.strength_change = 1;
                                TopMessageControl.strength_variable = StaticInfo.Setting.strengthPush - StaticInfo.Setting.pn.strength;
                            }
                            break;
                        case "cups":
                            StaticInfo.Setting.pn.cups = user.value;
                            break;
                        case "champaign":
                            StaticInfo.Setting.pn.champaign = user.value;
                            break;
                        case "lifePieces":
                            StaticInfo.Setting.pn.lifePieces = user.value;
                            break;
                        case "speedPieces":
                            StaticInfo.Setting.pn.speedPieces = user.value;
                            break;
                        case "accPieces":
                            StaticInfo.Setting.pn.accPieces = user.value;
                            break;
                        case "bodyPieces":
                            StaticInfo.Setting.pn.bodyPieces = user.value;
                            break;
                        case "defensePieces":
                            StaticInfo.Setting.pn.defencePieces = user.value;
                            break;
                        case "levelValue":
                            StaticInfo.Setting.pn.levelValue = user.value;
                            break;
                        case "useNitrogenValue":
                            StaticInfo.Setting.pn.useNitrogenValue = user.value;
                            break;
                        case "useWeaponValue":
                            StaticInfo.Setting.pn.useWeaponValue = user.value;
                            break;
                        case "strengthenCarValue":
                            StaticInfo.Setting.pn.strengthenCarValue = user.value;
                            break;
                        case "girlValue":
                            StaticInfo.Setting.pn.girlValue = user.value;
                            break;
                        case "pileUpValue":
                            StaticInfo.Setting.pn.pileUpValue = user.value;
                            break;
                        case "bossHurtValue":
                            StaticInfo.Setting.pn.bossHurtValue = user.value;
                            break;
                        case "cardValue":
                            StaticInfo.Setting.pn.cardValue = user.value;
                            break;
                        case "overtakeValue":
                            StaticInfo.Setting.pn.overtakeValue = user.value;
                            break;
                        case "gemValue":
                            StaticInfo.Setting.pn.gemValue = user.value;
                            break;
                        case "firstPassValue":
                            StaticInfo.Setting.pn.firstPassValue = user.value;
                            break;
                        case "pcarPieces":
                            StaticInfo.Setting.pn.pcarPieces = user.value;
                            break;
                        case "weaponStrength":
                            StaticInfo.Setting.pn.WeaponIntensify_currentMaterial = user.value;
                            break;
                        case "weaponUpgrade":
                            StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial = user.value;
                            break;
                        case "grail":
                            StaticInfo.Setting.pn.grail = user.value;
                            break;
                        case "achievement":
                            StaticInfo.Setting.pn.achievement = user.value;
                            break;
                        case "lottery":
                            StaticInfo.Setting.pn.lottery = user.value;
                            break;
                        case "honor":
                            StaticInfo.Setting.pn.honor = user.value;
                            break;
                        default:
                            break;
                    }
                    if (onUserPropertyChanged != null)
                    {
                        onUserPropertyChanged(null, EventArgs.Empty);
                    }
                    FileOperation.SaveProfile();
                    break;
                case CMD.CMD_DIALYTASKPUSH:
                    // The already decoded object is queued as it is, under the same command key.
                    PushListen.DataList.Add(data);
                    PushListen.PushKeyList.Add(cmd);
                    PushListen.Add(cmd, new DialyTaskPushHandle());
                    //如果获得日常推送则唤醒该模块
                    if (UISkipScript.curSceneType == UISkipScript.Type.Cover)
                    {
                        PushListen.WakeUp();
                    }
                    break;
                case CMD.CMD_MULTICASTMESSAGE:
                    // The multicast type handling matches Process: 3, 4, 7 and 8 act and the rest
                    // do nothing.
                    NET_MULTICASTMESSAGE msg7 = (NET_MULTICASTMESSAGE)data;

                    switch (msg7.type)
                    {
                        case 1:
                            break;
                        case 2:
                            break;
                        case 3:
                            StaticInfo.worldBossCallBackHp = msg7.bossHP;
                            break;
                        case 4:
                            StaticInfo.worldBossKillName = msg7.name;
                            break;
                        case 5:
                            break;
                        case 6:
                            break;
                        case 7:
                            StaticInfo.worldBossEndGame = true;
                            break;
                        case 8:
                            if (DoBossQTECrit != null)
                            {
                                DoBossQTECrit(msg7.qteCrit);
                            }
                            break;
                    }
                    break;
                case CMD.CMD_ACHIEVEMENT_PUSH:
                    PushListen.DataList.Add(data);
                    PushListen.PushKeyList.Add(cmd);
                    PushListen.Add(cmd, new AchievementPushHandle());

                    // Achievements wake the queue only in the cover scene here; Process also wakes
                    // it in the friends scene.
                    if (UISkipScript.curSceneType == UISkipScript.Type.Cover)
                    {
                        PushListen.WakeUp();
                    }

                    break;
                case CMD.CMD_GETSTORECARD:
                    // The same card instance goes into both lists, each created on first use.
                    Card card = (Card)data;
                    if (StaticInfo.newCardData == null)
                    {
                        StaticInfo.newCardData = new System.Collections.Generic.List<Card>();
                    }
                    StaticInfo.newCardData.Add(card);
                    if (StaticInfo.userCardData == null)
                    {
                        StaticInfo.userCardData = new System.Collections.Generic.List<Card>();
                    }
                    StaticInfo.userCardData.Add(card);
                    // Each received card's name is written through the error log.
                    UnityEngine.Debug.LogError(card.name);
                    break;
                case CMD.CMD_CAR_INFO:
                    // The car is inserted or updated by FileName, ignoring case, as in Process.
                    UserPcar carLastLevel = (UserPcar)data;
                    bool isHave = false;
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                    {
                        if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).FileName, carLastLevel.FileName, true) == 0)
                        {
                            StaticInfo.Setting.pn.pcarList[i] = carLastLevel;
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        StaticInfo.Setting.pn.pcarList.Add(carLastLevel);
                    }
                    break;
                case CMD.CMD_PUSHDIAMOND:
                    //充值成功
                    Debug.Log("========CMD_PUSHDIAMOND=======");
                    NET_BUYRESPONSE resonse = (NET_BUYRESPONSE)data;
                    if (resonse.result.result == 0)
                    {

                            // As in Process, only a result code of 0 completes the store order.
                            StoreScript.currnetShopDiamond.FnishOrder(resonse);
                        
                        Debug.Log("pushdiamond is success");
                        Debug.Log(resonse.result.result);
                        Debug.Log(resonse);
                    }
                    else
                    {
                        Debug.Log(resonse.result.result);
                        Debug.Log(resonse);
                        Debug.Log("pushdiamond is fail");
                    }
                    break;
                case CMD.CMD_DELETE_CAR:
                    // Car deletion keeps the at-least-two-cars rule and the last-other-car
                    // replacement from Process.
                    string carid = (string)data;
                    for(int i = 0; i < StaticInfo.Setting.pn.pcarList.Count && StaticInfo.Setting.pn.pcarList.Count > 1; i ++)
                    {
                        if(string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, carid, true) == 0)
                        {
                            if(string.Compare(StaticInfo.Setting.pn.currentCar,((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID,true) == 0)
                            {
                                string CarIDStr = string.Empty; 
                                 for (int j = 0; j < StaticInfo.Setting.pn.pcarList.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        continue;
                                    }
                                    CarIDStr = ((UserPcar)StaticInfo.Setting.pn.pcarList[j]).CARID;

                                    //当前的赛车取消装备时， 服务器默认给玩家一椅赛车
                                }
                                if (!string.IsNullOrEmpty(CarIDStr))
                                {
                                    TheNet.CreateTheNet(null).UseCar(StaticInfo.Setting.Uid, new String[]{CarIDStr}, new int[]{1});
                                }
                            }
                            StaticInfo.Setting.pn.pcarList.RemoveAt(i);
                            break;
                        }
                    }
                    break;
                case CMD.CMD_FRIEND_INFO:
                    break;
                case CMD.CMD_GIRL_INFO:
                    // The girl is inserted or updated by GIRLID; newGirlData must already exist.
                    UserGirl girl = (UserGirl)data;
                    bool isHaveGirl = false;
                    for (int i = 0; i < StaticInfo.newGirlData.Count; i ++)
                    {
                        if (string.Compare(StaticInfo.newGirlData[i].GIRLID, girl.GIRLID, true) == 0)
                        {
                            StaticInfo.newGirlData[i] = girl;
                            isHaveGirl = true;
                            break;
                        }
                    }
                    if(!isHaveGirl)
                    {
                        StaticInfo.newGirlData.Add(girl);
                    }
                    // Returning here ends the method just as break would, since nothing follows
                    // the switch in the success branch.
                    return;
                case CMD.CMD_DELETE_GIRL:
                    // Girl deletion uses the same rules as in Process, with isEquip deciding
                    // whether UseGirl is sent.
                    string girlStrUserId = (string)data;
                    for (int i = 0; i < StaticInfo.newGirlData.Count && StaticInfo.newGirlData.Count > 1; i++)
                    {
                        if (string.Compare(StaticInfo.newGirlData[i].GIRLID, girlStrUserId, true) == 0)
                        {
                            if (StaticInfo.newGirlData[i].isEquip)
                            {
                                string GirlIDStr = string.Empty; 
                                for (int j = 0; j < StaticInfo.newGirlData.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        continue;
                                    }
                                    GirlIDStr = StaticInfo.newGirlData[j].GIRLID;
                                }
                                if (!string.IsNullOrEmpty(GirlIDStr))
                                {
                                    TheNet.CreateTheNet(null).UseGirl(StaticInfo.Setting.Uid, new String[] { GirlIDStr }, new int[] { 1 });
                                }
                            }
                            StaticInfo.newGirlData.RemoveAt(i);
                            break;
                        }
                    }
                    break;
                case CMD.CMD_WEAPON_INFO:
                    // The weapon is inserted or updated by weapondId, ignoring case.
                    UserWeapon weapon = (UserWeapon)data;
                    bool isHaveWeapon = false;
                     
                    for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
                    {
                        if (string.Compare(StaticInfo.InitUserWeaponList[i].weapondId, weapon.weapondId, true) == 0)
                        {
                            StaticInfo.InitUserWeaponList[i] = weapon;
                            isHaveWeapon = true;
                            break;
                        }
                    }
                    if (!isHaveWeapon)
                    {
                        StaticInfo.InitUserWeaponList.Add(weapon);
                    }
                    break;
                case CMD.CMD_DELETE_WEAPON:
                    // The deleted equipped weapon is replaced by the last other weapon, both
                    // locally and through UseWeapon.
                    string WeaponStrUserId = (string)data;
                    for (int i = 0; i < StaticInfo.InitUserWeaponList.Count && StaticInfo.InitUserWeaponList.Count > 1; i++)
                    {
                        if (string.Compare(StaticInfo.InitUserWeaponList[i].weapondId, WeaponStrUserId, true) == 0)
                        {
                            if (string.Compare(StaticInfo.Setting.pn.userWeaponObj.weapondId, WeaponStrUserId) == 0)
                            {
                                string ClientWeaponStrUserId = string.Empty;
                                for (int j = 0; j < StaticInfo.InitUserWeaponList.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        continue;
                                    }
                                    ClientWeaponStrUserId = StaticInfo.InitUserWeaponList[j].weapondId;

                                    //当前的武器被卖掉时， 服务器默认给玩家一把武器
                                    StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList[j];
                                }
                                if (!string.IsNullOrEmpty(ClientWeaponStrUserId))
                                {
                                    TheNet.CreateTheNet(null).UseWeapon(StaticInfo.Setting.Uid, ClientWeaponStrUserId);
                                }
                            }
                            StaticInfo.InitUserWeaponList.RemoveAt(i);
                            break;
                        }
                    }
                    break;
                case CMD.CMD_CARD_SLOT_INFO:
                    // A string without '#' is dropped; otherwise the slot count only rises to the
                    // pushed number.
                    string upgrate = (string)data;
                    if (upgrate.IndexOf('#') == -1)
                    {
                        return;
                    }
                    string[] upgrateArr = upgrate.Split(new char[] { '#' });
                    string upgrateCarId = upgrateArr[0]; int grageNum = 0; Int32.TryParse(upgrateArr[1], out grageNum);
                    UserPcar pCar = null;
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                    {
                        if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, upgrateCarId, true) == 0)
                        {
                            pCar = StaticInfo.Setting.pn.pcarList[i] as UserPcar;
                            break;
                        }
                    }
                    if (pCar != null)
                    {
                        if (pCar.currentSlotCount < grageNum)
                        {
                            pCar.currentSlotCount = grageNum;
                        }
                    }

                    break;
                case CMD.CMD_DELETE_CARD_SLOT:
                    // The count is lowered only when the pushed number is exactly one below the
                    // current slot count.
                    string updownGrade = (string)data;
                    if (updownGrade.IndexOf('#') == -1)
                    {
                        return;
                    }
                    string[] updownGradeArr = updownGrade.Split(new char[] { '#' });
                    string updownGradeCarId = updownGradeArr[0]; int updownGradeNum = 0; Int32.TryParse(updownGradeArr[1], out updownGradeNum);
                    UserPcar updownCar = null;
                    for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
                    {
                        if (string.Compare(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID, updownGradeCarId, true) == 0)
                        {
                            updownCar = StaticInfo.Setting.pn.pcarList[i] as UserPcar;
                            break;
                        }
                    }
                    if (updownCar != null)
                    {
                        if (updownCar.currentSlotCount - updownGradeNum == 1)
                        {
                            updownCar.currentSlotCount = updownGradeNum;
                        }
                    }
                    break;
                case CMD.CMD_PUSHMAINTASK:
                    UserMainTask mainTask = (UserMainTask)data;
                    // The pushed progress is logged at error level before it is forwarded.
                    Debug.LogError("推送当前进度：" + mainTask.current);
                    MainLineTaskStatic.AddProgress(mainTask);
                    break;
                default:
                    // Unrecognised commands are logged here, while Process ignores them silently.
                    Debug.Log("CMD : " + cmd + ", data 未解析");
                    break;
            }
           

        }
        else
        {
            // The failure path logs everything it received and then passes the command, the raw
            // JSON and the socket error to LoginNET.SetErrorData.
            DebugWrapper.RedLog("globalCallback=" + cmd + "," + data + "," + jsonSource + "," + socketError.ToString());
            LoginNET.SetErrorData(cmd, jsonSource, socketError);
        }
    }

    

    /// <summary>
    /// Receives the result of the connection opened when CMD_CONNECTED reports false. On
    /// ConnectionSuccess, data is cast to NET_LOGIN: a nonzero status shows the ConnectFail frame
    /// and a zero status shows nothing. Any other state shows the frame for that state.
    /// </summary>
    private static void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            NET_LOGIN msg = (NET_LOGIN)data;
            if (msg.status != 0)
            {
                NetworkMonoTip.ShowFrame(NetState.ConnectFail, null);
            }
        }
        else
        {
            NetworkMonoTip.ShowFrame(code, null);
        }
    }
    /// <summary>
    /// Starts the first half of a pulse, scaling g from 1 to 1.1 over 0.2 seconds, and registers a
    /// finish callback that scales it back. An object named "PowerLabel" uses strengthObj and
    /// variableAnimation_strength; any other object uses variableLabelObj and variableAnimation_2.
    /// The two name checks exclude each other. g must carry a TweenScale component.
    /// </summary>
    static void variableAnimation_1(GameObject g)
    {
        // 力量
        if (g.name.Equals("PowerLabel"))
        {
            strengthObj = g;
            // The finish callback is registered before the tween starts, so it is in place when
            // this half ends.
            EventDelegate.Add(strengthObj.GetComponent<TweenScale>().onFinished, variableAnimation_strength);
            strengthObj.GetComponent<TweenScale>().duration = 0.2f;
            strengthObj.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
            strengthObj.GetComponent<TweenScale>().to = new Vector3(1.1f, 1.1f, 1.1f);
            // ResetToBeginning followed by PlayForward restarts from scale 1, even if an earlier
            // pulse on the same label was still running.
            strengthObj.GetComponent<TweenScale>().ResetToBeginning();
            strengthObj.GetComponent<TweenScale>().PlayForward();
        }
        if (!g.name.Equals("PowerLabel"))
        {
            variableLabelObj = g;
            EventDelegate.Add(variableLabelObj.GetComponent<TweenScale>().onFinished, variableAnimation_2);
            variableLabelObj.GetComponent<TweenScale>().duration = 0.2f;
            variableLabelObj.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
            variableLabelObj.GetComponent<TweenScale>().to = new Vector3(1.1f, 1.1f, 1.1f);
            variableLabelObj.GetComponent<TweenScale>().ResetToBeginning();
            variableLabelObj.GetComponent<TweenScale>().PlayForward();
        }
    }
    /// <summary>
    /// Runs the second half of the pulse. It first removes itself from onFinished, so it runs once
    /// per pulse and is not called again when its own tween finishes. Then from takes the previous
    /// target (1.1) and to is set back to 1, reusing the 0.2-second duration. It acts on whatever
    /// variableLabelObj holds when the first half ends.
    /// </summary>
    static void variableAnimation_2()
    {
        EventDelegate.Remove(variableLabelObj.GetComponent<TweenScale>().onFinished, variableAnimation_2);
        variableLabelObj.GetComponent<TweenScale>().from = variableLabelObj.GetComponent<TweenScale>().to;
        variableLabelObj.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
        variableLabelObj.GetComponent<TweenScale>().ResetToBeginning();
        variableLabelObj.GetComponent<TweenScale>().PlayForward();
    }
    /// <summary>
    /// Does the same as variableAnimation_2 for the strength label: it unregisters itself, then
    /// tweens from 1.1 back to 1 on strengthObj.
    /// </summary>
    static void variableAnimation_strength()
    {
        EventDelegate.Remove(strengthObj.GetComponent<TweenScale>().onFinished, variableAnimation_strength);
        strengthObj.GetComponent<TweenScale>().from = strengthObj.GetComponent<TweenScale>().to;
        strengthObj.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
        strengthObj.GetComponent<TweenScale>().ResetToBeginning();
        strengthObj.GetComponent<TweenScale>().PlayForward();
    }
}
