/*
 * Shows the racers of a league match on a loading screen and reveals them one by one. FixedUpdate
 * waits until StaticInfo.LeaguePlayerList is set, then runs Init once to fill slot 0 with the
 * local player and slots 1 to n with the league players. From then on it calls animExcessive on
 * every physics step. animExcessive swaps each slot's matching object for its player card after
 * short random delays, or all at once while isAima is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingPlayerData : MonoBehaviour
{

    public GameObject[] allPlayer;
    public GameObject[] matching;

    public UISprite[] playerIcon;
    public UILabel[] playerSex;
    public UILabel[] playerName;
    public UILabel[] playerCarLevel;
    public UILabel[] playerCarName;

    private int state = 0;


    private float time = 0;

    string[] _playerName;
    string[] _playerSex;
    string[] _playerCarName;
    string[] _playerCarLevel;
    string[] _playerIcon;
    public UILabel explain;


	private float matchingTime;
	

	/// <summary>
	/// Number of occupied slots: the league players plus the local player.
	/// </summary>
	private int matchingLegth;
	public bool isAima;
	List<int> randList; 
	private float randShowTime;
	/// <summary>
	/// Set by the random reveal once no slots remain; the isAima path does not touch it.
	/// </summary>
	public bool isAnimFinish;


	// Use this for initialization
	void Start ()
    {
        setExplain();
    }

	

	private bool isInit =true;
	private bool isInitRand = true;
	/// <summary>
	/// 初始化字符串
	/// </summary>
	public void Init()
	{
		_playerName = new string[StaticInfo.LeaguePlayerList.Count];
		_playerSex = new string[StaticInfo.LeaguePlayerList.Count];
		_playerCarName = new string[StaticInfo.LeaguePlayerList.Count];
		_playerCarLevel = new string[StaticInfo.LeaguePlayerList.Count];
		_playerIcon= new string[StaticInfo.LeaguePlayerList.Count];
        for (int i = 0; i < StaticInfo.LeaguePlayerList.Count; i++)
		{
			_playerName[i] = StaticInfo.LeaguePlayerList[i].playerName;
			_playerCarName[i] = StaticInfo.LeaguePlayerList[i].car.VehicleName;
			_playerIcon[i] = StaticInfo.LeaguePlayerList[i].loadingHeadIcon;
			_playerCarLevel[i] = StaticInfo.LeaguePlayerList[i].car.CarScale+"级";
		}
	
		UserPcar currentCar =null;
		for(int i=0;i<StaticInfo.Setting.pn.pcarList.Count;i++)
		{
            // Matches the profile's current car by CARID; if none matches, currentCar stays null
            // and the call below throws, so the current car must be in pcarList.
            if (StaticInfo.Setting.pn.currentCar.Equals(((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID))
			{
                currentCar = (UserPcar)StaticInfo.Setting.pn.pcarList[i];

                StaticInfo.CurrentPlayerID = currentCar.FileName;
				break;
			}
		}

        // Slot 0 holds the local player; the second overload shifts the league players one slot
        // up.
        setPlayerData(UITool.GetAvatarString(StaticInfo.Setting.pn.avatar), StaticInfo.Setting.pn.nickName, "", currentCar.VehicleName, currentCar.CarScale + "级");
		setPlayerData(StaticInfo.LeaguePlayerList.Count,_playerIcon, _playerName, _playerSex, _playerCarName, _playerCarLevel);
		matchingLegth = StaticInfo.LeaguePlayerList.Count+1;
		// Hides slots past the occupied ones; allPlayer must be at least as long as matching.
		for(int i =matchingLegth ; i < matching.Length;i++)
		{
			matching[i].SetActive(false);
			allPlayer[i].SetActive(false);
		}
		
	}
	
    void FixedUpdate()
    {

			// Init runs once, on the first physics step after the league list exists. The reveal
			// animation below runs every step once Init has run.
			if(isInit && StaticInfo.LeaguePlayerList!=null)
			{
				Init();
				isInit = false;
			}
		if(!isInit)
			animExcessive();


    }



    /// <summary>
    /// 更新时间
    /// </summary>
    public void updateTime()
    {

    }


	private void ResetRandList()
	{
		if(randList ==null)
			randList = new List<int>();
		// Lists slots 0 to matchingLegth-1, e.g. 0, 1, 2, 3 for three league players.
		for(int i =0;i<matchingLegth;i++)
		{
			randList.Add(i);
		}
	}


	public void animExcessive()
	{
		if(!isAima)
		{
			if(isInitRand)
			{
				ResetRandList();

				randShowTime = Random.Range(0.1f,0.6f);
				

				isAnimFinish =false;

				isInitRand = false;
				// Slot 0, the local player, is revealed at once and removed from the pending list.
				matching[0].SetActive(false);
				allPlayer[0].SetActive(true);
				randList.Remove(0);
			}

			if(randList.Count>0)
			{	
				// Called from FixedUpdate, where Time.deltaTime is the fixed step, so the timer
				// counts physics time.
				matchingTime +=Time.deltaTime;
				if(matchingTime >= randShowTime)
				{

					// Picks a random pending slot, reveals it, then restarts the timer with a
					// fresh 0.1–0.6 s delay; with three league players, all cards are shown within
					// about 1.8 s.
					int  index = Random.Range(0,randList.Count);
					matching[randList[index]].SetActive(false);
					allPlayer[randList[index]].SetActive(true);
					randList.Remove(randList[index]);
					matchingTime = 0f;
					randShowTime = Random.Range(0.1f,0.6f);

				}



			}
			else
			{
				isAnimFinish =true;


			}
		}

		else
		{
			// Skips the delays and shows every occupied slot, again on each step while isAima
			// holds.
			for(int i =0;i < matchingLegth;i++)
			{
				matching[i].SetActive(false);
				allPlayer[i].SetActive(true);
			}
		}
	}


	
	public void setALLAction(int num)
	{
	}

    // Update is called once per frame
    void Update()
    {
			 
    }

    //头像 名字 性别 赛车名 赛车等级
    public void setPlayerData(string playerIcon1, string playerName1, string playerSex1, string playerCarName1, string playerCarLevel1)
    {
		playerIcon[0].GetComponent<UISprite>().spriteName = playerIcon1;
		playerSex[0].GetComponent<UILabel>().text = playerSex1;
		playerName[0].GetComponent<UILabel>().text = playerName1;
		playerCarLevel[0].GetComponent<UILabel>().text = playerCarLevel1;
		playerCarName[0].GetComponent<UILabel>().text = playerCarName1;
		
	}
	
	/// <summary>
	/// Entry i of each array goes to slot i+1, since slot 0 is the local player; the string arrays
	/// need num entries and the UI arrays num+1.
	/// </summary>
	public void setPlayerData(int num, string[] playerIcon1, string[] playerName1, string[] playerSex1, string[] playerCarName1, string[] playerCarLevel1)
	{
        for (int i = 0; i < num; i++)
		{
			
			playerIcon[i+1].GetComponent<UISprite>().spriteName   = playerIcon1[i];
			playerName[i+1].GetComponent<UILabel>().text      = playerName1 [i];
			playerCarLevel[i+1].GetComponent<UILabel>().text  = playerCarLevel1[i];
			playerCarName[i+1].GetComponent<UILabel>().text   = playerCarName1[i];
        }
    }

    /// <summary>
    /// 设置游戏说明
    /// </summary>
    public void setExplain()
    {
        // IDs other than 0, 1 and 2 leave the label with its scene text.
        switch (StaticInfo.PromotionTypeID)
        {
            case 0:
                explain.text = "脚踩油门，全力冲刺！夺得第一便是唯一的目标！";
                break;
			case 1:
				explain.text = "消灭一切阻挡在前方的敌人！碾过累累残骸，用实力证明一切！";
				break;
            case 2:
                explain.text = "车技花哨？枪法风骚？在这残酷的比赛中通通没有作用，只有活下去，才是你唯一的目标！";
                break;



        }
    }
}
