/*
 * A rules popup with two tabs: the reward bars for the player's own tier, and a world view with
 * one button per tier. Init keeps the asset bundle cachers for the given prefabs until the popup
 * closes, adds the cover and background, shows tab 0 and fills the header. Each tab's content is
 * built only on its first display, and closing clears the cachers and destroys the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIArenaRuleView : MonoBehaviour 
{
    public GameObject               MainView;
    public UICommonBtn              BtnSwitchMyRank;
    public UICommonBtn              BtnSwitchIntroduce;
    public GameObject               RankObj;
    public GameObject               IntroduceObj;
    public UISprite                 SprIcon;
    public UILabel                  LabScore;
    public UILabel                  LabName;
    public UILabel                  LabTip;
    public UIGrid                   Grid;

    /// <summary>
    /// 0 means the my-rank tab and 1 the introduce tab.
    /// </summary>
    private int                     _curtate;
    private int                     _index;
    private GameObject              _curObj;
    private WorldView               _worldView;
    private MyRankView              _myRankView;
    /// <summary>
    /// Cachers for the prefab names passed to Init, held while the popup is open.
    /// </summary>
    private List<AssetbundleCacher> storage;

    public void Init(int index,string name,string iconName,string score,string[] prefabs)
    {
        storage = new List<AssetbundleCacher>();
        // Runs before any child prefab is created.
        Cache(prefabs);
        new CommonCover(this.gameObject).OpenNotAlpha();
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg",MainView)).SetCommonBgInfo(744,438,2,CloseCallback);

        _index = index;
        SetView(0);
        UITool.SetSpriteIcon(SprIcon,iconName);
        LabScore.text         = score;
        LabName.text          = name;
        LabTip.text           = 
            "1：在竞技场战斗为1V1模式，比赛时间内第一到达终点为胜利者，竞技过程中死亡会被判定为失败，另外一方为胜利者；\n2：你必须尽可能的击杀任何对手、惊险超车等获得更多的表现分；\n3：惊险超车一次获得1表现分，摧毁一辆车获得1表现分，摧毁对手车辆获得20表现分，胜利通关时间越短获得表现分越多（最多50分）；\n4：失败将不获得积分，竞技胜利可获得基础积分20分，挑战比自己积分高的玩家可获得额外积分（最高5分），玩家在比赛过程中的表现分越高，胜利时额外获得的积分越高（最高25分）；\n5：积分将会影响你的全服排名，排名决定你的每日奖励；\n6：竞技场每天0点进行排名奖励，周一0点清空积分；\n7：每天的挑战次数有上限，通过提升VIP来购买更多的挑战次数；";
        BtnSwitchMyRank.SetCallBack(ClickSwitchViewCallback);
        BtnSwitchIntroduce.SetCallBack(ClickSwitchViewCallback);
    }

    void CloseCallback(GameObject obj)
    {
        _worldView = null;
        _curObj       = null;
        storage.Clear();
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_CLOSE);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Builds the target tab's content on its first use, then records its button for
    /// ClickSwitchViewCallback.
    /// </summary>
    void SetView(int state)
    {
        _curtate = state;
        if(_curtate == 0)
        {
            RankObj.SetActive(true);
            IntroduceObj.SetActive(false);
            if(_myRankView == null)
            {
                _myRankView = new MyRankView();

                _myRankView.CreateBar(_index,Grid.gameObject);
            }
            _curObj = BtnSwitchMyRank.gameObject;
        }
        else
        {
            RankObj.SetActive(false);
            IntroduceObj.SetActive(true);
            if(_worldView == null)
            {
                _worldView = new WorldView();
                _worldView.CreateBtn(StaticInfo.ArenaConfig.arenaRank.Count,IntroduceObj);
            }
            _curObj = BtnSwitchIntroduce.gameObject;
        }
    }

    /// <summary>
    /// Ignores a click on the tab already shown, then toggles by _curtate and swaps the selected
    /// and unselected sprites between the two buttons.
    /// </summary>
    void ClickSwitchViewCallback(GameObject obj)
    {
        if(_curObj == obj)
            return;
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        if(_curtate == 0)
        {
            SetView(1);
            SetSwitch("wxzfy","xzfy");
        }
        else
        {
            SetView(0);
            SetSwitch("xzfy","wxzfy");
        }
    }

    void SetSwitch(string rank,string introduce)
    {
        BtnSwitchMyRank.SprBg.spriteName = rank;
        BtnSwitchMyRank.BtnBG.normalSprite = rank;
        BtnSwitchIntroduce.SprBg.spriteName = introduce;
        BtnSwitchIntroduce.BtnBG.normalSprite = introduce;
    }

    void Cache(string[] prefabs)
    {
        foreach(string name in prefabs)
        {
            storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
        }
    }

    public class WorldView
    {
        /// <summary>
        /// Buttons step 114 across and 24 up and are labelled in reverse. For example, with a count
        /// of 5 the first button sits at (-288, -140) and gets 4.
        /// </summary>
        public void CreateBtn(int count,GameObject parent)
        {
            for(int i= 0 ; i < count;++i)
            {
                UIArenaWorldBtn btn = UITool.CreatGameObjectAssetBundle<UIArenaWorldBtn>("ArenaWorldBtn",parent,new Vector3(-288 + i *114,-140 + i * 24f));
                btn.Init(count - 1 - i);
            }
        }
    }

    public class MyRankView
    {
        public void CreateBar(int index,GameObject parent)
        {
            // range[0] is the first rank and range[1] the number of bars, as in
            // UIArenaOnlyIntroduceView.
            int[] range   = ArenaConfig.GetRewardCount(index);
            for(int i = 0;i < range[1];++i)
            {
                UIArenaRankIntroduceBar bar = UITool.CreatGameObjectAssetBundle<UIArenaRankIntroduceBar>("ArenaRankIntroduceBar",parent);
                bar.name = i.ToString();
                bar.Init(range[0] + i);
            }
        }
    }
}
