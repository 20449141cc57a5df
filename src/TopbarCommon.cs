using UnityEngine;

public class TopbarCommon : MonoBehaviour {

	// Use this for initialization
	void Start(){
	
	}
	
	/// <summary>
	/// Updates the gold method.
	/// </summary>
	/// <returns><c>true</c>, if gold method was updated, <c>false</c> otherwise.</returns>
	/// <param name="count">Count.</param>
	/// <param name="state">State.</param>
	public static bool UpdateGoldMethod(int count,UpdateStatus state)
	{
		bool valueState = false;
		if(StaticInfo.Setting != null && StaticInfo.Setting.pn != null)
		{
			switch(state)
			{
				case UpdateStatus.Add:
					StaticInfo.Setting.pn.gold = StaticInfo.Setting.pn.gold + count;
					valueState = true;
				break;
				
				case UpdateStatus.Sub:
					if(StaticInfo.Setting.pn.gold - count >= 0)
					{
						StaticInfo.Setting.pn.gold = StaticInfo.Setting.pn.gold - count;
						valueState = true;
					}
					else 
					{
						valueState = false;
					}
				break;
			}
		}
		return valueState;
	} 
	
	/// <summary>
	/// Updates the diamond method.
	/// </summary>
	/// <returns><c>true</c>, if diamond method was updated, <c>false</c> otherwise.</returns>
	/// <param name="count">Count.</param>
	/// <param name="state">State.</param>
	public static bool UpdateDiamondMethod(int count,UpdateStatus state)
	{
		bool valueState = false;
		if(StaticInfo.Setting != null && StaticInfo.Setting.pn != null)
		{
			switch(state)
			{
				case UpdateStatus.Add:
				StaticInfo.Setting.pn.diamond = StaticInfo.Setting.pn.diamond + count;
				valueState = true;
				break;
			
				case UpdateStatus.Sub:
				if(StaticInfo.Setting.pn.diamond - count >= 0)
				{
					StaticInfo.Setting.pn.diamond = StaticInfo.Setting.pn.diamond - count;
					valueState = true;
				}
				else
				{
					valueState = false;
				}
				break;
			}
		}
		return valueState;
	} 
	
	/// <summary>
	/// Updates the vitality method.
	/// </summary>
	/// <returns><c>true</c>, if vitality method was updated, <c>false</c> otherwise.</returns>
	/// <param name="count">Count.</param>
	/// <param name="state">State.</param>
	public static bool UpdateVitalityMethod(int count,UpdateStatus state)
	{
		bool valueState = false;
		if(StaticInfo.Setting != null && StaticInfo.Setting.pn != null)
		{
			switch(state)
			{
				case UpdateStatus.Add:
				StaticInfo.Setting.pn.strength = StaticInfo.Setting.pn.strength + count;
				Debug.LogError("添加体力" + count);
				valueState = true;
				break;
			
				case UpdateStatus.Sub:
				if(StaticInfo.Setting.pn.strength - count >= 0)
				{
				    Debug.LogError("减少体力" + count);
					StaticInfo.Setting.pn.strength = StaticInfo.Setting.pn.strength - count;					
					valueState = true;
				}
				else 
				{
					valueState = false;
				}
				break;
			}
		}
		return valueState;
	} 
}
