/*
 * Shows a copy of a reward's icon, with its name, type and description, over a large cover.
 * Clicking the cover or the background plays a sound and runs Callback every time. The tip
 * destroys itself only after SetCanClick has been called.
 */
using System;
using UnityEngine;

public class UIRewardDetailTip : MonoBehaviour
{
    public UISprite SprBg;
    public UILabel LabName;
    public UILabel LabType;
    public UILabel LabIntroduce;
    public GameObject RewardContainer;
    public Transform TransformLeftEff;
    public Transform TransformRightEff;

    [HideInInspector]
    public GameObject RewardObj;

    [HideInInspector]
    public Action Callback;

    private bool _isClick;
    
    private void Start()
    {
        CommonCover cover = new CommonCover(gameObject);
        // The cover sits below the tip at depth -2 and spans 2500 by 2500, so clicks around the
        // tip reach CloseCallback.
        cover.SetDepth(-2);
        cover.SetCoverSize(2500, 2500);
        cover.SetClick(CloseCallback);
        cover.OpenNotDepth();
        
        BtnCallBack.SetCallBack(SprBg.gameObject, CloseCallback);
        // Places the two effects 2 units inside the top-left and bottom-right corners. >> 1 halves
        // with integer division, so a 301-wide sprite gives x = -148 and 148.
        TransformLeftEff.localPosition = new Vector3(-(SprBg.width >> 1) + 2, (SprBg.height >> 1) - 2, 0);
        TransformRightEff.localPosition = new Vector3((SprBg.width >> 1) - 2, -(SprBg.height >> 1) + 2, 0);
        // Start resets this flag, so SetCanClick only takes effect when called after Start.
        _isClick = false;
    }

    public void SetCanClick()
    {
        _isClick = true;
    }

    /// <summary>
    /// 设置道具
    /// </summary>
    public void SetRewardObj(GameObject rewardObj)
    {
        RewardObj = Instantiate(rewardObj) as GameObject;
        RewardObj.transform.parent = RewardContainer.transform;
        RewardObj.transform.localPosition = Vector3.zero;
        RewardObj.transform.localScale = Vector3.one;
    }
    
    /// <summary>
    /// 设置信息
    /// </summary>
    public void SetInfo(string name, string type, string introduce)
    {
        LabName.text = name;
        LabType.text = type;
        LabIntroduce.text = introduce;
    }

    public void SetLayer(string name)
    {
        UITool.setGameObjectChildLayer(gameObject, name);
    }

    private void CloseCallback(GameObject obj)
    {

        StaticInfo.UIMusicSource.PlayEffect(50);

        if (Callback != null)
        {
            Callback();
        }

        if (_isClick)
        {
            Destroy(gameObject);
        }
    }
}
