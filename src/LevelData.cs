/*
 * Plain containers for chapter and stage data that LevelDataHandler fills. Both dictionaries use
 * zero-based global indices as keys, so stage keys run across chapters.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelData
{
    public class LevelChapter
    {
        public string Name;
        public string Describe;
        public string ID;
        public int Index;
        /// <summary>
        /// Taken from the previous chapter's config diff (0 for the first chapter) and compared
        /// with the player's star total to open this chapter.
        /// </summary>
        public int Diff;     //开启难度所需的星星数
    }

    public class LevelStage
    {
        public string ID;
        public string ChapterID;
        public int Index;
        public int ChapterIndex;
        public string Title;
        public string Describe;
        public int State;
        /// <summary>
        /// Each per-difficulty array holds one entry per level of the stage and is indexed by
        /// difficulty.
        /// </summary>
        public string[] FirstRewardID;
        public string[] ReqeatRewardID;
        public string[] Target;
        public int[] LimitCount;
        public int[] Power;
        public string[] DiffID;
        /// <summary>
        /// -1 means locked. Init stores values from the server, with 99 mapped to 4, and AddDiff
        /// raises the value by one per new clear.
        /// </summary>
        public int Difficulty = -1;         //关卡难度

        public bool IsOpen
        {
            get { return Difficulty >= 0; }
        }
    }

    public Dictionary<int, LevelChapter> ChapterDic;
    public Dictionary<int, LevelStage> StageDic;

    public LevelData()
    {
        ChapterDic = new Dictionary<int, LevelChapter>();
        StageDic = new Dictionary<int, LevelStage>();
    }
}
