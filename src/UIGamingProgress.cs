/*
 * Updates the HUD bars: HP on the right with "cur/max" text, the left single bar with its current
 * value, and a rage bar. InitNuqi hides the left display and shows the empty rage bar in its
 * place.
 */
using UnityEngine;

public class UIGamingProgress : MonoBehaviour
{
    public UILabel LabLeftValue;    //左侧单体进度
    public UILabel LabRightValue;   //右侧hp
    public UILabel LabLeftTitle;
    public UILabel LabRightTitle;

    public UISprite SprLeft;    //左侧单体进度
    public UISprite SprRight;   //右侧hp

    public GameObject DanqiObj;    //单体
    public UISprite nuquk;          //愤怒槽
    public GameObject nuqiObj;      //怒气
    public UISprite nuqiValue;

    /// <summary>
    /// 设置血量
    /// </summary>
    public void SetHp(float cur, float max)
    {
        // Text values are truncated, not rounded. For cur 37.8 and max 120, the fill is 0.315 and
        // the text reads "37/120".
        SprRight.fillAmount = cur / max;
        LabRightValue.text = ((int)cur) + "/" + ((int)max);
    }
    /// <summary>
    /// 设置单体
    /// </summary>
    public void SetDanqi(float cur, float max)
    {
        SprLeft.fillAmount = cur / max;
        LabLeftValue.text = ((int)cur).ToString();
    }
    //初始化怒气
    public void InitNuqi()
    {
        DanqiObj.SetActive(false);
        SprLeft.gameObject.SetActive(false);
        nuqiObj.SetActive(true);
        nuqiValue.fillAmount = 0.0f;
        
    }
    public void setNuQiValue(float v)
    {
         // The value is taken out of 100: 45 gives a fill of 0.45.
         nuqiValue.fillAmount = v / 100.0f;
    }
    
}
