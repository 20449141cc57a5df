/*
 * Fills one gift item cell with an icon and text, plus an optional top banner showing either a
 * star fill or a level sprite.
 */
using UnityEngine;
public class GiftBagItem : MonoBehaviour
{
	
	public UISprite icon;
     public UILabel content;
	
	public UISprite start;
	public UISprite level;
	public GameObject TopBg;
    public void SetSpriteName(string name, string content)
    {
        this.icon.spriteName = name;
        this.content.text = content;
    }
	
	public void SetEffStar(int level)
	{
		TopBg.SetActive(true);
		start.gameObject.SetActive(true);
		// Each level fills a fifth of the star sprite, so level 5 fills it completely.
		start.fillAmount = 0.200f * level;
	}
	
	public void SetEffLevel(string levelvalue)
	{
		TopBg.SetActive(true);
		level.gameObject.SetActive(true);
		this.level.spriteName = levelvalue;
	}
}
