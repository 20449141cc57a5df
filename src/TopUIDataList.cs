/*
 * Keeps the leaderboard data for the four tabs plus the player's own entry. Each create method
 * clears its list and rebuilds it from a server reply's list. It then replaces myData with a
 * single entry holding the reply's own rank and score. All four boards share myData, so it
 * reflects whichever board was built last. TopUIDataList is a singleton created on first use, with
 * a private constructor.
 */
using System;
using System.Collections.Generic;

public class TopData
{
    public int rank;
	public string icon;
	public string iconBg;
	public string sex;
	public string name;
	public string carName;
	public string level;
	public string levelName;
	public string quality;
	public double score;
	
	/// <summary>
	/// Math.Round defaults to rounding halves to even, so a score of 12.5 is stored as 12.
	/// </summary>
	public void fillMyCarData(NET_CARLEADER myData)
	{
		rank = myData.rank;
		score = Math.Round(myData.score);
	}
	
	public void fillMyOtherData(NET_USERRANK myData)
	{
		rank = myData.rank;
		score = Math.Round(myData.score);
	}
	
	/// <summary>
	/// Rank is 1-based from the position in the server list, while the player's own entry copies
	/// the server rank unchanged. A gender other than 0 or 1 leaves sex null. A missing title level
	/// falls back to "0", and a missing title name falls back to a fixed no-title label. The score
	/// is cast to int, dropping any fraction toward zero.
	/// </summary>
	public void fillOtherData(UserRankInfo list,int id)
	{
		rank = id + 1;
		icon = list.avatar.ToString();
		if(list.gender == 0){
			sex = "girlsym";
		}
		else if(list.gender == 1){
			sex =  "boysym";
		}
		name = list.name;
		if(list.chenghaolevel == null){
			level = "0";
		}else{
			level = list.chenghaolevel;
		}
		if(list.chenghaoname == null){
			levelName =  "暂无称号";
		}else{
			levelName = list.chenghaoname;
		}
		quality = list.carscale;
		carName = list.carname;
		score = (int)list.score;
	}
}

public class TopUIDataList
{
	private static TopUIDataList mInstance = null;
	
	private List<TopData> Property = new List<TopData>();
	private List<TopData> Integral = new List<TopData>();
	private List<TopData> Gold = new List<TopData>();
	private List<TopData> Diamond = new List<TopData>();
	private List<TopData> myData = new List<TopData>();
	
	public List<TopData> PropertyList
	{
		get
		{
			return Property;
		}
	}
	
	public List<TopData> IntegralList
	{
		get
		{
			return Integral;
		}
	}
	
	public List<TopData> GoldList
	{
		get
		{
			return Gold;
		}
	}
	
	public List<TopData> DiamondList
	{
		get
		{
			return Diamond;
		}
	}
	
	public List<TopData> myDataList
	{
		get
		{
			return myData;
		}
	}
	
	private TopUIDataList()
	{}
	
	public static TopUIDataList Instance
    {
        get
        {
            if (mInstance == null)
			{
				mInstance = new TopUIDataList();
			}
            return mInstance;
        }
    }
	
	/// <summary>
	/// A null car.list throws here; PropertyControl checks for that before calling.
	/// </summary>
	public void createProperty(NET_CARLEADER car)
	{
		Property.Clear();
		
		for(int i=0;i<car.list.Length;i++)
		{
			UserRankInfo list= car.list[i];
			TopData data = new TopData();
			data.fillOtherData(list,i);
			Property.Add(data);
		}
		
		myData.Clear();
		TopData myMessage = new TopData();
		myMessage.fillMyCarData(car);
		myData.Add(myMessage);
	}
	
	public void createIntegral(NET_USERRANK intergralRank)
	{
		Integral.Clear();
		
		for(int i=0;i<intergralRank.list.Length;i++)
		{
			UserRankInfo list= intergralRank.list[i];
			TopData data = new TopData();
			data.fillOtherData(list,i);
			Integral.Add(data);
		}
		
		myData.Clear();
		TopData myMessage = new TopData();
		myMessage.fillMyOtherData(intergralRank);
		myData.Add(myMessage);
	}
	
	public void createGold(NET_USERRANK goldRank)
	{
		Gold.Clear();
		
		for(int i=0;i<goldRank.list.Length;i++)
		{
			UserRankInfo list= goldRank.list[i];
			TopData data = new TopData();
			data.fillOtherData(list,i);
			Gold.Add(data);
		}
		
		myData.Clear();
		TopData myMessage = new TopData();
		myMessage.fillMyOtherData(goldRank);
		myData.Add(myMessage);
	}
	
	public void createDiamond(NET_USERRANK diamondRank)
	{
		Diamond.Clear();
		
		for(int i=0;i<diamondRank.list.Length;i++)
		{
			UserRankInfo list= diamondRank.list[i];
			TopData data = new TopData();
			data.fillOtherData(list,i);
			Diamond.Add(data);
		}
		
		myData.Clear();
		TopData myMessage = new TopData();
		myMessage.fillMyOtherData(diamondRank);
		myData.Add(myMessage);
	}
}
