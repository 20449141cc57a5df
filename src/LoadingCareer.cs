/*
 * Fills a loading screen for the current game mode. Start shows one random tip in two labels. It
 * then calls setLevelMission, which switches among the mission, boss/endless and arena panels and
 * fills in their pictures, texts or player names. setLevelMission reads mode, guide and level data
 * from StaticInfo, and during the first guide step it also writes the level index and mode back.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingCareer : MonoBehaviour
{
    public GameObject mission1;
	public GameObject mission2;
    public GameObject mission3;
	public GameObject mission4;
    /// <summary>
    /// Rebuilt in Start from mission1 to mission3, which replaces any value set in the scene;
    /// setLevelMission puts mission tip i into entry i.
    /// </summary>
    public List<GameObject> missionList;
	public UILabel littleSkill;
    public UISprite kindPic;

    public GameObject bossText;
    public GameObject missioinObj;
    public GameObject jjcObj;
    public GameObject norMode;
    public GameObject newMode;

    public UILabel newlittleSkill;
    public UISprite myHead;
    public UISprite otherHead;
    public UILabel myName;
    public UILabel otherName;
    //动画部分
    public GameObject father1;
    public GameObject father2;
    public GameObject particle1;
    public GameObject particle2;

	/// <summary>
	/// Holds 51 entries: 17 tips and loading jokes, then a 17-tip block that appears twice, so each
	/// repeated tip is twice as likely to be drawn as one from the first block.
	/// </summary>
	string[] littleSkillTips ={"进阶氮气后才能在游戏中开启2、3档氮气哦~",
		"体力可以通过和好友互动获得哦！",
		"快速进阶三级氮气，直奔终点毫无压力！",
		"氮气进阶需要将氮气的3种属性全部强化到满级~",
		"赛车进阶需要将赛车的4种属性全部强化到满级~",
		"强化武器后击败敌人更轻松！",
		"装备卡牌可提供大量属性加成！",
		"卡牌的附加属性在卡牌进阶后才会提升~",
		"美女副驾驶拥有超强技能~",		
		"快快雇佣美女副驾~男女搭配，比赛不累！ ",
		"更换轮胎中…",
		"调戏副驾驶中…",
		"正在将卡牌擦的锃亮…",
		"正在维护火力系统…",
		"给军火老板使眼色中…",
		"给路过的美女打口哨中…",
		"对路过的保安队员竖中指中…",

		"成为VIP可提升体力上限哦",
		"成为VIP可增加体力的购买次数哦",
		"购买的体力可以超过体力上限哦",
		"赛车、武器的进阶材料都可在精英难度中获得！",
		"缺金币吗？快去玩无尽模式吧！",
		"讨伐世界BOSS，守卫自由之城，赢取高额奖金！",
		"参与联网模式，和世界各地的顶级车手一较高下！",
		"卡牌强化到20级可开启附加属性一！",
		"卡牌强化到45级可开启附加属性二！",
		"卡牌的附加属性星级越高，属性越强力！",
		"成为VIP可增加竞技场的挑战次数哦",
		"无尽模式排名越高，每周奖励越丰富！",
		"不知道干什么？快去看看每日任务吧！",
		"上千成就等你来挑战！",
		"大部分奖励都会通过消息发送给玩家",
		"想在无尽模式取得高分吗？快使用专属道具吧！",
		"好友助战能让你在无尽模式中跑的更远！",		
		" 成为VIP可提升体力上限哦",
		"成为VIP可增加体力的购买次数哦",
		"购买的体力可以超过体力上限哦",
		"赛车、武器的进阶材料都可在精英难度中获得！",
		"缺金币吗？快去玩无尽模式吧！",
		"讨伐世界BOSS，守卫自由之城，赢取高额奖金！",
		"参与联网模式，和世界各地的顶级车手一较高下！",
		"卡牌强化到20级可开启附加属性一！",
		"卡牌强化到45级可开启附加属性二！",
		"卡牌的附加属性星级越高，属性越强力！",
		"成为VIP可增加竞技场的挑战次数哦",
		"无尽模式排名越高，每周奖励越丰富！",
		"不知道干什么？快去看看每日任务吧！",
		"上千成就等你来挑战！",
		"大部分奖励都会通过消息发送给玩家",
		"想在无尽模式取得高分吗？快使用专属道具吧！",
		"好友助战能让你在无尽模式中跑的更远！"};

    void OnDestroy()
    {

    }

	void Awake () {
      	
    }

	// Use this for initialization
	void Start () {
		missionList = new List<GameObject>();
		missionList.Add(mission1);
		missionList.Add(mission2);
		missionList.Add(mission3);
		// The int overload of Random.Range excludes 51, so rand is 0 to 50, which covers every
		// index of the array; both labels get the same tip.
		int rand= Random.Range(0, 51);
		littleSkill.text = littleSkillTips[rand];
        newlittleSkill.text = littleSkillTips[rand];
        // Needs missionList filled first, since the normal-mode branch reads it by index.
        setLevelMission();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setLevelMission()
	{
        // Modes with no case here leave every panel as it was in the scene.
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.NewBie:
            case StaticInfo.ModelType.Common:
               
                missioinObj.SetActive(true);
                bossText.SetActive(false);
                jjcObj.SetActive(false);
                //如果是新手
                if (StaticInfo.GuideStep.Equals("1"))
                {
                    norMode.SetActive(true);
                    newMode.SetActive(false);
                	StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;
                    StaticInfo.GameModel = StaticInfo.ModelType.NewBie;

                   
                }
                else
                {

                    norMode.SetActive(false);
                    newMode.SetActive(true);
                    // The picture depends only on whether a guide manager exists: loading_2 if it
                    // does, loading_1 if not.
                    if (StaticInfo.playerguideManage != null)
                    {
                        
                        kindPic.spriteName = "loading_2";
                    }
                    else
                    {
                        kindPic.spriteName = "loading_1";
                        
                    }
                    ModelLevelData md = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
                    // Row i is activated and given tip i, so a level with more than three tips
                    // throws ArgumentOutOfRangeException; rows past the tip count are not hidden
                    // here and keep their scene state.
                    for (int i = 0; i < md.MissionTip.Length; i++)
                    {

                        GameObject tip = missionList[i];

                        tip.SetActive(true);
                        tip.GetComponentInChildren<UILabel>().text = md.MissionTip[i];
                            
                    }

                }
                break;
            // Boss and the two challenge modes share one layout: the mission and arena panels are
            // hidden, and bossText is shown with a mode-specific text and picture.
            case StaticInfo.ModelType.Boss:
                 norMode.SetActive(false);
                 newMode.SetActive(true);
                 missioinObj.SetActive(false);
                 jjcObj.SetActive(false);
                 bossText.SetActive(true);
                 bossText.GetComponentInChildren<UILabel>().text = "将你的爱车调整到最佳状态，然后给它配载强力武器。加入到守卫自由城的行列，与其他车手合力摧毁钢铁巨兽。";
                 bossText.GetComponentInChildren<UISprite>().spriteName = "loading_worldboss";
                 kindPic.spriteName = "loading_4";
                break;
            case StaticInfo.ModelType.FireChallenge:
            case StaticInfo.ModelType.EnduranceChallenge:
                 norMode.SetActive(false);
                 newMode.SetActive(true);
                 missioinObj.SetActive(false);
                 jjcObj.SetActive(false);
                 bossText.SetActive(true);
                bossText.GetComponentInChildren<UILabel>().text = "据统计在中国，每分钟就有10个玩家在无尽模式中死亡，有20个玩家获得分数超过10万，有30个玩家能跑过第7个检查点，有40个玩家单局能击杀超过100个敌人。那么问题来了，你这次到底能得几分？"; 
                bossText.GetComponentInChildren<UISprite>().spriteName = "loading_wujinmoshi";
                 kindPic.spriteName = "loading_3";
                break;
            // Arena leaves norMode and newMode untouched; head sprites are "tx" plus the avatar
            // number, e.g. avatar 3 gives "tx3".
            case StaticInfo.ModelType.Arena:
                missioinObj.SetActive(false);
                bossText.SetActive(false);
                jjcObj.SetActive(true);
                kindPic.spriteName = "loading_2";
                myName.text = StaticInfo.Setting.pn.nickName;
                myHead.spriteName = "tx" + StaticInfo.Setting.pn.avatar.ToString();
                otherName.text = ArenaConfig.ArenaPlayerInfo.user.nickName;
                otherHead.spriteName = "tx" + ArenaConfig.ArenaPlayerInfo.user.avatar.ToString();        
                break;
        }

	}
}
