/*
 * Fills one row of the helper list from a Rank record: name, score bonus, avatar, car sprite, and
 * a price or resting state. The price or state comes from comparing helpCount with the
 * challengeHelp config. SetClickCallback binds a click only when SetInfo has found the helper
 * available, so SetInfo must run first. SetSelete and SetUnSelete swap the background between two
 * atlases.
 */
using UnityEngine;

public class UIHelpBar : MonoBehaviour
{
	
    //大图集
    public UIAtlas Public_2Atlas;
    //新无尽之海图集
    public UIAtlas NewEndlessAtlas;
    //玩家头像
    public UISprite SprPlayerIcon;
    //玩家消耗图标
    public UISprite SprPriceIcon;
    //玩家战车图标
    public UISprite SprCarIcon;
    //背景框
    public UISprite SprBackGround;

    //玩家姓名
    public UILabel LabPlayerName;
    //玩家描述
    public UILabel LabPlayerFunction;
    //玩家消耗数值
    public UILabel LabPriceValue;
    public bool isCurrentHelp;
    //僚机的ID
    [HideInInspector]
    public string ID;
    //方便取父级区分层级
    [HideInInspector]
    public Transform M_Transform;
    /// <summary>
    /// Stays false until SetInfo runs, so SetClickCallback called earlier binds nothing.
    /// </summary>
    private bool _isHelp = false;//僚机是否被锁

    void Awake()
    {
        M_Transform = gameObject.transform;
    }
    /// <summary>
    /// 设置选中状态
    /// </summary>
    public void SetSelete()
    {
        SprBackGround.atlas = NewEndlessAtlas;
        // Background sprite names have the form "Wujin_<name>". Selection also switches the atlas,
        // because the two sprites live in different atlases.
        SprBackGround.spriteName = string.Format("Wujin_{0}", "zhuzhanxuanzhong");
    }
    /// <summary>
    /// 设置未选中状态
    /// </summary>
    public void SetUnSelete()
    {
        SprBackGround.atlas = Public_2Atlas;
        SprBackGround.spriteName = string.Format("Wujin_{0}", "haoyoulan");
    }
    /// <summary>
    /// 设置点击响应事件
    /// </summary>
    /// <param name="callback"></param>
    public void SetClickCallback(UIEventListener.VoidDelegate callback)
    {
        if (_isHelp)
        {
            BtnCallBack.SetCallBack(gameObject, callback);
        }
    }
    /// <summary>
    /// 设置战车信息
    /// </summary>
    /// <param name="rank"></param>
    public void SetInfo(Rank rank)
    {
        LabPlayerName.text = rank.name;
        // A bonus of 0 shows the no-score text. Otherwise it is shown as a percentage, e.g. 0.15
        // becomes "积分加成15%".
        LabPlayerFunction.text = rank.addition == 0 ? "暂无积分" : "积分加成" + rank.addition.ToString("0%");
        SprPlayerIcon.spriteName = "tx" + rank.avatar;
        SprCarIcon.spriteName = EndlessConfig.GetFileName(
            rank.carPrefab, 
            EndlessConfig.GetNumberLevelByCarScale(rank.initScale),
            EndlessConfig.GetNumberLevelByCarScale(rank.pcarGrade));
		Debug.Log("rank.uid  "+rank.uid );
        // SetInfo resets the row to unselected, so selection must be reapplied after any refill.
        SetUnSelete();
		
        // When helpCount equals the number of challengeHelp tiers, the helper is resting. The
        // label moves to x 225, the price icon is hidden and clicks stay unbound.
        if (rank.helpCount == StaticInfo.MyChallengeConfig.challengeHelp.Count)
        {
            LabPriceValue.text = "休息中";
            LabPriceValue.transform.localPosition = new Vector3(225f, -2f);
            _isHelp = false;
            SprPriceIcon.gameObject.SetActive(_isHelp);
        }
        else
        {
            _isHelp = true;
            if (rank.helpCount == -1)//免费
            {
                LabPriceValue.text = "免费";
                SprPriceIcon.gameObject.SetActive(false);
            }
            else
            {
                // Otherwise helpCount indexes a tier, and its first cost is split on '='. For a
                // cost "A=20" the label shows 20 and the icon comes from ModelPropType["A"].
                string[] gift = StaticInfo.MyChallengeConfig.challengeHelp[rank.helpCount].cost[0].Split('=');
                LabPriceValue.text = gift[1];
                SprPriceIcon.spriteName = StaticInfo.ModelPropType[gift[0]].PropIConName;
                SprPriceIcon.gameObject.SetActive(true);
            }
        }
        isCurrentHelp = rank.isCurrentHelp;
        // ID holds the player's uid, not a tool id.
        ID = rank.uid;
    }
}
