/*
 * Shows the player's arena tier, score, rank and a countdown to the daily refresh hour. Init works
 * out the next refresh moment and the tier index. A caller polls IsRefresh, which also updates the
 * remaining time span, so IsRefresh must run before UpdateTime formats that span.
 */
using UnityEngine;
using System;

public class UIArenaMyRankView : MonoBehaviour 
{
    public UISprite         SprIcon;
    public UILabel          LabName;
    public UILabel          LabScore;
    public UILabel          LabTime;
    public UILabel          LabRank;
    public GameObject       BtnIntroduce;

    private TimeSpan        _timeSpanStep;
    private DateTime        _specifyTime;
    private int             _index;

    public void Init(int rank,double score)
    {
        // Today at the configured hour. If that moment has already passed it moves to tomorrow;
        // for example, at 15:00 with an hour of 0 it becomes the next midnight.
        _specifyTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,StaticInfo.ArenaConfig.arenaConfig.refreshTime,0,0);
        if(DateTime.Now.CompareTo(_specifyTime) > 0)
            _specifyTime = _specifyTime.AddDays(1);
        BtnCallBack.SetCallBack(BtnIntroduce,ClickIntroduceCallback);
        // Ranks at or past the start of the last tier get the last tier. Other ranks are matched
        // against the inclusive start and end of each earlier tier.
        if(rank >= StaticInfo.ArenaConfig.arenaRank[StaticInfo.ArenaConfig.arenaRank.Count - 1].startIndex)
        {
            _index = StaticInfo.ArenaConfig.arenaRank.Count - 1;
        }
        else
        {
            // count runs from 0 to Count - 2, since the last tier is handled above. If no tier
            // matches, _index keeps its earlier value, which is 0 at first.
            for(int i = StaticInfo.ArenaConfig.arenaRank.Count - 1,count = 0; count < i; ++count)
            {
                if(rank >= StaticInfo.ArenaConfig.arenaRank[count].startIndex && rank <= StaticInfo.ArenaConfig.arenaRank[count].endIndex)
                {
                    _index = count;
                    break;
                }
            }
        }
        ArenaConfig.currentPlayerScore = score;
        LabScore.text = Mathf.Round((float)score).ToString();
        LabRank.text  = rank.ToString();
        LabName.text  = StaticInfo.ArenaConfig.arenaRank[_index].name;
        UITool.SetSpriteIcon(SprIcon,StaticInfo.ArenaConfig.arenaRank[_index].iconName);
    }

    public void UpdateTime()
    {
        // Whole days are folded into the hours, so 1 day and 2 hours shows as 26 hours.
        LabTime.text = string.Format("{0}小时{1}分{2}秒",(_timeSpanStep.Hours + _timeSpanStep.Days *24).ToString(),_timeSpanStep.Minutes.ToString(),_timeSpanStep.Seconds.ToString());
    }

    public bool IsRefresh()
    {
        _timeSpanStep = _specifyTime.Subtract(DateTime.Now);
        if(_timeSpanStep.TotalSeconds <= 0)
        {
            // Moving the target a day ahead restarts the countdown, so this returns true once each
            // time the moment passes.
            _specifyTime = _specifyTime.AddDays(1);
            return true;
        }
        return false;
    }

    void ClickIntroduceCallback(GameObject obj)
    {
        // Declared fresh on each click, so every click creates a new rule window.
        UIArenaRuleView tempView = null;
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        string[] prefabs = {"ArenaRuleView","ArenaRankIntroduceView","ArenaRankIntroduceBar","ArenaRankReward","ArenaWorldBtn","CoverCollider"};
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs,delegate{windows("ArenaRuleView");});
        void windows(string name)
        {
            if(tempView == null)
                tempView = UITool.CreatGameObjectAssetBundle<UIArenaRuleView>(name,GameObject.Find("WindownAnchor"));
            tempView.Init(_index,LabName.text,SprIcon.spriteName,LabScore.text,prefabs);
        }
    }
}
