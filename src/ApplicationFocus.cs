/*
 * Stores the music-on setting and mutes music when the app loses focus, then restores the stored
 * value when focus returns.
 */
using UnityEngine;

public class ApplicationFocus : MonoBehaviour {
	
	void OnApplicationFocus (bool focus)
	{
		if (focus==false && StaticInfo.Setting != null)
		{			
			StaticInfo.focus=StaticInfo.Setting.isOpenMusic;
			StaticInfo.Setting.isOpenMusic = false;
		}
		else if (StaticInfo.Setting != null)
		{
			StaticInfo.Setting.isOpenMusic = StaticInfo.focus;
		}
	}
}
