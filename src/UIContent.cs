/*
 * Holds shared UI constants. UIColour provides Color values and NGUI colour-tag strings for
 * labels, and UIContent stores fixed display texts as string constants. Its Start and Update are
 * empty.
 */
using UnityEngine;

public class UIColour
{
    public static Color COLOR_WHITE = new Color(1f, 1f, 1f);
    public static Color COLOR_BLACK = new Color(0, 0, 0);
    public static Color COLOR_RED = new Color(1f, 0, 0);

    /// <summary>
    /// Components are given as 0–255 values divided by 255, so 15f / 255 is about 0.059.
    /// </summary>
    public static Color SHADOW_HP_ADD_GREEN = new Color(15f / 255, 143f / 255, 21f / 255);
    public static Color SHADOW_HP_SUB_RED = new Color(145f / 255, 0 / 255, 0 / 255);
    public static Color SHADOW_DANQI_ADD_BLUE = new Color(6f / 255, 145f / 255, 230f / 255);


    /// <summary>
    /// These are NGUI inline colour tags in [RRGGBB] form, written in front of label text.
    /// </summary>
    public const string WHITE = "[FFFFFF]";
    public const string HP_ADD_GREEN = "[9AFFA1]";
    public const string HP_SUB_RED = "[FF898A]";
    public const string DANQI_ADD_BLUE = "[B2EFFF]";
}

public class UIContent : MonoBehaviour
{ 
    public const string challengeTitle = "挑战胜利！快领取你的战利品吧";
    public const string challengContent = "通过第15关就能获得进军联网赛事的资格！与来自世界各地的高手过招，赢取超赞丰厚奖励吧！";
    public const string newTitle = "      新手大礼包";
    public const string newGift = "感谢亲支持我们的游戏！ 小小礼品不成敬意~";


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
