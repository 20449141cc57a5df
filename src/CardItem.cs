/*
 * Handles one entry in a card list on a card-equip screen. A click first refuses the card if any
 * slot's name label already matches this entry's name. Otherwise it toggles this entry's equip
 * flag and writes its icon, name, stars, id and type into each slot marked as selected. For each
 * such slot it finds the matching record in the player's card list, reports its use with the slot
 * position, moves the record into the slot and saves the slot. Finally it closes the top panel and
 * its dark background.
 */
using System;
using UnityEngine;

public class CardItem : MonoBehaviour
{
    public string id;
    public UISprite icon;
    public int type;
    public float OneValue;
    public float TwoValue;
    public UILabel name;
    public UILabel depicts;
    public UILabel num;
    public UISprite star;
    public int starNum;
    public bool isEquip;
    public UISprite selectKuangSpr;
    public UISprite Background;
    public UISprite numBg;
    public UITable father;
    int lastType = -1;

	public CardItem()
	{
	}
	
	private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Reacts only to a successful connection carrying CMD_USECARD; it casts the payload to
    /// NET_USE_CARD and logs its uid, and ignores every other state and command.
    /// </summary>
    private void CallBack(short cmd, NetState state, object obj)
    {
        switch (state)
        {
            case NetState.ConnectionSuccess:
                switch (cmd)
                {
                    case CMD.CMD_USECARD:
                        NET_USE_CARD data = (NET_USE_CARD)obj;
                        Debug.Log("使用了卡牌编号为"+data.uid);
                            break;
                }
                break;
            default:
                break;
        }
    }
	
	public void thisKuangHave()
	{
	}
	
	public void clickTopKuangBtn()
	{
		// The duplicate test compares displayed name text, not ids; on a match it shows a tip and
		// returns before any flag or slot changes.
		for (int i = 0; i < CardsEquipUIManage.Instance.cardKuangArray.Length; i++)
		{
			if (CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().cardName.text.Equals(name.text))
			{
				NetworkMono.Show("确定", "已装备了同类型的卡牌!", new NetTip.DelegateButtonClick(thisKuangHave));
				return;
			}
		}
		
		if (!isEquip)
		{
			// Clears the flag on every CardItem under the shared table (this one included) so that
			// at most one entry stays marked.
			CardItem[] componentsInChildren = father.GetComponentsInChildren<CardItem>();
			for (int j = 0; j < componentsInChildren.Length; j++)
			{
				componentsInChildren[j].isEquip = false;
			}
			isEquip = true;
		}
		else
		{
			isEquip = false;
		}

        for (int i = 0; i < CardsEquipUIManage.Instance.cardKuangArray.Length; i++)
        {
            if (CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().isSelect)
            {
                UISprite component = CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().icon;
                component.spriteName = icon.spriteName;
                UILabel component2 = CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().cardName;
                component2.text = name.text;
                UISprite component3 = CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().cardStarLevel;
                // Stars fill a fifth each, so 3 stars give a fill of 0.6.
                component3.GetComponent<UISprite>().fillAmount = starNum / 5f;
                CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().starNum = starNum;
                CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().id = id;
                CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().type = type;
                CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().isEquip = true;
                component.MakePixelPerfect();
                // MakePixelPerfect resizes the icon to its sprite's native size, so this fixed
                // scale must come after it.
                component.transform.localScale = new Vector3(0.743f, 0.668f, 1f);
                equipCard();
                // The record whose CARDID equals this entry's id is sent to useCard with the
                // slot's array position as a string, stored on the slot and removed from the
                // player's list.
                for (int j = 0; j < StaticInfo.Setting.pn.cardList.Count; j++)
                {
                    if (((Card)StaticInfo.Setting.pn.cardList[j]).CARDID.Equals(id))
                    {
                        CardsEquipUIManage.Instance.useCard(((Card)StaticInfo.Setting.pn.cardList[j]).CARDID, i.ToString());
                        Debug.Log("---------------------------------" + ((Card)StaticInfo.Setting.pn.cardList[j]).CARDID);
                        CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().cardAllInfo = ((Card)StaticInfo.Setting.pn.cardList[j]);
                        StaticInfo.Setting.pn.cardList.RemoveAt(j);
                    }
                }
                // Saves with the slot's own index field and whatever cardAllInfo the slot holds,
                // even if no record matched above.
                saveLocalInfo(CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().index, CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().cardAllInfo);
            }
        }
		CardsEquipUIManage.Instance.topKuang.SetActive(false);
		CardsEquipUIManage.Instance.blackBg.SetActive(false);
	}
	
	public void equipCard()
	{
		if (lastType != type)
		{
			lastType = type;
		}
	}
	
	/// <summary>
	/// Builds a new slot record and also uses index to address cardKuangArray, so index must match
	/// the slot's array position. An existing entry with the same index is replaced and the profile
	/// is saved. A new index is appended without calling SaveProfile.
	/// </summary>
	public void saveLocalInfo(int index, Card card)
	{
		CardKuangInfo cardKuangInfo = new CardKuangInfo();
		cardKuangInfo.index = index;
		cardKuangInfo.isEquip = true;
		cardKuangInfo.equipCardId = id;
		cardKuangInfo.icon = icon.spriteName;
		cardKuangInfo.equipCardName = name.text;
		cardKuangInfo.starLevel = starNum;
        cardKuangInfo.cardAllInfo = card;
        CardsEquipUIManage.Instance.cardKuangArray[index].GetComponent<CardKuang>().cardStarBg.gameObject.SetActive(true);
		for (int i = 0; i < StaticInfo.Setting.cardKuangList.Count; i++)
		{
			CardKuangInfo cardKuangInfo2 = (CardKuangInfo)StaticInfo.Setting.cardKuangList[i];
			if (cardKuangInfo2.index == index)
			{
				StaticInfo.Setting.cardKuangList[i] = cardKuangInfo;
				FileOperation.SaveProfile();
				return;
			}
		}
		StaticInfo.Setting.cardKuangList.Add(cardKuangInfo);
	}
}
