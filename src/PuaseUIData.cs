/*
 * Holds the pause screen's widgets and fills them in: award rows in a grid, the mission title and
 * label, a tip label, and one highlighted target icon chosen from the level's first task.
 * SetTagget maps the task type to an index into target, using two lookup tables built on its first
 * call for collect and kill tasks. setTarget then shows only that entry, or hides the whole target
 * area for -1. Start also hides and moves buttons in Boss, Hurricane and Arena modes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuaseUIData : MonoBehaviour
{
    /// <summary>
    /// The CAR_ values are TwoValue keys in _dicKillTarget, and their mapped values are indexes
    /// into target.
    /// </summary>
    private const int CAR_COMMON = 1;
    private const int CAR_BUS = 2;
    private const int CAR_POLICE = 3;
    private const int CAR_MAFIA = 4;
    private const int CAR_CASH = 5;
    private const int CAR_WILDONE = 6;
    private const int CAR_TANKER = 7;
    private const int CAR_COACH = 8;

    /// <summary>
    /// The COLLECT_ values are TwoValue keys for gather tasks, mapped to the ICON_ indexes below.
    /// </summary>
    private const int COLLECT_GOLD = 3;
    private const int COLLECT_REMAINS = 8;
    private const int COLLECT_CHIP = 7;
    private const int COLLECT_RUBY = 9;

    /// <summary>
    /// The ICON_ values are indexes into target. ICON_INACTIVE is -1, which setTarget treats as
    /// hiding the area.
    /// </summary>
    public const int ICON_ENDPOINT = 0;//终点
	public const int ICON_CHECKPOINT = 1;//checkpoint
	public const int ICON_FLY = 2;//拦截飞行人
	
	
	public const int ICON_CAR_CASH = 3;
	public const int ICON_CAR_MAFIA = 4;
	public const int ICON_CAR_POLICE = 5;
	public const int ICON_CAR_WILDONE = 6;

	// 任务的收集项
	
	public const int ICON_GOLD = 12;
	public const int ICON_REMAINS = 15;
	public const int ICON_CHIP = 16;
	public const int ICON_RUBY = 17;
	public const int ICON_INACTIVE = -1;



    private Object awardRes;
    public GameObject[] missionParent;
    public UILabel[] missionLabel;
    public GameObject uigrid;
    public UILabel missionTitle;

    public GameObject pausePanel;
    public GameObject pauseSettingPanel;

    public GameObject musicObj1;
    public GameObject musicObj2;
    public GameObject soundObj1;
    public GameObject soundObj2;

    public GameObject con1;
    public GameObject con2;

    public GameObject targetParent;
    public GameObject[] target;

    public GameObject TipLabel;

    public Transform[] Btns;

	void Start()
	{
        // In these modes the second button is hidden, the third moves into its place and the first
        // is relabelled to return to the lobby.
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss || StaticInfo.GameModel == StaticInfo.ModelType.Hurricane || StaticInfo.GameModel == StaticInfo.ModelType.Arena)
        {
            Btns[1].gameObject.SetActive(false);
            Btns[2].localPosition = new Vector3(-295, -4, 0);
            Btns[0].GetComponentInChildren<UILabel>().text = "返回大厅";
        }
    }

    /// <summary>
    /// Instantiates awardRes under the grid and resets the scale to one, because parenting keeps
    /// world scale. It then writes the icon and count and asks the grid to reposition.
    /// </summary>
    public void createObj(string icon, string num)
    {
        GameObject go = Instantiate(awardRes) as GameObject;
        go.transform.parent = uigrid.transform;
        go.transform.localScale = Vector3.one;
        go.GetComponent<PuaseAwardData>().icon.spriteName = icon;
        go.GetComponent<PuaseAwardData>().num.text = num;
        uigrid.GetComponent<UIGrid>().repositionNow = true;
    }

    public void setMisstionTitle(string str)
    {
        missionTitle.text = str;
    }

    public void setTipLabelActive(bool active)
    {
        TipLabel.SetActive(active);
    }

    /// <summary>
    /// The values are compared with LevelTasks[0].TaskType. Codes 11 and 14 have no member, so they
    /// fall to the default branch.
    /// </summary>
    private enum MissionType
	{
		GetFirst = 0,
		TimeLimit = 1,
		Checkpoint = 2,
		CommonOvertake = 3,
		ThrillingOvertake = 4,
		ViolenceOvertake = 5,	
		
		GatherMission = 6,
		Securicar = 7,
        InSky = 8,

		Killer=9,		
		KillerTarget=10,		
		
        Collider = 12,
        ColliderTarget = 13,		

        UseProp =15,
		LimitHp = 16,
		LimitCollider = 17,
        UseNitrogen=18,
        UseWeapon=19,
        LiveGame=20
	}

    /// <summary>
    /// Both tables are built together on the first SetTagget call, and only _dicCollectTarget is
    /// checked for null.
    /// </summary>
    private Dictionary<int, int> _dicCollectTarget;
    private Dictionary<int, int> _dicKillTarget;

    public void InitMission(string name)
    {
        missionLabel[0].text = name;
    }

    /// <summary>
    /// Only the first task decides the icon. For example, type 6 with TwoValue 3 maps to 12 and
    /// shows target[12], and type 10 with TwoValue 5 maps to 3. A TwoValue missing from the table
    /// throws KeyNotFoundException.
    /// </summary>
    public void SetTagget(Level levelID)
    {
        if (_dicCollectTarget == null)
        {
            _dicKillTarget = new Dictionary<int, int>() { 
            { CAR_COMMON, 4 },
            { CAR_BUS, 4 },
            { CAR_POLICE, 5 },
            { CAR_MAFIA, 4 },
            { CAR_CASH, 3 },
            { CAR_WILDONE, 6 },
            { CAR_TANKER, 6 },
            { CAR_COACH, 6 }};

            _dicCollectTarget = new Dictionary<int, int>() {
            { COLLECT_GOLD, ICON_GOLD },
            { COLLECT_REMAINS, ICON_REMAINS },
            { COLLECT_CHIP, ICON_CHIP },
            { COLLECT_RUBY, ICON_RUBY }
            };
        }
		switch (levelID.LevelTasks[0].TaskType)
		{
            case (int)MissionType.GetFirst:
            case (int)MissionType.TimeLimit:
            case (int)MissionType.LimitHp:
            case (int)MissionType.LiveGame:
				setTarget(0);
				break;
                case (int)MissionType.Checkpoint:
				setTarget(1);
				break;
                case (int)MissionType.GatherMission:
                setTarget(_dicCollectTarget[(int)levelID.LevelTasks[0].TwoValue]);
				break;
                case (int)MissionType.Securicar:
                setTarget(3);
				break;
			case (int)MissionType.InSky:
				setTarget(2);
				break;
            case (int)MissionType.Killer:
            case (int)MissionType.Collider:
				setTarget(4);
				break;
            case (int)MissionType.KillerTarget:
            case (int)MissionType.ColliderTarget:
                setTarget(_dicKillTarget[(int)levelID.LevelTasks[0].TwoValue]);
				break;
			default:
				setTarget(-1);
				break;
		}
    }

    /// <summary>
    /// For -1, only the parent is hidden. Any other value shows the parent, hides every entry and
    /// shows target[level], so level must be below target.Length.
    /// </summary>
    public void setTarget(int level)
    {
        if (level == -1)
        {
            targetParent.SetActive(false);
        }
        else
        {
            targetParent.SetActive(true);
            for (int i = 0; i < target.Length; i++)
            {
                target[i].SetActive(false);
            }
            target[level].SetActive(true);
        }
    }

    /// <summary>
    /// Shows only target[0] and replaces its sprite name.
    /// </summary>
    public void setTarget(string name)
    {
        targetParent.SetActive(true);
        for (int i = 0; i < target.Length; i++)
        {
            target[i].SetActive(false);
        }
        target[0].SetActive(true);
        target[0].GetComponent<UISprite>().spriteName = name;
    }

}
