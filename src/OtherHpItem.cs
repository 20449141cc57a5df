/*
 * Controls one health bar item. Its setters change the fill, icon, name and visibility, and
 * FixedUpdate turns the name plate toward the follow camera by comparing z positions.
 */
using UnityEngine;

public class OtherHpItem : MonoBehaviour
{


    public GameObject hpParent;
    public GameObject lookAtNameObj { get; set; }
    public UISprite otherXueTiao;
    public GameObject otherXueObj;
    public GameObject playerNameObj;
    public UILabel playerName;
    public UISprite icon;
    public UILabel hpLabel;
    /// <summary>
    /// Cached on the first setXueValue call so that later calls skip GetComponent.
    /// </summary>
    UISprite otherXueTiaoUISprite;


    void Start() { 
    }

    /// <summary>
    /// Only z is compared: a camera beyond the plate in z gives yaw 0, otherwise yaw 180, so the
    /// text faces a camera either in front or behind.
    /// </summary>
    void FixedUpdate()
    {
        if (playerNameObj != null)
        {
            if (StaticInfo.brain.cameraFollow.transform.position.z > playerNameObj.transform.position.z)
            {
                playerNameObj.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                playerNameObj.transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }
    }
    /// <summary>
    /// 设置血量填充
    /// </summary>
    /// <param name="num"></param>
    public void setXueValue(float num)
    {
        // num is written as the fill fraction, so 0.25 shows a quarter bar.
        if (otherXueTiaoUISprite == null)
        {
            otherXueTiaoUISprite = otherXueTiao.GetComponent<UISprite>();
        }   
        otherXueTiaoUISprite.fillAmount = num;
    }

    /// <summary>
    /// 设置怪物或NPC的头像
    /// </summary>
    /// <param name="iconName"></param>
    public void setIcon(string iconName)
    {
        icon.GetComponent<UISprite>().spriteName = iconName;
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="name"></param>
    public void setName(string name)
    {
        playerName.text = name;
    }

    /// <summary>
    /// 激活
    /// </summary>
    /// <param name="b"></param>
    public void ActiveHpParent(bool b)
    {
        hpParent.SetActive(b);
    }

}
