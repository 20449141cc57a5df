/*
 * Drives the story dialogue boxes in two formats. StartStoryInfo reads lines of the form
 * "WHO:text", where WHO is NPC, PLAYER or ASIDE, and sets IsNewStory to false. CreateStoryTalk
 * loads level dialogue from a JSON resource and turns each talk into a "name,icon,content,player"
 * line, which StartStoryBox shows after IsNewStory has been set to true. NextBtnClick advances
 * through StoryContent with currentIndex using whichever parser IsNewStory selects. At the end it
 * calls CloseBtnClick or CloseBox, and both run storyDelegate.
 */
using LitJson;
using System;
using UnityEngine;

/// <summary>
/// 剧情系统控制脚本
/// </summary>
public class StoryScript : MonoBehaviour
{

    /// <summary>
    /// NPC-QTE结束剧情发生位置
    /// </summary>
    public const string NPC = "NPC";

    /// <summary>
    /// 玩家-QTE开始之前剧情发生位置
    /// </summary>
    public const string Player = "PLAYER";

    /// <summary>
    /// 旁白
    /// </summary>
    public const string Aside = "ASIDE";

    /// <summary>
    /// 游戏前剧情
    /// </summary>
    public const string BEFORE = "BeforeTheGame";

    /// <summary>
    /// 游戏后剧情
    /// </summary>
    public const string AFTER = "AfterTheGame";

    /// <summary>
    /// 追女生剧情
    /// </summary>
    public const string LEVELDIA = "LevelDialogue";

    /// <summary>
    /// 剧情系统文件夹
    /// </summary>
    public const string Path = "Configuration/StorySystem/";

    #region 类成员
    /// <summary>
    /// 剧情预设
    /// </summary>
    public GameObject StorySystem;

    /// <summary>
    /// NPC框
    /// </summary>
    public GameObject NpcBox;

    /// <summary>
    /// Npc对话
    /// </summary>
    public UILabel NpcContent;

    /// <summary>
    /// npc人物
    /// </summary>
    public UISprite NpcSpriteName;

    /// <summary>
    /// NpcName
    /// </summary>
    public UILabel NpcName;

    /// <summary>
    /// 玩家框
    /// </summary>
    public GameObject PlayerBox;

    /// <summary>
    /// 玩家对话
    /// </summary>
    public UILabel PlayerContent;

    /// <summary>
    /// 玩家人物
    /// </summary>
    public UISprite PlayerSpriteName;

    /// <summary>
    /// 玩家name
    /// </summary>
    public UILabel PlayerName;

    /// <summary>
    /// 旁白框
    /// </summary>
    public GameObject AsideBox;

    /// <summary>
    /// 旁白对话
    /// </summary>
    public UILabel AsideContent;

    /// <summary>
    /// 旁框人物
    /// </summary>
    public UISprite AsideSpriteName;

    /// <summary>
    /// 旁白name
    /// </summary>
    public UILabel AsideName;

    /// <summary>
    /// 剧情黑框
    /// </summary>
    public GameObject BackgroundCollider;

    /// <summary>
    /// 不玩游戏
    /// </summary>
    public GameObject CloseBtn;
    #endregion

    /// <summary>
    /// 剧情
    /// </summary>
    private string[] storyContent;

    /// <summary>
    /// 一段剧情
    /// </summary>
    public string[] StoryContent
    {
        get
        {
            return storyContent;
        }

        set
        {
            // Assigning a new story, or null, always restarts reading at the first line.
            currentIndex = 0;
            storyContent = value;
        }
    }

    /// <summary>
    /// 是否从后台读取剧情 false=从本地读取剧情
    /// </summary>
    public static bool IsNewStory = false;

    /// <summary>
    /// 当前剧情
    /// </summary>
    public int currentIndex = 0;

    /// <summary>
    /// 委托
    /// </summary>
    public StoryDelegate storyDelegate;

    public string StoryFormat(string who, string content)
    {
        // Produces the "who:content" form that StartStoryInfo splits on ':'.
        return who + ":" + content;
    }

    /// <summary>
    /// 获取剧情解析解析
    /// </summary>
    public void StartStoryInfo()
    {
        // Reads the line at currentIndex and then advances the index. Marks the story as colon
        // format, so NextBtnClick keeps using this parser.
        IsNewStory = false;
        // Only the part before the second ':' is shown: "NPC:Hi: you" displays "Hi". A line with
        // no ':' has no tmp[1], and the access throws.
        string[] tmp = StoryContent[currentIndex++].Split(':');
        string style = tmp[0];
        // An unknown speaker changes no box, but the index has still moved on.
        switch (style)
        {
            case NPC:
                PlayerBox.SetActive(false);
                NpcBox.SetActive(true);
                AsideBox.SetActive(false);
                NpcContent.text = tmp[1];
                break;
            case Player:
                PlayerBox.SetActive(true);
                NpcBox.SetActive(false);
                AsideBox.SetActive(false);
                PlayerContent.text = tmp[1];
                break;
            case Aside:
                PlayerBox.SetActive(false);
                NpcBox.SetActive(false);
                AsideBox.SetActive(true);
                AsideContent.text = tmp[1];
                break;
        }

    }

    /// <summary>
    /// 隐藏黑框
    /// </summary>
    /// <param name="state"></param>
    public void HideShaderCollider(bool state)
    {
        BackgroundCollider.SetActive(state);
        CloseBtn.SetActive(state);
    }

    /// <summary>
    /// 查看剧情
    /// </summary>
    public void NextBtnClick()
    {
        if (IsNewStory == false)
        {
            // While lines remain, the next one is shown. When currentIndex equals the length, the
            // story ends.
            if (currentIndex <= storyContent.Length - 1)
            {
                StartStoryInfo();
            }
            else if (currentIndex == storyContent.Length)
            {
                CloseBtnClick();
            }
        }
        else
        {
            // Same bounds as above, but lines are parsed in the comma format and the end destroys
            // StorySystem.
            if (currentIndex <= storyContent.Length - 1)
            {
                StartStoryBox();//新剧情
            }
            else if (currentIndex == storyContent.Length)
            {
                CloseBox();
            }
        }
    }

    /// <summary>
    /// 不玩游戏退出
    /// </summary>
    public void CloseBtnClick()
    {
        // Unlike CloseBox, the delegate is called without a null check, so it must be set before
        // this runs.
        storyDelegate();
        storyDelegate = null;
        StoryContent = null;
        currentIndex = 0;
        // Only the player and NPC boxes are hidden. The aside box and StorySystem stay as they
        // are.
        PlayerBox.SetActive(false);
        NpcBox.SetActive(false);
    }

    /// <summary>
    /// 关闭剧情系统
    /// </summary>
    public void CloseBox()
    {
        // A missing delegate is skipped. The story is then cleared, and the whole StorySystem
        // object is destroyed.
        if (storyDelegate != null)
        {
            storyDelegate();
            storyDelegate = null;
        }
        StoryContent = null;
        currentIndex = 0;
        Destroy(StorySystem);
    }

    /// <summary>
    /// 设置右上角女孩头像
    /// </summary>
    /// <param name="who"></param>
    /// <param name="spriteName"></param>
    public void SetGirlIcon(string who, string spriteName, string name)
    {
        switch (who)
        {
            case NPC:
                NpcSpriteName.spriteName = spriteName;
                // A null or empty name becomes an empty label.
                NpcName.text = string.IsNullOrEmpty(name) ? string.Empty : name;
                NpcSpriteName.MakePixelPerfect();
                break;
            case Player:
                PlayerSpriteName.spriteName = spriteName;
                PlayerName.text = string.IsNullOrEmpty(name) ? string.Empty : name;
                PlayerSpriteName.MakePixelPerfect();
                break;
            // Any other speaker clears the aside portrait and name.
            default:
                AsideSpriteName.spriteName = string.Empty;
                AsideName.text = string.Empty;
                break;
        }
    }

    public void SetGirlRotate(string who, float rotate)
    {
        switch (who)
        {
            case NPC:
                // Transform.Rotate adds to the current rotation, so two calls with 180 bring the
                // sprite back to where it started.
                NpcSpriteName.transform.Rotate(new Vector3(0, rotate, 0));
                break;
            case Player:
                PlayerSpriteName.transform.Rotate(new Vector3(0, rotate, 0));
                break;
        }
    }

    /// <summary>
    /// 创建剧情
    /// </summary>
    /// <param name="StartStyle"></param>
    /// <param name="levelNo"></param>
    public void CreateStoryTalk(string StartStyle, int levelNo)
    {
        IsNewStory = true;
        // Reads Configuration/StorySystem/LevelDialogue. levelNo counts from 1, so level 3 reads
        // element 2 of the StartStyle array.
        TextAsset config = Resources.Load(Path + LEVELDIA) as TextAsset;
        JsonData result = JsonMapper.ToObject(config.text);
        JsonData talk = result[StartStyle][levelNo - 1]["talks"];
        // A level with no talks closes the system at once and shows nothing.
        if (talk.Count < 1)
        {
            CloseBox();
            return;
        }
        StoryContent = new string[talk.Count];
        for (int i = 0; i < talk.Count; i++)
        {
            // Builds one comma-joined entry per talk. For example, name N, icon g1, content Hi and
            // player false give "N,g1,Hi,False", which bool.Parse reads back. A comma inside any
            // field shifts the parts that StartStoryBox splits out.
            StoryContent[i] = talk[i]["name"].ToString() + ",";
            StoryContent[i] += talk[i]["icon"].ToString() + ",";
            StoryContent[i] += talk[i]["content"].ToString() + ",";
            StoryContent[i] += talk[i]["player"].ToBool();
        }
        StartStoryBox();
    }

    /// <summary>
    /// 读取剧情信息
    /// </summary>
    public void StartStoryBox()
    {
        // Reads and advances the index before the empty check, so a skipped line is not visited
        // again.
        string[] item = StoryContent[currentIndex++].Split(',');
        if (string.IsNullOrEmpty(item[2]))
        {
            // An empty content skips to the next line through NextBtnClick, which can also end the
            // story.
            NextBtnClick();
            return;
        }
        // True shows the line in the player box and false in the NPC box. Each branch also sets
        // that box's portrait and name.
        if (bool.Parse(item[3]))
        {
            PlayerBox.SetActive(true);
            NpcBox.SetActive(false);
            PlayerContent.text = item[2];
            PlayerSpriteName.spriteName = item[1];
            PlayerName.text = item[0];
            PlayerSpriteName.MakePixelPerfect();
        }
        else
        {
            PlayerBox.SetActive(false);
            NpcBox.SetActive(true);
            NpcContent.text = item[2];
            NpcSpriteName.spriteName = item[1];
            NpcName.text = item[0];
            NpcSpriteName.MakePixelPerfect();
        }
    }
    public void NextClick()
    {

    }

    public delegate void StoryDelegate();
}
