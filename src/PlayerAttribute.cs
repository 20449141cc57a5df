/*
 * Holds public references to profile UI elements, meant to be set in the Unity inspector: icon,
 * name, VIP and sex sprites, car, cards, assistant, weapon and their detail popups. It has no
 * methods, so any behaviour lives in scripts that read these fields.
 */
using UnityEngine;

public class PlayerAttribute : MonoBehaviour
{
    public UISprite PlayerIcon;
    public UILabel PlayerName;
    public UISprite PlayerVip_1;
    public UISprite PlayerVip_2;
    public UISprite PlayerSex;
    /// <summary>
    /// The arrays are fixed in the inspector. Nothing here checks their lengths against each other.
    /// </summary>
    public UISprite[] Score;

    public UISprite CarLevel;
    public UILabel CarName;
    public UISprite[] Card;
    public UISprite[] CardIcon;
    public UILabel[] CardLevelLabel;

    public GameObject Assistant;
    public GameObject Weapon;
    public GameObject WindowClose;
    public GameObject CarMode;
    public GameObject Window;
    public UISprite Button_AssistantIcon;
    public UILabel Button_AssistantName;
    public UISprite Button_WeaponIcon;
    public UILabel Button_WeaponName;

    public GameObject Card1;
    public GameObject Card2;
    public GameObject Card3;

    /// <summary>
    /// Fields ending in _Window belong to the card, weapon and girl popups and sit beside their
    /// close buttons.
    /// </summary>
    public GameObject CardWindown;

    public UISprite CardIcon_Window;
    public UILabel CardNameLevel_Window;
    public UILabel Carduse_Window;
    public UILabel CardValue1_Window;
    public UILabel CardValue2_Window;
    public GameObject CardClose_Window;

    public UISprite WeapIcon_Window;
    public UILabel WeaponNameLevel_Window;
    public UILabel WeaponDes_Window;
    public GameObject WeaponClose_Window;
    public GameObject WeaponWindow;

    public UISprite GirlIcon_Window;
    public UILabel GirlLevel_Window;
    public UILabel GirlName_Window;
    public UILabel GirlDes_Window;
    public GameObject GirlClose_Window;
    public GameObject GirlWindow;

    public GameObject SenceCamera;

    public GameObject CardStar1;
    public GameObject CardStar2;
}
