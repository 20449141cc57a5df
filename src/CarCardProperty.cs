/*
 * Turns equipped cards into per-type bonus values. Each card carries up to three type-name/value
 * pairs. Each non-empty pair is mapped by name to a CardsType, recorded once in curCardsTypes, and
 * its value stored. Values are kept per type rather than per card, so a later card of the same
 * type replaces the earlier value, and deleting any card carrying that type clears it. The getters
 * return the stored values, some scaled by a caller-supplied amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarCardProperty
{

    public enum CardsType
    {
        Destory,
        Overtake,
        Pickup,
        Acc,
        Control,
        SpeedAdd,
        AccAdd,
        DefenseAdd,
        HpAdd,
        AttackAdd,
        SpeedLoss
    }

    private float DestoryValue = 0;
    private float OvertakeValue = 0;
    private float PickupValue = 0;
    private float AccValue = 0;
    private float ControlValue = 0;
    private float SpeedAddValue = 0;
    private float AccAddValue = 0;
    private float DefenseAddValue = 0;
    private float HpAddValue = 0;
    private float AttackAddValue = 0;
    private float SpeedLossValue = 0;

    /// <summary>
    /// Lists each active card type once, in the order its first card added it.
    /// </summary>
    public List<CardsType> curCardsTypes { get; set; }


    public CarCardProperty()
    {
        curCardsTypes = new List<CardsType>();
    }
    public CarCardProperty(List<Card> cardList)
    {
        curCardsTypes = new List<CardsType>();
        for( int i = 0; i < cardList.Count; ++i ){
            Card cards = cardList[i];
            // A null type string also passes this test but matches no case in InitCardsType, so it
            // is ignored like an empty one.
            if (cards.baseType != string.Empty)
            {
                InitCardsType(cards.baseType, cards.baseValue);
            }
            if (cards.extraType1 != string.Empty)
            {
                InitCardsType(cards.extraType1, cards.extraValue1);
            }
            if (cards.extraType2 != string.Empty)
            {
                InitCardsType(cards.extraType2, cards.extraValue2);
            }
        }
    }

    /// <summary>
    /// Adds a single card after construction, following the same rules as the list constructor.
    /// </summary>
    public void InitCard(Card cards)
    {
        if (cards.baseType != string.Empty)
        {
            InitCardsType(cards.baseType, cards.baseValue);
        }
        if (cards.extraType1 != string.Empty)
        {
            InitCardsType(cards.extraType1, cards.extraValue1);
        }
        if (cards.extraType2 != string.Empty)
        {
            InitCardsType(cards.extraType2, cards.extraValue2);
        }
    }
    /// <summary>
    /// Deletion goes by type name only. The card's values are not used, and its types are removed
    /// even if another card still supplies them.
    /// </summary>
    public void DeleteCards(Card cards)
    {
        if (cards.baseType != string.Empty)
        {
            DeleteCardsType( cards.baseType );
        }
        if (cards.extraType1 != string.Empty)
        {
            DeleteCardsType(cards.extraType1 );
        }
        if (cards.extraType2 != string.Empty)
        {
            DeleteCardsType(cards.extraType2 );
        }
    }
    void InitCardsType(string type, float value)
    {
        // Type names are matched exactly and case-sensitively, and an unknown name is ignored. The
        // Contains check keeps each type in the list once while the value is overwritten:
        // "overtake" 0.1 followed by "overtake" 0.2 leaves 0.2.
        switch( type ) {
            case "destory":
                if (!curCardsTypes.Contains(CardsType.Destory))
                {
                    curCardsTypes.Add(CardsType.Destory);
                }
                DestoryValue = value;
                break;

            case "overtake":
                if (!curCardsTypes.Contains(CardsType.Overtake))
                {
                    curCardsTypes.Add(CardsType.Overtake);
                }
                OvertakeValue = value;
                break;

            case "pickup":
                if (!curCardsTypes.Contains(CardsType.Pickup))
                {
                    curCardsTypes.Add(CardsType.Pickup);
                }	                
                PickupValue = value;
		        break;
		        
		    case "acc":
		        if( !curCardsTypes.Contains(CardsType.Acc) ) {
		            curCardsTypes.Add(CardsType.Acc);
		        }
                AccValue = value;
		        break;
		        
		    case "control":
		        if( !curCardsTypes.Contains(CardsType.Control) ) {
		            curCardsTypes.Add(CardsType.Control);
		        }
		        ControlValue = value;
		        break;
		        
		    case "speedAdd":
		        if( !curCardsTypes.Contains(CardsType.SpeedAdd) ) {
		            curCardsTypes.Add(CardsType.SpeedAdd);
		        }
		        SpeedAddValue = value;
		        break;
		        
		    case "accAdd":
		        if( !curCardsTypes.Contains(CardsType.AccAdd) ) {
		            curCardsTypes.Add(CardsType.AccAdd);
		        }
		        AccAddValue = value;
		        break;
		        
		    case "attackAdd":
		        if( !curCardsTypes.Contains(CardsType.AttackAdd) ) {
		            curCardsTypes.Add(CardsType.AttackAdd);
		        }
		        AttackAddValue = value;
		        break;
		        
		    case "defenseAdd":
		        if( !curCardsTypes.Contains(CardsType.DefenseAdd) ) {
		            curCardsTypes.Add(CardsType.DefenseAdd);
		        }
		        DefenseAddValue = value;
		        break;
		        
		    case "hpAdd":
		        if( !curCardsTypes.Contains(CardsType.HpAdd) ) {
		            curCardsTypes.Add(CardsType.HpAdd);
		        }
		        HpAddValue = value;
		        break;
		        
		    case "speedLoss":
		        if( !curCardsTypes.Contains(CardsType.SpeedLoss) ) {
		            curCardsTypes.Add(CardsType.SpeedLoss);
		        }
		        SpeedLossValue = value;
		        break;

        }
    }

    void DeleteCardsType(string type)
    {
        // Removing an absent type leaves the list unchanged but still sets that value to 0.
        switch (type)
        {
            case "destory":
                curCardsTypes.Remove(CardsType.Destory);
                DestoryValue = 0;
                break;

            case "overtake":
                curCardsTypes.Remove(CardsType.Overtake);
                OvertakeValue = 0;
                break;

            case "pickup":
                curCardsTypes.Remove(CardsType.Pickup);
                PickupValue = 0;
                break;

            case "acc":
                curCardsTypes.Remove(CardsType.Acc);
                AccValue = 0;
                break;

            case "control":
                curCardsTypes.Remove(CardsType.Control);
                ControlValue = 0;
                break;

            case "speedAdd":
                curCardsTypes.Remove(CardsType.SpeedAdd);
                SpeedAddValue = 0;
                break;

            case "accAdd":
                curCardsTypes.Remove(CardsType.AccAdd);
                AccAddValue = 0;
                break;

            case "attackAdd":
                curCardsTypes.Remove(CardsType.AttackAdd);
                AttackAddValue = 0;
                break;

            case "defenseAdd":
                curCardsTypes.Remove(CardsType.DefenseAdd);
                DefenseAddValue = 0;
                break;

            case "hpAdd":
                curCardsTypes.Remove(CardsType.HpAdd);
                HpAddValue = 0;
                break;

            case "speedLoss":
                curCardsTypes.Remove(CardsType.SpeedLoss);
                SpeedLossValue = 0;
                break;

        }
    }




    /// <summary>
    /// Scales the stored factor by max: a value of 0.2 with max 50 returns 10. Without such a card
    /// the value is 0, and so is the result.
    /// </summary>
    public float GetDestoryValue(float max)
    {
        return (DestoryValue * max);
    }
    public float GetOvertakeValue(float max)
    {
        return (OvertakeValue * max);
    }
    public float GetPickupValue(float max)
    {
        return (PickupValue * max);
    }
    /// <summary>
    /// The acc, accAdd, speedAdd, defenseAdd, hpAdd and attackAdd values are returned as stored,
    /// unscaled.
    /// </summary>
    public float GetAccValue()
    {
        return AccValue;
    }
    public float GetAccAddValue()
    {
        return AccAddValue;
    }
    public float GetControlValue()
    {
        // The stored control value is divided by 50, so 25 returns 0.5.
        return (ControlValue / 50);
    }
    public float GetSpeedAddValue()
    {
        return SpeedAddValue;
    }
    public float GetDefenseAddValue()
    {
        return DefenseAddValue;
    }
    public float GetHpAddValue()
    {
        return HpAddValue;
    }
    public float GetAttackAddValue()
    {
        return AttackAddValue;
    }
    public float GetSpeedLossValue(float value)
    {
        // Like the destroy, overtake and pickup getters, multiplies the stored value by its
        // argument.
        return (SpeedLossValue * value);
    }
}
