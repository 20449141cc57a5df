/*
 * Shows the endless-mode start button either alone or beside a slot for a drawn tool. SetRandom
 * with an empty id hides the slot and enlarges the start button. With an id it shows a blank slot
 * and turns on, or loads, a glow effect. It then starts a coroutine that fills the slot's icon,
 * level and text from the challenge item whose id matches, and hides the effect. Init has an empty
 * body.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ContinueBtn : MonoBehaviour 
{

    public GameObject start;
    public GameObject tool;
    public UISprite SprToolIcon;
    public UISprite SprToolLevel;
    public UILabel label;
    /// <summary>
    /// Created on the first SetRandom call that has an id, once "E_UI2_27_1" has loaded; later
    /// calls only reactivate it.
    /// </summary>
    private GameObject Eff_UI2_27_1;

	public void Init(bool active)
    {
    }

    public void SetRandom(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            HasTool(false);
            return;
        }
        HasTool(true);
        // Empty strings give the sprite name "Icon_", hide the level sprite and clear the label,
        // so the slot shows a placeholder until the coroutine fills it.
        SetIconAndLevel(string.Empty, string.Empty, string.Empty);
        if (Eff_UI2_27_1 != null)
        {
            Eff_UI2_27_1.SetActive(true);
        }
        else
        {
            UIPrefabManager.share.LoadEffect("E_UI2_27_1", (k, w) =>
            {
                // Assigned only inside the load callback, which is why the coroutine polls this
                // field instead of using it directly.
                Eff_UI2_27_1 = UITool.CreatGameObjectAssetBundle("E_UI2_27_1", gameObject
                  , new Vector3(300, 300, 300), Vector3.zero);
            }
);//添加光效
        }
        
        // SetStartGameBtn hides Eff_UI2_27_1 after 1 s, or once the effect load has
        // finished.
        StartCoroutine(SetStartGameBtn(id));
    }
    public void HasTool(bool hasTool)
    {
        if (hasTool)
        {
            start.transform.localScale = Vector3.one;
            start.transform.localPosition = Vector3.zero;
            tool.SetActive(true);
        }
        else
        {
            tool.SetActive(false);
            // Without a tool the start button grows to 1.2 scale and moves 12 units up; with a
            // tool it goes back to scale 1 at the origin.
            start.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            start.transform.localPosition = new Vector3(0f, 12f, 0f);
        }
    }

    private IEnumerator SetStartGameBtn(string id)
    {
        yield return new WaitForSeconds(1f);
        // Every entry is checked, so if two share the id the last one wins; with no match the
        // placeholder from SetRandom stays.
        for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeItem.Count; i++)
        {
            if (id == StaticInfo.MyChallengeConfig.challengeItem[i].id)
            {
                SetIconAndLevel(
                    StaticInfo.MyChallengeConfig.challengeItem[i].type.ToString(),
                    StaticInfo.MyChallengeConfig.challengeItem[i].grade.ToString(),
                    StaticInfo.MyChallengeConfig.challengeItem[i].desc);
            }
        }
        while (Eff_UI2_27_1 == null)
        {
            yield return null;
        }
        Eff_UI2_27_1.SetActive(false);
    }

    private void SetIconAndLevel(string icon, string level,string dec)
    {
        // Names come from the config values, e.g. type 1014 and grade 3 give "Icon_1014" and
        // "Level_3".
        SprToolIcon.spriteName = "Icon_" + icon;
        if (string.IsNullOrEmpty(level))
        {
            SprToolLevel.gameObject.SetActive(false);
        }
        else
        {
            SprToolLevel.spriteName = "Level_" + level;
            SprToolLevel.gameObject.SetActive(true);
        }
        label.text = dec;
    }
}
