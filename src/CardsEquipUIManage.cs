/*
 * Runs the card equip screen as a singleton that slots and list builders reach through Instance.
 * Start creates the top message bar, hides the top panel, sends a pass-level request when the
 * first GotoSceneLog entry is 6 or 1, and then asks the server for the card list. Replies come
 * back through Callback: gained cards are appended to StaticInfo.Setting.pn.cardList, a card list
 * reply replaces that list, and the equipped-card reply rebuilds StaticInfo.Setting.cardKuangList
 * and pushes it onto the matching CardKuang slots. The three dictionaries are refilled by
 * CreatCardItem from pn.cardList each time a list is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using static ANetworkData;
using System;

/// <summary>
/// 卡框管理类
/// </summary>
public class CardsEquipUIManage : MonoBehaviour
{
    // 合并卡集合
    public Dictionary<string, CardNum> allCardList = new Dictionary<string, CardNum>();
    // 技能卡集合
    public Dictionary<string, CardNum> leftCardList = new Dictionary<string, CardNum>();
    // 被动技能卡集合
    public Dictionary<string, CardNum> rightCardList = new Dictionary<string, CardNum>();

    /// <summary>
    /// Slot objects, each carrying a CardKuang; code reaches them both by array position and by
    /// matching CardKuang.index.
    /// </summary>
    public GameObject[] cardKuangArray;
    public GameObject topKuang;
    public UISprite topKuangBian1;
    public UISprite topKuangBian2;
    public GameObject[] LeftBox;
    public GameObject[] RightBox;
    public static GameObject[] staticRightBox;

    public UISprite continueBack;
    public UILabel continueLabel;
    public GameObject TopDownsp;

    /// <summary>
    /// Set by a slot click and cleared by that slot's next Update; while either is true
    /// clickCloseTopKuang does nothing.
    /// </summary>
    public bool isCilckLeft;
    public bool isCilckRight;
    public GameObject blackBg;

    public GameObject animiPanel;
    public GameObject CardsTable;
    public GameObject GoonBtn;
    static CardsEquipUIManage ceum;
    public static CardsEquipUIManage Instance
    {
        get { return ceum; }
    }

    /// <summary>
    /// 卡在场景上的显示
    /// </summary>
    public GameObject TipsPoint;
    public GameObject UIWaittingPrefabPoint;

    public UnityEngine.Object GuidePanel;
    public GameObject ParentPanel;
    public GameObject ContinueBtn;
    public GameObject[] LimitObject;
    public static GameObject staticContinueBtn;
    GameObject TopMessageObj;
	int count = 1;
    void Awake()
    {
        // The first instance to wake becomes Instance; later ones leave it unchanged.
        if (ceum == null)
        {
            ceum = this;
        }
    }

    void Start()
    {
        TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("TopAnchor3").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageControl.camera = GameObject.Find("Camera");

        NetworkMono.ParentPoint(TipsPoint, NetworkMono.UILoading);

        topKuang.SetActive(false);

        // GotoSceneLog is read only when it has entries; with an empty log GoonBtn keeps its scene
        // state and no pass-level request is sent.
        if (StaticInfo.GotoSceneLog.Count > 0)
        {
            if ((int)StaticInfo.GotoSceneLog[0] == 6 || (int)StaticInfo.GotoSceneLog[0] == 1)
            {
                GoonBtn.SetActive(false);
                TheNet.CreateTheNet(new ConnectedResult(Callback)).PassLevel(StaticInfo.Setting.Uid);
            }
            else
            {
                GoonBtn.SetActive(true);
            }
        }

        getCardList();
    }

    /// <summary>
    /// Handles the replies to requests sent from this class; a reply whose state is not
    /// ConnectionSuccess is ignored, and each cmd casts data to its own reply type.
    /// </summary>
    void Callback(short cmd, NetState net, object data)
    {
        if (net == NetState.ConnectionSuccess)
        { 
            // 获得玩家新手卡
            if (cmd == CMD.CMD_GAIN_CARD)
            {
                NET_GAIN_CARD ngc = (NET_GAIN_CARD)data;
                if (ngc.result.result == 0)
                {
                    // Cards granted by the server are appended to the owned list, and the profile
                    // is saved at once.
                    for (int i = 0; i < ngc.mycard.Length; i++)
                    {
                        StaticInfo.Setting.pn.cardList.Add(ngc.mycard[i]);
                    }
                    FileOperation.SaveProfile();

                    NetworkMono.CloseWait();

					if (count >= 2) {
						count = -1;
					}
                }
            }

            if (cmd == CMD.CMD_PASS_LEVEL)
            {
                NET_PASS_LEVEL passLevel = (NET_PASS_LEVEL)data;
                if (passLevel.list != null)
                {
                }
            }

            // The card list reply replaces the owned list entirely, so any entries the
            // equipped-card handler removed are overwritten by whatever this reply contains.
            if (cmd == CMD.CMD_GETCARDLIST)
            {
                List<Card> list = (List<Card>)data;
                StaticInfo.Setting.pn.cardList.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    StaticInfo.Setting.pn.cardList.Add(list[i]);
                }
            }

            // 获得玩家已/未装备的卡状态
            if (cmd == CMD.CMD_GETUSECARDLIST) 
            {
                // Starts from an empty slot list, so afterwards only the slots the server reports
                // are recorded, while slots it does not report keep whatever they showed.
                StaticInfo.Setting.cardKuangList.Clear();

                UserCardResponse res = (UserCardResponse)data;

                if (res.card != null)
                {
                    for (int j = 0; j < res.card.Count; j++)
                    {
                        addLocalInfo(Convert.ToInt32(res.card[j].index), res.card[j]);
                    }
                    
                }
                // Each recorded slot is matched to the slot object with the same index, and
                // sprite, name, star fill, equip state, card and equipCardId are copied over; star
                // fill is starLevel / 5, e.g. 3 stars gives 0.6.
                for (int i = 0; i < StaticInfo.Setting.cardKuangList.Count; i++)
                {
                    for (int j = 0; j < Instance.cardKuangArray.Length; j++)
                    {
                        CardKuang cardkuang = Instance.cardKuangArray[j].GetComponent<CardKuang>();
                        if (((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).index == cardkuang.index)
                        {
                            //显示装备卡牌名
                            cardkuang.icon.spriteName = ((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).icon;
                            cardkuang.cardName.text = ((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).equipCardName;

                            ////根据装备的卡等级设置等级
                            cardkuang.cardStarLevel.GetComponent<UISprite>().fillAmount = (float)(((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).starLevel / 5.0f);
                            //设置卡装备状态
                            cardkuang.isEquip = ((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).isEquip;
                            //设置卡信息类
                            cardkuang.cardAllInfo = ((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).cardAllInfo;
                            // An equipped card is taken out of the owned list by CARDID, so the
                            // pick-lists built from that list do not offer it; this only touches
                            // cards already in the list when this reply arrives.
                            for (int q = 0; q < StaticInfo.Setting.pn.cardList.Count; q++)
                            {
                                if (cardkuang.cardAllInfo != null && (StaticInfo.Setting.pn.cardList[q] as Card).CARDID.Equals(cardkuang.cardAllInfo.CARDID) && cardkuang.isEquip)
                                {
                                    StaticInfo.Setting.pn.cardList.RemoveAt(q);
                                }
                            }

                            if (((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).isEquip == true)
                            {
                                CardsEquipUIManage.Instance.cardKuangArray[j].GetComponent<CardKuang>().cardStarBg.gameObject.SetActive(true);
                            }
                            else
                            {
                                CardsEquipUIManage.Instance.cardKuangArray[j].GetComponent<CardKuang>().cardStarBg.gameObject.SetActive(false);
                            }

                            cardkuang.icon.MakePixelPerfect();								//设置图片的大小是原图片大小
                            cardkuang.icon.transform.localScale = new Vector3(0.743f, 0.668f, 1);		//恢复图片大小，保持卡框的精度

                            //设置装备卡的唯一ID
                            cardkuang.equipCardId = ((CardKuangInfo)StaticInfo.Setting.cardKuangList[i]).equipCardId;
                        }
                    }
                }
                // Saved once, after all slots have been applied.
                FileOperation.SaveProfile();        // 保存数据
            }
        }
    }

    /// <summary>
    /// Builds an equipped record from a server card, with PrefabName as the slot sprite and
    /// FileName as the shown name. It appends without checking for a record with the same index;
    /// the equipped-card handler clears the list before calling it.
    /// </summary>
    public void addLocalInfo(int index, Card card)
    {
        CardKuangInfo info = new CardKuangInfo();
        info.index = index;
        info.isEquip = true;
        info.equipCardId = card.CARDID;
        info.icon = card.PrefabName;

        info.equipCardName = card.FileName;
        info.starLevel = card.StarNum;
        info.cardAllInfo = card;
        StaticInfo.Setting.cardKuangList.Add(info);
    }

    /// <summary>
    /// 获得卡列表
    /// </summary>
    public void getCardList()
    {
        // The reply arrives later through Callback as CMD_GETCARDLIST.
        TheNet.CreateTheNet(new ConnectedResult(Callback)).GetCardList(StaticInfo.Setting.pn.uid);
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 播放轮播动画
    /// </summary>
    public static void PlayContinueTween()
    {
        //开始自动结束按钮脉动动画
        staticContinueBtn.SetActive(true);
        // Adds a TweenScale that pulses the button between scale 1 and 1.2, taking 0.8 seconds
        // each way because of PingPong.
        TweenScale scale = staticContinueBtn.AddComponent<TweenScale>();
        scale.from = new Vector3(1, 1, 1);
        scale.to = new Vector3(1.2f, 1.2f, 1.2f);
        scale.duration = 0.8f;
        scale.style = UITweener.Style.PingPong;
        scale.PlayForward();
    }

    /// <summary>
    /// 单击关闭卡柜信息事件
    /// </summary>
    public void clickCloseTopKuang()
    {
        // Closes the top panel and backdrop only when no slot click is pending from this frame.
        if (!isCilckLeft && !isCilckRight)
        {
            Instance.topKuang.SetActive(false);
            Instance.blackBg.SetActive(false);
        }
    }

    //用卡请求
    public void useCard(string str, string index)
    {
        
    }

    // 摘卡请求
    public void deleteCard(string str, string index)
    {
        
    }

    //请求装备卡状态
    public void getEquipCard()
    {
        
    }
}
