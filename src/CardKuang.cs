/*
 * Drives one card slot on the equip screen. Each frame it checks whether the slot shows a lock
 * sprite. On click it does one of three things: shows the lock message, unequips the held card, or
 * opens the shared top panel with this slot drawn above the dark backdrop. Unequipping returns the
 * card to StaticInfo.Setting.pn.cardList, resets the slot's sprite, name and stars, and rewrites
 * the slot's CardKuangInfo entry in StaticInfo.Setting.cardKuangList. Click flags on the
 * CardsEquipUIManage singleton are set here and cleared on the next Update, and the manager's
 * Callback fills in isEquip, cardAllInfo and equipCardId.
 */
using UnityEngine;
public class CardKuang : MonoBehaviour
{
    /// <summary>
    /// The card held by this slot; the manager's Callback overwrites it from the saved
    /// CardKuangInfo, and that value is null for a slot recorded as empty by RemoveLocalInfo.
    /// </summary>
    public Card cardAllInfo = new Card();
    public string id;
    /// <summary>
    /// Slot position, 0 to 5 in the code below; it picks the left or right click flag and the empty
    /// sprite, and is matched against CardKuangInfo.index when slots are restored.
    /// </summary>
    public int index;
    /// <summary>
    /// Set by openCard when the icon shows a lock sprite; nothing in this class sets it back to
    /// false.
    /// </summary>
    bool isLock = false;
    public bool isEquip;
    public int type; 
    public UISprite icon;
    public UILabel openLab;
    public bool isSelect;
    public float offset = 90f;
    bool isOnce = false;
    /// <summary>
    /// isL and isR record that this slot raised the manager's left or right click flag, so that the
    /// next Update clears that flag again.
    /// </summary>
    bool isL;
    bool isR;

    public string equipCardId;
    public GameObject ShowTip;
    public UISprite bg;
    public UISprite bg1;
    public UISprite bg2;
    public UILabel cardName;
    // 星星等级
    public int starNum = 0;
    public UISprite cardStarLevel;
    public UISprite cardStarBg;

    CardsEquipUIManage cardsUimanage;

    /// <summary>
    /// Runs every frame from Update; slots 0 and 3 are never marked locked, and any other slot
    /// becomes locked once its icon sprite is "suo" or "bSuo".
    /// </summary>
    void openCard()
    {
        if (isOnce)
        {
            return;
        }
        if (index ==0 || index ==3) 
        {
            return;
        }
        if (icon.spriteName == "suo" || icon.spriteName == "bSuo") // if this card is locked
        {
            isLock = true;
        }
    }

    void Start()
    {
        cardsUimanage = CardsEquipUIManage.Instance;
    }


    // Update is called once per frame
    void Update()
    {
		openCard ();

        // The flags set in clickCardKuangEvent stay true until this next frame, and while either
        // is true clickCloseTopKuang leaves the top panel open, so a close handler firing on the
        // same click cannot hide the panel just opened.
        if (isL)
        {
            cardsUimanage.isCilckLeft = false;
            isL = false;
        }
        if (isR)
        {
            cardsUimanage.isCilckRight = false;
            isR = false;
        }
    }

    void Windown_TweenScaleOpen()
    {

    }
    void Windown_TweenScaleOpen_return()
    {

    }

    /// <summary>
    /// 单击一个卡框事件
    /// </summary>
    public void clickCardKuangEvent()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // A locked slot only shows a dialog carrying the text of openLab and stops there.
        if (isLock == true)
        {
            NetworkMono.Show("确定", openLab.text, null);
            return;
        }
        else
        {
            // Even indices raise the left flag and odd indices the right flag; an index outside 0
            // to 5 raises neither.
            if (index == 0 || index == 2 || index == 4)
            {
                cardsUimanage.isCilckLeft = true;
                isL = true;
            }
            if (index == 1 || index == 3 || index == 5)
            {
                cardsUimanage.isCilckRight = true;
                isR = true;
            }
            // Clicking an equipped slot unequips instead of opening the panel: the card goes back
            // to the owned list, removeCard empties the slot and records it as empty in the slot
            // list, and the backdrop is hidden.
            if (isEquip)
            {
                isEquip = false;
                Debug.Log("--------------------------------------" + cardAllInfo.CARDID);
                CardsEquipUIManage.Instance.deleteCard(cardAllInfo.CARDID, "-1");
                StaticInfo.Setting.pn.cardList.Add(cardAllInfo);
                removeCard();
                CardsEquipUIManage.Instance.blackBg.SetActive(false);
                return;
            }

            cardsUimanage.topKuang.gameObject.SetActive(true);
            cardsUimanage.blackBg.SetActive(true);

            // Every slot is first put back to its base depths (bg 1, icon 2, name 3, star
            // background 4, star fill 5, bg1 and bg2 6), so only one slot at a time stays raised.
            for (int i = 0; i < cardsUimanage.cardKuangArray.Length; i++)
            {
                CardKuang cardKuang = cardsUimanage.cardKuangArray[i].GetComponent<CardKuang>();
                cardKuang.isSelect = false;
                cardKuang.bg.depth = 1;
                cardKuang.bg1.depth = 6;
                cardKuang.bg2.depth = 6;
                cardKuang.icon.depth = 2;
                cardKuang.cardName.depth = 3;
                cardKuang.cardStarBg.depth = 4;
                cardKuang.cardStarLevel.depth = 5;
            }
            // The chosen slot is then lifted by 200, e.g. bg 1 to 201 and icon 2 to 202, placing
            // it above the backdrop that was just shown.
            isSelect = true;
            bg.depth = bg.depth + 200;
            bg1.depth = bg1.depth + 200;
            bg2.depth = bg2.depth + 200;
            icon.depth = icon.depth + 200;
            cardName.depth = cardName.depth + 200;
            cardStarBg.depth = cardStarBg.depth + 200;
            cardStarLevel.depth = cardStarLevel.depth + 200;
        }
    }

    /// <summary>
    /// 寻找这个卡柜子中的被动技/主动技卡片是否被全部装备
    /// </summary>
    /// <returns></returns>
    public bool FindCardsIsAcitve(bool state)
    {
        bool flag = false;
        for (int i = 0; i < StaticInfo.Setting.pn.cardList.Count; i++)
        {
            if ((StaticInfo.Setting.pn.cardList[i] as Card).CheckCardType == state)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Works on the slot stored at cardKuangArray[index] rather than on this component's own
    /// fields: slots 0 to 2 get "zAdd", 3 to 5 get "bAdd", any other index keeps its sprite, and
    /// the shown name is cleared.
    /// </summary>
    public void removeCard()
    {
        UISprite icon = CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().icon;
        switch (index)
        {
            case 0:
                icon.spriteName = "zAdd";
                break;
            case 1:
                icon.spriteName = "zAdd";
                break;
            case 2:
                icon.spriteName = "zAdd";
                break;
            case 3:
                icon.spriteName = "bAdd";
                break;
            case 4:
                icon.spriteName = "bAdd";
                break;
            case 5:
                icon.spriteName = "bAdd";
                break;
        }

        UILabel cardName = CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().cardName;
        cardName.text = string.Empty;

        icon.MakePixelPerfect();                                                // 设置图片的大小是原图片大小
        icon.transform.localScale = new Vector3(0.743f, 0.668f, 1);             // 恢复图片大小，保持卡框的精度

        RemoveCardEquip();

        // 卸载本地数据
        RemoveLocalInfo(CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().index);
    }

    /// <summary>
    /// Builds an empty-slot record for index; the first entry in StaticInfo.Setting.cardKuangList
    /// with the same index is replaced and the profile saved, otherwise the record is appended to
    /// the list. The slot's star fill is zeroed and its star background hidden as well.
    /// </summary>
    public void RemoveLocalInfo(int index)
    {
        CardKuangInfo info = new CardKuangInfo();
        info.index = index;
        info.isEquip = false;
        info.equipCardId = "-1";

        // Same index-to-sprite rule as removeCard, so the saved icon matches what the slot shows.
        switch (index)
        {
            case 0:
                info.icon = "zAdd";
                break;
            case 1:
                info.icon = "zAdd";
                break;
            case 2:
                info.icon = "zAdd";
                break;
            case 3:
                info.icon = "bAdd";
                break;
            case 4:
                info.icon = "bAdd";
                break;
            case 5:
                info.icon = "bAdd";
                break;
        }

        info.equipCardName = string.Empty;
        info.starLevel = 0;
        info.cardAllInfo = null;
        CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().cardStarLevel.fillAmount = 0f;
        CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().cardStarBg.gameObject.SetActive(false);

        for (int i = 0; i < StaticInfo.Setting.cardKuangList.Count; i++)
        {
            CardKuangInfo cards = (CardKuangInfo)StaticInfo.Setting.cardKuangList[i];
            if (cards.index == index)
            {
                StaticInfo.Setting.cardKuangList[i] = info;
                FileOperation.SaveProfile();
                return;
            }
        }
        StaticInfo.Setting.cardKuangList.Add(info);
    }

    private void RemoveCardEquip()
    {
    }
}
