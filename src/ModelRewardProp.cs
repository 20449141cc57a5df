/*
 * Holds a reward entry's ID, description and an array of reward type strings.
 */
using System;

public class ModelRewardProp 
{
	public string OtherID
	{
		set;
		get;
	}
	public string Describe
	{
		set;
		get;
	}
	public String[] RewardType
	{
		set;
		get;
	}
}
