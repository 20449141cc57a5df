/*
 * Drives the co-driver screen's buttons and the server replies they trigger: buying, equipping and
 * upgrading the entry currently held in ScriptControl.Instance.ble. Button handlers check local
 * gold or diamond, then send requests through CSocketNetwork using BuyGirl, UseGirl or
 * StrengThenGirl. Replies arrive in Process, which Start registers and OnDestroy unregisters, and
 * they update ble, the list buttons and the shared StaticInfo.newGirlData list. Upgrades are
 * applied locally in updataBtn first, and the request send is handed to a RecordUpgradeCount as a
 * callback. Per-level costs and stats come from StaticInfo.GirlStrengthData at index level minus
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 车手按钮事件控制器
/// </summary>
public class PericopilotEvent : MonoBehaviour,INetworkProcessor
{
	/// <summary>
	/// Added in Start, so updataBtn must not run before Start has run or this is still null.
	/// </summary>
	RecordUpgradeCount recordUpgrade;
    string girlID;
    bool isForeveBuy;
    [HideInInspector]
    private bool isEnabled = true;

    /// <summary>
    /// Handler for CallBackGrobal.onUserPropertyChanged, subscribed in Start. It recolours the
    /// upgrade-cost label whenever user properties change. The label turns red while gold is below
    /// the selected entry's current upgrade cost, and is set back to its normal colour otherwise.
    /// For example, with 300 gold and a cost of 500 it is red, and at exactly 500 it goes back to
    /// normal.
    /// </summary>
    void _UserPropertyChangedCallback(object sender, System.EventArgs e)
    {
        if (StaticInfo.Setting.pn.gold < ScriptControl.Instance.ble.curUpdataGold)
        {
            ScriptControl.Instance.curMeiNvUpdateGold.color = Color.red;
        }
        else
        {
            ScriptControl.Instance.curMeiNvUpdateGold.color = new Color(0.4980f, 0.2117f, 0.0160f);
        }
    }

    /// <summary>
    /// Only stores the flag for the INetworkProcessor contract; nothing in this class reads it.
    /// </summary>
    public bool Enabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }
    /// <summary>
    /// Network dispatcher registered in Start. It returns true for the equip, enhance-info and
    /// strengthen commands it consumes. The buy case leaves the switch with break and falls through
    /// to return false, and any other command also returns false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            //购买
            case CMD.CMD_BUY_GIRL:
                // Success is result code 0 and shortage of currency is 2; any other code changes
                // nothing on screen.
                UserGirlResponse userGirlResponse = (msg).ToObject<UserGirlResponse>();
                if (userGirlResponse.result.result == 0)
                {
                    StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.UNLOCK_SUCC);
                    // Unlock visuals: hide the lock and reset the entry's sprite tint to opaque
                    // white.
                    ScriptControl.Instance.lockIcon.gameObject.SetActive(false);
                    ScriptControl.Instance.meinvArray[ScriptControl.Instance.ble.index].GetComponentInChildren<UISprite>().color = new Color(1f, 1f, 1f, 1f);//正常颜色
                    if (ScriptControl.Instance.ble != null)
                    {
                        StartCoroutine(PlayBuyCarAnimation());
                        // Marks the entry as permanently owned before foreverBuy refreshes the
                        // screen from that flag.
                        ScriptControl.Instance.ble.isForeverBuy = true;
                        ScriptControl.Instance.foreverBuy();
                    }
                    // From here on ble.ID holds the server's GIRLID. Later lookups in newGirlData
                    // match against this value.
                    ScriptControl.Instance.ble.ID = userGirlResponse.girl.GIRLID;
                    // Level-1 cost is entry 0 of the strength table. The text after its first two
                    // characters is shown as is. Convert.ToInt32 on the same text throws
                    // FormatException if it is not a whole number.
                    ScriptControl.Instance.curMeiNvUpdateGold.text = StaticInfo.GirlStrengthData[0].cost[0].Substring(2);
                    // Local record for the new purchase starts at level 1. Adding it to
                    // newGirlData lets updataBtn and GridUpgradeCallback find it by GIRLID without
                    // another server round trip.
                    UserGirl userGirl = new UserGirl();
                    userGirl.ID = ScriptControl.Instance.ble.girlID;
                    userGirl.GIRLID = ScriptControl.Instance.ble.ID;
                    userGirl.level = 1;
                    userGirl.costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[0].cost[0].Substring(2));
                    // Level label reads "level/highLevel", e.g. "1/10" when highLevel is 10.
                    ScriptControl.Instance.ble.level.text = userGirl.level + "/" + ScriptControl.Instance.ble.highLevel.ToString();
                    StaticInfo.newGirlData.Add(userGirl);

                    // Every list button whose girlID equals the response's girl.ID gets the
                    // level-1 upgrade cost, so its next upgrade check uses the right price.
                    for (int i = 0; i < ScriptControl.Instance.btnListArray.Length; i++)
                    {
                        if (ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().girlID == userGirlResponse.girl.ID)
                        {
                            ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[0].cost[0].Substring(2));
                        }
                    }
                }
                else if (userGirlResponse.result.result == 2)
                {
                    if (ScriptControl.Instance.ble != null)
                    {
                        // isgold selects the currency: the gold-shortage dialog for gold-priced
                        // entries, the diamond-shortage dialog otherwise.
                        if (ScriptControl.Instance.ble.isgold)
                        {
                            StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                            UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
                            ScriptControl.Instance.tipsFather);
                        }
                        else
                        {
                            //钻石不足
                            StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                            UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND,
                            ScriptControl.Instance.tipsFather);
                        }
                    }
                }
                break;
            //装备
            case CMD.CMD_USE_GIRL:
                // The payload is not read, so any reply to the equip command hides the equip
                // button and shows the equipped tip with the entry's name.
                ScriptControl.Instance.equipBtn.gameObject.SetActive(false);
                List<string> texts = new List<string>();
                texts.Add("已装备[FFFB86]"+ScriptControl.Instance.ble.name.text);
                NetWorkTool.AddCommonTip(ScriptControl.Instance.tipsFather, texts);
                return true;
            //升级
            case CMD.CMD_GETGIRLENHANCEINFO:
                // Stores the next level's bonus values in the next* fields. setIncrement refreshes
                // the display from them, and showText later measures upgrade gains against these
                // same fields.
                StrengthGirlInfo strengthGirlInfo = (msg).ToObject<StrengthGirlInfo>();
                ScriptControl.Instance.ble.nextbloodAdd = strengthGirlInfo.bloodAdd;
                ScriptControl.Instance.ble.nextn2Add = strengthGirlInfo.n2Add;
                ScriptControl.Instance.ble.nextinvincibleTime = strengthGirlInfo.invincibleTime;
                ScriptControl.Instance.ble.nextghostTime = strengthGirlInfo.ghostTime;
                ScriptControl.Instance.ble.nextroadBarTime = strengthGirlInfo.roadBarTime;
                ScriptControl.Instance.setIncrement();
                return true;
            //升级
            case CMD.CMD_STRENGTHEN_GIRL:
                {
                    Debug.LogError ("@@@@@@@@@@@");
                    // The reply wraps a status code plus a text body. Only on code 0 is the body
                    // parsed into a UserGirl and applied through GridUpgradeCallback.
                    HResult userGridResponse = (msg).ToObject<HResult>();
                    if (userGridResponse.result == 0)
                    {
                        GridUpgradeCallback((UserGirl)NetUtil.NetDataHandle(new UserGirl(), userGridResponse.text));
                    }
                    else if (userGridResponse.result == 2)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                        UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
                            ScriptControl.Instance.tipsFather);
                    }
                    // Runs for every result code, including failures and codes other than 0 and 2.
                    NetworkMono.CloseWait();
                }
                return true;
        }

        return false;
    }
    /// <summary>
    /// Mirrors Start: removing the processor and the event handler stops a destroyed component from
    /// being called by the network or by property changes.
    /// </summary>
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        CallBackGrobal.onUserPropertyChanged -= _UserPropertyChangedCallback;
    }
    void Start()
    {
        // Registration makes Process receive socket messages.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        CallBackGrobal.onUserPropertyChanged += _UserPropertyChangedCallback;

        recordUpgrade = gameObject.AddComponent<RecordUpgradeCount>();
    }

    /// <summary>
    /// Local-upgrade path used by updataBtn. showText runs before GridUpgradeCallback overwrites
    /// ble's bonus fields, so the tip compares the next* values against the old ones. Calling them
    /// in the other order would make most gains read as zero.
    /// </summary>
    public void ClientGridUpgradeCallback(UserGirl userGirl)
    {
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.UPGRADE_SUCC);
        showText();
        GridUpgradeCallback(userGirl);
        return;
    }
    /// <summary>
    /// 升级
    /// </summary> 
    public void GridUpgradeCallback(UserGirl userGirls)
    {
        UserGirl userGirl = userGirls;
        ScriptControl.Instance.ble.level.text = userGirl.level.ToString() + "/" + ScriptControl.Instance.ble.highLevel.ToString();
        ScriptControl.Instance.ble.curLevel = userGirl.level;
        ScriptControl.Instance.ble.curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2));
        ScriptControl.Instance.curMeiNvUpdateGold.text = StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2);
        ScriptControl.Instance.ble.curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2));

        //升级成功 本地数据需要更新 取值时不从网络里拿 也要声明同时更新
        StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(userGirl.bloodAdd, userGirl.n2Add, userGirl.invincibleTime, userGirl.ghostTime, userGirl.roadBarTime);

        ScriptControl.Instance.ble.bloodAdd = userGirl.bloodAdd;
        ScriptControl.Instance.ble.n2Add = userGirl.n2Add;
        ScriptControl.Instance.ble.invincibleTime = userGirl.invincibleTime;
        ScriptControl.Instance.ble.ghostTime = userGirl.ghostTime;
        ScriptControl.Instance.ble.roadBarTime = userGirl.roadBarTime;

        // Both refreshes read ble, so they must follow the field assignments above.
        ScriptControl.Instance.setFiveAttribute();
        ScriptControl.Instance.setGirlStrengthNextVlaue(ScriptControl.Instance.ble.curLevel);

        // Every row whose GIRLID equals ble.ID is updated, so duplicate rows all stay in step.
        for (int i = 0; i < StaticInfo.newGirlData.Count; i++)
        {
            if (StaticInfo.newGirlData[i].GIRLID.Equals(ScriptControl.Instance.ble.ID))
            {
                StaticInfo.newGirlData[i].level = userGirl.level;
                StaticInfo.newGirlData[i].costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2));
                StaticInfo.newGirlData[i].bloodAdd = userGirl.bloodAdd;
                StaticInfo.newGirlData[i].n2Add = userGirl.n2Add;
                StaticInfo.newGirlData[i].invincibleTime = userGirl.invincibleTime;
                StaticInfo.newGirlData[i].ghostTime = userGirl.ghostTime;
                StaticInfo.newGirlData[i].roadBarTime = userGirl.roadBarTime;
            }
        }
    }

	// Update is called once per frame
	void Update ()
    {

	}

    /// <summary>
    /// 播放对应特效
    /// </summary>
    /// <param name="effect"></param>
    public void PlayUIEffect(GameObject effect)
    {        
        // A null effect is silently ignored.
        if (effect == null)
            return;
        // If the effect is inactive, activating it is all that happens. If it is already showing,
        // every ParticleSystem under it, children included, is stopped and replayed so the effect
        // restarts from the beginning.
        if (!effect.activeInHierarchy)
        {
            effect.SetActive(true);            
        }
        else
        {

            ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem p in pss)
            {
                p.Stop(true);
                p.Play(true);
            }
        }
    }

	/// <summary>
	/// 购买成功弹出动画
	/// </summary>
	IEnumerator PlayBuyCarAnimation (){
		// Shows the purchase animation object and hides it again after 3 seconds of scaled game
		// time.
		ScriptControl.Instance.buyOkAnimator.SetActive(true);
		yield return new WaitForSeconds(3f);
		ScriptControl.Instance.buyOkAnimator.SetActive(false);
	}

    #region 与网络交互
    /// <summary>
    /// 网络回调
    /// </summary>
    private void CallBack(Int16 cmd, NetState state, System.Object obj)
    {
        if (state == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                //购买
                case CMD.CMD_BUY_GIRL:
                    {
						// The cast assumes obj matches the command; a mismatched object throws
						// InvalidCastException.
						UserGirlResponse userGirlResponse = (UserGirlResponse)obj;
                        if (userGirlResponse.result.result == 0)
                        {
							StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.UNLOCK_SUCC);
							ScriptControl.Instance.lockIcon.gameObject.SetActive(false);
							ScriptControl.Instance.meinvArray[ScriptControl.Instance.ble.index].GetComponentInChildren<UISprite>().color = new Color(1f,1f,1f,1f);//正常颜色

							if(ScriptControl.Instance.ble != null){
								StartCoroutine(PlayBuyCarAnimation());
								ScriptControl.Instance.ble.isForeverBuy = true;
                                ScriptControl.Instance.foreverBuy();
							}
							ScriptControl.Instance.ble.ID = userGirlResponse.girl.GIRLID;
							ScriptControl.Instance.curMeiNvUpdateGold.text = StaticInfo.GirlStrengthData[0].cost[0].Substring(2);
							UserGirl userGirl = new UserGirl();
							userGirl.ID = ScriptControl.Instance.ble.girlID;
							userGirl.GIRLID = ScriptControl.Instance.ble.ID;
							userGirl.level = 1;
                            userGirl.costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[0].cost[0].Substring(2));
							ScriptControl.Instance.ble.level.text = (userGirl.level).ToString()+"/" + ScriptControl.Instance.ble.highLevel.ToString();
							StaticInfo.newGirlData.Add(userGirl);

							for(int i = 0;i<ScriptControl.Instance.btnListArray.Length;i++){
								if(ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().girlID == userGirlResponse.girl.ID){
                                    ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[0].cost[0].Substring(2));
								}
							}
                        }
                        else if (userGirlResponse.result.result == 2)
                        {
								if(ScriptControl.Instance.ble != null){
                                    if (ScriptControl.Instance.ble.isgold)
                                    {
                                        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                                        UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
                                        ScriptControl.Instance.tipsFather);
                                    }
                                    else
                                    {//钻石不足
                                        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                                        UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND,
                                        ScriptControl.Instance.tipsFather); 
                                    }
								}
                        }
                         break;
                    }
                //装备
                case CMD.CMD_USE_GIRL:
                    {
                        ScriptControl.Instance.equipBtn.gameObject.SetActive(false);
                        List<string> texts = new List<string>();
                        texts.Add("已装备[FFFB86]"+ScriptControl.Instance.ble.name.text);
                        NetWorkTool.AddCommonTip(ScriptControl.Instance.tipsFather, texts);
                        break;
                    }
                //升级
                case CMD.CMD_GETGIRLENHANCEINFO:
                    {
                        StrengthGirlInfo strengthGirlInfo = (StrengthGirlInfo)obj;	              
							ScriptControl.Instance.ble.nextbloodAdd=strengthGirlInfo.bloodAdd;
							ScriptControl.Instance.ble.nextn2Add=strengthGirlInfo.n2Add;
							ScriptControl.Instance.ble.nextinvincibleTime=strengthGirlInfo.invincibleTime;
							ScriptControl.Instance.ble.nextghostTime=strengthGirlInfo.ghostTime;
							ScriptControl.Instance.ble.nextroadBarTime=strengthGirlInfo.roadBarTime;
							ScriptControl.Instance.setIncrement();
                        break;
                    }
                //车手升级
                case CMD.CMD_STRENGTHEN_GIRL:
                    {
                        HResult userGridResponse = (HResult)obj;
                        if (userGridResponse.result == 0)
                        {
                            // showText runs before the ble fields below are overwritten, so the
                            // tip shows next* minus the pre-upgrade values.
                            StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.SURE);
                            showText();
                            UserGirl userGirl = (UserGirl)NetUtil.NetDataHandle(new UserGirl(), userGridResponse.text);
                            ScriptControl.Instance.ble.level.text = userGirl.level.ToString()+"/" + ScriptControl.Instance.ble.highLevel.ToString();
							ScriptControl.Instance.ble.curLevel = userGirl.level;
                            // The cost for the new level is read from entry level-1, e.g. entry 4
                            // for level 5.
                            ScriptControl.Instance.ble.curUpdataGold = Convert.ToInt32  (StaticInfo.GirlStrengthData[userGirl.level-1].cost[0].Substring(2));
							ScriptControl.Instance.curMeiNvUpdateGold.text = StaticInfo.GirlStrengthData[userGirl.level-1].cost[0].Substring (2);
                            ScriptControl.Instance.ble.curUpdataGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2));
                            
							//升级成功 本地数据需要更新 取值时不从网络里拿 也要声明同时更新
							StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(userGirl.bloodAdd,userGirl.n2Add,userGirl.invincibleTime,userGirl.ghostTime,userGirl.roadBarTime);

							ScriptControl.Instance.ble.bloodAdd = userGirl.bloodAdd;
							ScriptControl.Instance.ble.n2Add = userGirl.n2Add;
							ScriptControl.Instance.ble.invincibleTime = userGirl.invincibleTime;
							ScriptControl.Instance.ble.ghostTime = userGirl.ghostTime;
							ScriptControl.Instance.ble.roadBarTime = userGirl.roadBarTime;
							ScriptControl.Instance.setFiveAttribute();
							ScriptControl.Instance.setGirlStrengthNextVlaue(ScriptControl.Instance.ble.curLevel);

							// Keeps the shared local list in step with the server result for every
							// row matching ble.ID.
							for(int i = 0;i<StaticInfo.newGirlData.Count;i++){
								if(StaticInfo.newGirlData[i].GIRLID.Equals(ScriptControl.Instance.ble.ID)){
									StaticInfo.newGirlData[i].level = userGirl.level ;
                                    StaticInfo.newGirlData[i].costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userGirl.level - 1].cost[0].Substring(2));
									StaticInfo.newGirlData[i].bloodAdd = userGirl.bloodAdd;
									StaticInfo.newGirlData[i].n2Add = userGirl.n2Add;
									StaticInfo.newGirlData[i].invincibleTime = userGirl.invincibleTime;
									StaticInfo.newGirlData[i].ghostTime = userGirl.ghostTime;
									StaticInfo.newGirlData[i].roadBarTime = userGirl.roadBarTime;
								}
							}
                        }
                        else if (userGridResponse.result == 2)
                        {
                            StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
							UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
							ScriptControl.Instance.tipsFather);
                        }
                        break;
                    }
            }
        }
    }
    #endregion
	/// <summary>
	/// Builds one green tip line for each of the five bonuses whose next-minus-current difference
	/// does not round to zero at two decimals. The check compares the formatted text with "0.00",
	/// so a difference of 0.003 is skipped. Percent bonuses are scaled by 100 with one decimal,
	/// e.g. 0.05 shows as 5.0%. Time bonuses show two decimals with an "s" suffix. The tip is sent
	/// even when the list is empty.
	/// </summary>
	public void showText(){
		List<string> texts = new List<string>();

		if ((Math.Abs(ScriptControl.Instance.ble.nextbloodAdd - ScriptControl.Instance.ble.bloodAdd).ToString("#0.00").Equals("0.00")))
		{
		}
		else
		{
				texts.Add("[00E404]血瓶加成+" + (Math.Abs(ScriptControl.Instance.ble.nextbloodAdd - ScriptControl.Instance.ble.bloodAdd) * 100).ToString("#0.0") + "%");
		}
		if ((Math.Abs(ScriptControl.Instance.ble.nextn2Add - ScriptControl.Instance.ble.n2Add).ToString("#0.00").Equals("0.00")))
		{
		}
		else
		{
				texts.Add("[00E404]氮气加成+" + (Math.Abs(ScriptControl.Instance.ble.nextn2Add - ScriptControl.Instance.ble.n2Add) * 100).ToString("#0.0") + "%");
		}
		if ((Math.Abs(ScriptControl.Instance.ble.nextinvincibleTime - ScriptControl.Instance.ble.invincibleTime).ToString("#0.00").Equals("0.00")))
		{
		}
		else
		{
				texts.Add("[00E404]无敌时间+" + Math.Abs(ScriptControl.Instance.ble.nextinvincibleTime - ScriptControl.Instance.ble.invincibleTime).ToString("#0.00") + "s");
		}
		if ((Math.Abs(ScriptControl.Instance.ble.nextghostTime - ScriptControl.Instance.ble.ghostTime).ToString("#0.00").Equals("0.00")))
		{
		}
		else
		{
				texts.Add("[00E404]路霸时间+" + Math.Abs(ScriptControl.Instance.ble.nextghostTime - ScriptControl.Instance.ble.ghostTime).ToString("#0.00") + "s");
		}
		if ((Math.Abs(ScriptControl.Instance.ble.nextroadBarTime - ScriptControl.Instance.ble.roadBarTime).ToString("#0.00").Equals("0.00")))
		{
		}
		else
		{
				texts.Add("[00E404]幽灵时间+" + Math.Abs(ScriptControl.Instance.ble.nextroadBarTime - ScriptControl.Instance.ble.roadBarTime).ToString("#0.00") + "s");
		}
			NetWorkTool.AddCommonTip(ScriptControl.Instance.tipsFather,texts);
	}

    void ButtonOKLogic()
    {


    }

    void ButtonCancelLogic()
    {

    }
	
	public void threeDayBuyBtnEvent(){
	}

    /// <summary>
    /// Confirms the permanent purchase: it hides the prompt, then compares the entry's price with
    /// local gold or diamond depending on isgold. The request is only sent when the balance covers
    /// the price, e.g. 500 gold against a price of 500 sends. Otherwise the matching shortage
    /// dialog is shown and nothing is sent.
    /// </summary>
    void ButtonForeverOKLogic()
    {
        ScriptControl.Instance.buyTipObj.SetActive(false);
        if (ScriptControl.Instance.ble.isgold)
        {
            if (StaticInfo.Setting.pn.gold >= ScriptControl.Instance.ble.price)
            {
                // Buys one unit of the selected entry. The server reply is handled in Process
                // under CMD_BUY_GIRL.
                BuyGirl(StaticInfo.Setting.Uid, new string[] { ScriptControl.Instance.ble.girlID }, new int[] { 1 });
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
                ScriptControl.Instance.tipsFather);
            }
        }
        else
        {
            if (StaticInfo.Setting.pn.diamond >= ScriptControl.Instance.ble.price)
            {
                BuyGirl(StaticInfo.Setting.Uid, new string[] { ScriptControl.Instance.ble.girlID }, new int[] { 1 });
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
                UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_DIAMOND,
                ScriptControl.Instance.tipsFather);
            }
        }
    }

    void ButtonForeverCancelLogic()
    {

    }

    /// <summary>
    /// Dismisses the purchase prompt without buying.
    /// </summary>
    public void closeBuyTipsObj()
    {
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.CANCEL);
        ScriptControl.Instance.buyTipObj.SetActive(false);
    }

    /// <summary>
    /// Opens the purchase prompt. It fills the text, the price label and the currency icon from
    /// isgold and price, but it sends nothing until allDayBuyBtnEvent confirms.
    /// </summary>
    public void buyGirl()
    {

        if (ScriptControl.Instance.ble.isgold)
        {
            ScriptControl.Instance.buyTipsText.text = "是否花费[fff885]" + ScriptControl.Instance.ble.price + "[-]金币购买副驾驶";
            ScriptControl.Instance.buyTipsBtnSpr.spriteName = "icon_jb";
        }
        else
        {
            ScriptControl.Instance.buyTipsText.text = "是否花费[fff885]" + ScriptControl.Instance.ble.price + "[-]钻石购买副驾驶";
            ScriptControl.Instance.buyTipsBtnSpr.spriteName = "icon_zs";
        }
        ScriptControl.Instance.buyTipsBtnPrice.text = "[7d3504]" + ScriptControl.Instance.ble.price.ToString() + "[-]";
        ScriptControl.Instance.buyTipObj.SetActive(true);        
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.UNLOCK_GRID);
    }

    /// <summary>
    /// Confirm button of the prompt; all checks and sending happen in ButtonForeverOKLogic.
    /// </summary>
    public void allDayBuyBtnEvent()
    {
        ButtonForeverOKLogic();
    }
	public void xuanYaoBtnOK(){
			
	}
	/// 炫耀车手按钮回调
	public void xuanYaoBtn(){
		if (ScriptControl.Instance.ble != null)
		{
			StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.CANCEL);
			NetworkMono.Show("确定", "此功能暂未开启，敬请期待",xuanYaoBtnOK);
		}
	}

    /// <summary>
    /// Upgrade button. The gold check uses the cost cached in ble.curUpdataGold. The server request
    /// is not sent here directly: it is passed to RecordUpgradeCount.Upgrade as a callback that
    /// receives a count and forwards it as strengthCount. The matching local record is then
    /// advanced one level immediately.
    /// </summary>
    public void updataBtn()
    {
        if (StaticInfo.Setting.pn.gold >= ScriptControl.Instance.ble.curUpdataGold)
        {
            recordUpgrade.Upgrade(delegate(int count)
            {
                Debug.LogError("升级次数：" + count);
                StrengThenGirl(StaticInfo.Setting.Uid, new string[] { ScriptControl.Instance.ble.ID }, new int[] { 1 }, count);
            }, UpgradeType.Gird);

            for (int i = 0; i < StaticInfo.newGirlData.Count; i++)
            {
                if (StaticInfo.newGirlData[i].GIRLID.Equals(ScriptControl.Instance.ble.ID))
                {
                    Debug.LogError("当前等级：" + StaticInfo.newGirlData[i].level);
                    // The level is raised before the table lookup, so a record at level 3 becomes
                    // 4 and reads table entry 3. The table therefore needs an entry for the new
                    // level even when it reaches highLevel.
                    StaticInfo.newGirlData[i].level++;
                    GirlStrenghtInfo curGirlInfo = StaticInfo.GirlStrengthData[StaticInfo.newGirlData[i].level - 1];
                    // Once the new level reaches highLevel, RecordUpgradeCount is told via
                    // ComeCallback and the method returns. In that case no gold is deducted here
                    // and the screen is not refreshed.
                    if (StaticInfo.newGirlData[i].level >= ScriptControl.Instance.ble.highLevel)
                    {
                        recordUpgrade.ComeCallback();
                        return;
                    }
                    // The deduction is a negative amount equal to the cost cached before this
                    // upgrade, not the new level's cost.
                    RecordUpgradeCount.GoldCallBackGrobal(-ScriptControl.Instance.ble.curUpdataGold);

                    StaticInfo.newGirlData[i].costGold = Convert.ToInt32(curGirlInfo.cost[0].Substring(2));
                    StaticInfo.newGirlData[i].bloodAdd = curGirlInfo.bloodAdd;
                    StaticInfo.newGirlData[i].n2Add = curGirlInfo.n2Add;
                    StaticInfo.newGirlData[i].invincibleTime = curGirlInfo.invincibleTime;
                    StaticInfo.newGirlData[i].ghostTime = curGirlInfo.ghostTime;
                    StaticInfo.newGirlData[i].roadBarTime = curGirlInfo.roadBarTime;
                    // Refreshes the screen and the record through the same path a server reply
                    // uses; break stops at the first matching row.
                    ClientGridUpgradeCallback(StaticInfo.newGirlData[i]);
                    break;
                }
            }
        }
        else
        {
            StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUG_FAIL);
            UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_LACK_GOLD,
            ScriptControl.Instance.tipsFather);
        }
    }

    /// <summary>
    /// Equip button. It returns at once if the entry is already equipped. Otherwise it clears the
    /// equipped flag on every list button, and for an owned entry it marks only the selected one.
    /// It then saves the selection to the profile and, for owned entries only, tells the server.
    /// </summary>
    public void equipBtnEvent()
    {
		if(ScriptControl.Instance.ble.isEquip){
			return;
        }
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.SURE);
        for (int i = 0; i < ScriptControl.Instance.btnListArray.Length; i++)
        {
            // Null slots in btnListArray are skipped here.
            if (ScriptControl.Instance.btnListArray[i] != null)
            {                                        
				ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().isEquip =false;
            }
        }
		if(ScriptControl.Instance.ble.isForeverBuy){
			ScriptControl.Instance.lockIcon.gameObject.SetActive(false);
			ScriptControl.Instance.meinvArray[ScriptControl.Instance.ble.index].GetComponentInChildren<UISprite>().color = new Color(1f,1f,1f,1f);//正常颜色
			
			// Hides every in-use icon before showing the selected one, so at most one is visible
			// after this.
			for(int i=0;i<ScriptControl.Instance.btnListArray.Length;i++){
				ScriptControl.Instance.btnListArray[i].GetComponent<BtnListEvent>().useIcon.gameObject.SetActive(false);
			}
			ScriptControl.Instance.btnListArray[ScriptControl.Instance.ble.index].GetComponent<BtnListEvent>().useIcon.gameObject.SetActive(true);
            ScriptControl.Instance.ble.isEquip = true;
			// Clears isEquip on every local record first; the next loop then sets it only on rows
			// whose GIRLID matches ble.ID. This leaves the matching rows as the only ones marked.
			for(int i = 0;i<StaticInfo.newGirlData.Count;i++){
				ScriptControl.Instance.btnListArray[ScriptControl.Instance.ble.index].GetComponent<BtnListEvent>().useIcon.gameObject.SetActive(false);
				StaticInfo.newGirlData[i].isEquip = false;
			}
			for(int i = 0;i<StaticInfo.newGirlData.Count;i++){
				if(StaticInfo.newGirlData[i].GIRLID.Equals(ScriptControl.Instance.ble.ID)){
                    ScriptControl.Instance.btnListArray[ScriptControl.Instance.ble.index].GetComponent<BtnListEvent>().useIcon.gameObject.SetActive(true);
                    StaticInfo.newGirlData[i].isEquip = true;
				}
			}
		}

        ScriptControl.Instance.equipMeinv();
        saveLocalGirlInfo(false);
        // Dropping the cached property object forces it to be rebuilt for the new selection below.
        if (StaticInfo.girlProperty != null)
        {
            StaticInfo.girlProperty = null;
        }
		// Both selection IDs are written before SaveProfile so the saved profile names the new
		// entry.
		StaticInfo.Setting.girlProertyGID = ScriptControl.Instance.ble.ID;//当前选中车手ID
		StaticInfo.Setting.girlPropertyID = ScriptControl.Instance.curIndex;//当前选中车手类型
        FileOperation.SaveProfile();

        // Mute is the inverse of the sound setting, so these voice sources follow the current
        // sound switch.
        ScriptControl.Instance.asMeiNv[5].mute = StaticInfo.Setting.isOpenSound ? false : true;
        ScriptControl.Instance.asMeiNv[8].mute = StaticInfo.Setting.isOpenSound ? false : true;
        ScriptControl.Instance.asMeiNv[2].mute = StaticInfo.Setting.isOpenSound ? false : true;
        // Entries that were never bought are equipped locally only; no request is sent.
        if (ScriptControl.Instance.ble.isForeverBuy)
            {
                Debug.Log("-----------------------------------------------1-21-323-23----------" + ScriptControl.Instance.ble.ID);
			UseGirl(StaticInfo.Setting.Uid, new string[] { ScriptControl.Instance.ble.ID }, new int[] { 1 });
        }
        //车手属性要在购买车手之后重新赋值
        if(StaticInfo.GirlData != null){
		    StaticInfo.girlProperty = new CarGirlProperty(ScriptControl.Instance.ble.girlID, ScriptControl.Instance.ble.ID);
        }
    }
    
    public void saveLocalGirlInfo(bool isNet)
    {
    }

    //////////主角对话
    #region 女郎对话
    public void TiaoXiMeiNv1()
    {
        ScriptControl.Instance.asMeiNv[4].mute = StaticInfo.Setting.isOpenSound ? false : true;
        for (int i = 0; i < ScriptControl.Instance.asMeiNv.Length; i++)
        {
            ScriptControl.Instance.asMeiNv[i].Stop();
        }
        if (!ScriptControl.Instance.asMeiNv[4].isPlaying)
        {
            ScriptControl.Instance.asMeiNv[4].Play();
        }
    }
    /// <summary>
    /// Same sequence as TiaoXiMeiNv1 using voice source 7.
    /// </summary>
    public void TiaoXiMeiNv2()
    {
        ScriptControl.Instance.asMeiNv[7].mute = StaticInfo.Setting.isOpenSound ? false : true;
        for (int i = 0; i < ScriptControl.Instance.asMeiNv.Length; i++)
        {
            ScriptControl.Instance.asMeiNv[i].Stop();
        }
        if (!ScriptControl.Instance.asMeiNv[7].isPlaying)
        {
            ScriptControl.Instance.asMeiNv[7].Play();
        }
    }
    /// <summary>
    /// Same as the other two with voice source 1, except the mute flag is set after stopping, which
    /// has the same effect.
    /// </summary>
    public void TiaoXiMeiNv3()
    {
        for (int i = 0; i < ScriptControl.Instance.asMeiNv.Length; i++)
        {
            ScriptControl.Instance.asMeiNv[i].Stop();
        }
        ScriptControl.Instance.asMeiNv[1].mute = StaticInfo.Setting.isOpenSound ? false : true;
        if (!ScriptControl.Instance.asMeiNv[1].isPlaying)
        {
            ScriptControl.Instance.asMeiNv[1].Play();
        }
    }
    #endregion

    /// <summary>
    /// 加载车手场景
    /// </summary>
    public void loadPericopilotScene()
    {
        // Loads by scene name in the background. The scene must be in the build settings, and the
        // returned operation is not kept.
        Application.LoadLevelAsync("Pericopilot");
    }

    /// <summary>
    /// Scrolls the list by shifting the panel 200 up and the clip offset 200 the other way, then
    /// springs it to the fixed y of -26. It does nothing while y is below -18.6; at -26, for
    /// example, it returns immediately.
    /// </summary>
    public void UpPage()
    {
        if (ScriptControl.Instance.listPanel.transform.localPosition.y < -18.6f)
        {
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.CANCEL);     
        ScriptControl.Instance.listPanel.transform.localPosition += new Vector3(0f, 200f, 0f);
        ScriptControl.Instance.listPanel.GetComponent<UIPanel>().clipOffset -= new Vector2(0f, 200f);

        // A SpringPanel is added on first use so SpringPanel.Begin always has a component to
        // drive.
        if (ScriptControl.Instance.listPanel.GetComponent<SpringPanel>() != null)
        {
            SpringPanel.Begin(ScriptControl.Instance.listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-126f, -26f, 0f), 13);
        }
        else
        {
            ScriptControl.Instance.listPanel.AddComponent<SpringPanel>();
            SpringPanel.Begin(ScriptControl.Instance.listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-126f, -26f, 0f), 13);
        }
    }

    /// <summary>
    /// Counterpart of UpPage. It does nothing above y 210, otherwise it shifts 200 down and springs
    /// to y 218. For example, from -26 it moves to -226, then springs to 218.
    /// </summary>
    public void DownPage()
    {
        if (ScriptControl.Instance.listPanel.transform.localPosition.y > (218-8))
        {
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.BUTTON_COMMON);    
        ScriptControl.Instance.listPanel.transform.localPosition -= new Vector3(0f, 200f, 0f);
        ScriptControl.Instance.listPanel.GetComponent<UIPanel>().clipOffset += new Vector2(0f, 200f);

        if (ScriptControl.Instance.listPanel.GetComponent<SpringPanel>() != null)
        {
            SpringPanel.Begin(ScriptControl.Instance.listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-126f, 218f, 0f), 13);
        }
        else
        {
            ScriptControl.Instance.listPanel.AddComponent<SpringPanel>();
            SpringPanel.Begin(ScriptControl.Instance.listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-126f, 218f, 0f), 13);
        }
    }

    public void backEvent()
    {
        StaticInfo.UIMusicSource.PlayEffect(EffectSoundType.CANCEL);    
        StaticInfo.UIMusicSource.StopVoice();
        // Plays the cancel sound and stops any voice before leaving, so the voice does not carry
        // into the previous scene.
        UISkipScript.ReturnLastScene();
    }

    /// <summary>
    /// 购买车手
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="id">ids</param>
    /// <param name="count"></param>
    /// <returns></returns>
    public bool BuyGirl(string uid, string[] id, int[] count)
    {
		NET_BUY_GIRL buyItem = new NET_BUY_GIRL();
		buyItem.uid = uid;
		buyItem.type = UriUtil.ITEM_TYPE[4];
		buyItem.informationids = id;
		buyItem.count = count;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUY_GIRL, buyItem);			
        return true;
    }

    /// <summary>
    /// 使用车手
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="id">ids</param>
    /// <param name="count"></param>
    /// <returns></returns>
    public bool UseGirl(string uid, string[] id, int[] count)
    {
		NET_USE_GIRL useGirl = new NET_USE_GIRL();
		useGirl.uid = uid;
		useGirl.type = UriUtil.ITEM_TYPE[4];
		useGirl.informationids = id;
		useGirl.count = count;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_USE_GIRL, useGirl);
		return true;  
    }

    /// <summary>
    /// 车手升级
    /// </summary>
    /// <param name="uid">用户账号</param>
    /// <param name="ids">车手ID</param>
    /// <param name="counts">消耗数量</param>
    /// <param name="strengthCount">强化次数</param>
    /// <returns></returns>
    public bool StrengThenGirl(string uid, string[] ids,int[] counts,int strengthCount = 1)
    {
		NET_USE_GIRL useGirl = new NET_USE_GIRL();
		useGirl.uid = uid;
		useGirl.type = UriUtil.ITEM_TYPE[4];
		useGirl.informationids = ids;
		useGirl.count = counts;
		useGirl.strengthCount = strengthCount;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_STRENGTHEN_GIRL,useGirl);
		return true;   
    }
}
