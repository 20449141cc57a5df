using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelDataHandler
{
    public static LevelData Data;
    public static bool IsOpenNew = false;
    public static bool IsAgain = false;
    public static bool IsCheckNewChapter = false;

    public static List<FriendItem> FriendIcon;
    public static List<LevelProgress> FriendLevel;

    private static StagesFinishingStatus _data;

    /// <summary>
    /// If Data already exists the call returns at once, so new config is ignored until Clean runs.
    /// </summary>
    public static void Init(ChatperConfig data)
    {
        if (Data != null)
            return;
        Data = new LevelData();
        Add(data);
        // Status entry i is written to StageDic key i, so the status must list stages in the same
        // global order and no more than the dictionary holds, or the lookup throws.
        for (int i = 0; i < _data.stages.Count; i++)
        {
            // The server value 99 is stored as 4, the top value here. All other values are copied
            // unchanged.
            if (_data.difficulty[i] == 99)
            {
                Data.StageDic[i].Difficulty = 4;
            }
            else
            {
                Data.StageDic[i].Difficulty = _data.difficulty[i];
            }
        }
        IsOpenNew = false;
        IsAgain = false;
        IsCheckNewChapter = false;
    }

    /// <summary>
    /// Returns early when Data is null, and in that case the friend lists and status are left as
    /// they are.
    /// </summary>
    public static void Clean()
    {
        if (Data == null)
            return;
        if (FriendLevel != null)
        {
            FriendLevel.Clear();
            FriendLevel = null;
        }
        if (FriendIcon != null)
        {
            FriendIcon.Clear();
            FriendIcon = null;
        }
        if (Data.ChapterDic != null)
        {
            Data.ChapterDic.Clear();
            Data.ChapterDic = null;
        }
        if (Data.StageDic != null)
        {
            Data.StageDic.Clear();
            Data.StageDic = null;
        }

        // With Data null, the next Init call rebuilds everything.
        Data = null;
        _data = null;
    }

    /// <summary>
    /// Dictionary.Add throws on a key that already exists, so this only works once on a fresh
    /// LevelData.
    /// </summary>
    public static void Add(ChatperConfig data)
    {
        for (int i = 0; i < data.chapter.Length; i++)
        {
            Data.ChapterDic.Add(i, new LevelData.LevelChapter());
            Data.ChapterDic[i].ID = data.chapter[i].id;
            Data.ChapterDic[i].Name = data.chapter[i].name;
            Data.ChapterDic[i].Describe = data.chapter[i].desc;
            // Chapter 2, for example, gets chapter[1].diff as its requirement.
            Data.ChapterDic[i].Diff = (i == 0) ? 0 : data.chapter[i-1].diff;
            Data.ChapterDic[i].Index = i;

            Add(data.chapter[i].stages, i);
        }
    }

    private static void Add(StageWrapper data, int index)
    {
        // This assumes every chapter has the same number of stages. With 8 stages, stage 3 of
        // chapter 2 becomes key 19.
        int _index_0 = index * data.stages.Length;
        int _index_1 = 0;
        for (int i = 0; i < data.stages.Length; i++)
        {
            _index_1 = i + _index_0;
            Data.StageDic.Add(_index_1, new LevelData.LevelStage());
            Data.StageDic[_index_1].ID = data.stages[i].id;
            Data.StageDic[_index_1].ChapterID = data.stages[i].StageID;
            Data.StageDic[_index_1].Title = data.stages[i].name;
            Data.StageDic[_index_1].Describe = data.stages[i].desc;
            Data.StageDic[_index_1].Index = _index_1;
            Data.StageDic[_index_1].ChapterIndex = index;
            // ModelLevelData holds one row per difficulty, 4 per stage, so row key * 4 is this
            // stage's first difficulty.
            Data.StageDic[_index_1].State = StaticInfo.ModelLevelData[_index_1 * 4].ShowAloneBoss;
            Add(_index_1, data.stages[i].levels);
        }
    }

    private static void Add(int index, LevelItemWrapper data)
    {
        Data.StageDic[index].LimitCount = new int[data.levels.Length];
        Data.StageDic[index].FirstRewardID = new string[data.levels.Length];
        Data.StageDic[index].ReqeatRewardID = new string[data.levels.Length];
        Data.StageDic[index].Target = new string[data.levels.Length];
        Data.StageDic[index].Power = new int[data.levels.Length];
        Data.StageDic[index].DiffID = new string[data.levels.Length];

        int[] _power;

        // The level row is stageKey * levelCount + i. For example, stage 19 with 4 levels at
        // difficulty 2 reads row 78.
        int _index_0 = index * data.levels.Length;
        int _index_1 = 0;

        for (int i = 0; i < data.levels.Length; i++)
        {
            _index_1 = _index_0 + i;

            Data.StageDic[index].LimitCount[i] = data.levels[i].challengeTimesPerDay;
            Data.StageDic[index].DiffID[i] = data.levels[i].id;

            #region 目标
            for (int j = 0; j < StaticInfo.ModelLevelData[_index_1].MissionTip.Length; j++)
            {
                // Target starts as null, which C# concatenates as empty. Every tip is followed by
                // a newline.
                Data.StageDic[index].Target[i] += StaticInfo.ModelLevelData[_index_1].MissionTip[j] + "\n";
            }
            #endregion

            // The last level of a stage uses speciallevel_cost and the others use
            // commonlevel_cost. Power is the sum of that array, so {3, 2} gives 5.
            if(i == (data.levels.Length - 1))
            {
                _power = StaticInfo.strength.speciallevel_cost;
            }
            else
            {
                _power = StaticInfo.strength.commonlevel_cost;
            }
            for (int j = 0; j < _power.Length; j++)
            {
                Data.StageDic[index].Power[i] += _power[j];
            }
            Data.StageDic[index].FirstRewardID[i] = StaticInfo.ModelLevelData[_index_1].FirstRewardBagID;
            Data.StageDic[index].ReqeatRewardID[i] = StaticInfo.ModelLevelData[_index_1].ResetRewardBagID;
        }
    }

    public static void SetStagesFinishingStatus(StagesFinishingStatus data)
    {
        _data = data;
    }

    /// <summary>
    /// Returns the Index just before the first locked stage found, which is -1 if stage 0 is
    /// locked. If nothing is locked it returns the Index of key Count - 1, which assumes the keys
    /// run from 0 without gaps.
    /// </summary>
    public static int GetNewStageIndex()
    {
        foreach(LevelData.LevelStage stage in LevelDataHandler.Data.StageDic.Values)
        {
            if(stage.Difficulty == -1)
            {
                return stage.Index - 1;
            }
        }
        return LevelDataHandler.Data.StageDic[LevelDataHandler.Data.StageDic.Count - 1].Index;
    }

    public static void SetFriendInfo(System.Object obj)
    {
        // This local shadows the static _data field. Objects of any other type are ignored.
        OpenedChapterStageLevel _data = obj as OpenedChapterStageLevel;
        if(_data == null){
            return;
        }
        FriendLevel = _data.status;
        FriendIcon = _data.uids;
        // The lists are stored before the view re-initialises, so the view can read them.
        UILevelView.Inits();
    }

    /// <summary>
    /// 1玩旧关 2开启新关 3开启新难度
    /// </summary>
    public static void SetDifficulty()
    {
        // Only counts as progress when the cleared difficulty is at or above the stage's highest
        // opened value. Anything lower is a replay and changes nothing.
        if (LevelConfig.CurDiffIndex >= LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty)
        {
            // A stage whose difficulty is still 0 opens the next stage when cleared, as well as
            // raising its own difficulty.
            if (LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty == LevelConfig.COST_ONE)
            {
                // (CurChapter + 1) * 8 - 1 is the chapter's last stage, for example 15 for chapter
                // 1. The next chapter's first stage opens only if that chapter exists and the star
                // total meets its Diff. AddDiff has already counted the new star.
                if (LevelConfig.CurStage == ((LevelConfig.CurChapter + 1) * 8 - 1))
                {
                    Debug.LogError("当前章最后一关");
                    AddDiff();
                    // On the final chapter there is no next chapter to open.
                    if (LevelDataHandler.Data.ChapterDic.ContainsKey(LevelConfig.CurChapter + 1)
                        && StaticInfo.Setting.pn.star >= LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter + 1].Diff)
                    {
                        Debug.LogError("当前章最后一关并满足开启下一关条件");
                        LevelConfig.CurStage++;
                        // NewStage tracks the furthest opened stage.
                        LevelConfig.NewStage = LevelConfig.CurStage;
                        LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty = LevelConfig.COST_ONE;
                        LevelDataHandler.IsOpenNew = true;
                    }
                }
                else
                {
                    Debug.LogError("开启新难度并开启新关卡");
                    AddDiff();
                    LevelConfig.CurStage++;
                    LevelConfig.NewStage = LevelConfig.CurStage;
                    LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty = LevelConfig.COST_ONE;
                    LevelDataHandler.IsOpenNew = true;
                }
            }
            else
            {
                // A higher difficulty was cleared. The next chapter opens only if NewChapter's
                // last stage has difficulty 1 or more, the next chapter's first stage is still
                // locked, and the stars suffice. This check uses NewChapter and NewStage, not the
                // current selection.
                Debug.LogError("开启新难度");
                AddDiff();
                if (LevelDataHandler.Data.StageDic[(LevelConfig.NewChapter + 1) * 8 - 1].Difficulty >= LevelConfig.COST_MORE
                    && LevelDataHandler.Data.StageDic.ContainsKey((LevelConfig.NewChapter + 1) * 8)
                    && LevelDataHandler.Data.StageDic[(LevelConfig.NewChapter + 1) * 8].Difficulty == -1)
                {
                    if (StaticInfo.Setting.pn.star >= LevelDataHandler.Data.ChapterDic[LevelConfig.NewChapter + 1].Diff)
                    {
                        Debug.LogError("当前章最后一关并满足开启下一关条件");
                        // Moves NewStage forward by one and makes it the current stage, with its
                        // first difficulty open.
                        LevelConfig.NewStage++;
                        LevelConfig.CurStage = LevelConfig.NewStage;
                        LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty = LevelConfig.COST_ONE;
                        LevelDataHandler.IsOpenNew = true;
                    }
                }
            }
        }
        else
        {
            Debug.LogError("玩旧关");
        }
    }

    /// <summary>
    /// True when the chapter's first stage is open; for chapter 2 that is key 16.
    /// </summary>
    public static bool IsUnlockChapter()
    {
        return Data.StageDic[LevelConfig.CurChapter * 8].Difficulty >= LevelConfig.COST_ONE;
    }

    public static bool IsCanUnlockChapter()
    {
        // Checks the previous chapter's last stage, for example key 15 when CurChapter is 2, for
        // difficulty 1 or more.
        return LevelDataHandler.Data.StageDic[(LevelConfig.CurChapter - 1) * 8 + 8 - 1].Difficulty >= LevelConfig.COST_MORE;
    }

    /// <summary>
    /// Each new clear adds one to the local star total and one to the current stage's difficulty.
    /// </summary>
    private static void AddDiff()
    {
        StaticInfo.Setting.pn.star++;
        LevelDataHandler.Data.StageDic[LevelConfig.CurStage].Difficulty++;
    }
}
