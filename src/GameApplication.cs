using UnityEngine;

public static class GameApplication 
{
    public static float Version
    {
        get
        {
            return PlayerPrefs.GetFloat("version", 0.0f);
        }

        set
        {
            if (value < 0)
            {
                throw new System.ArgumentException("Version must greater than zero!");
            }

            PlayerPrefs.SetFloat("version", value);
        }
    }

	public static string DeviceIdentifier
    {
        get
        {
#if UNITY_ANDROID
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getContentResolver");
            
            AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
            string device_id = secure.GetStatic<string>("ANDROID_ID");
    
            return secure.CallStatic<string>("getString", currentActivity, device_id);
#else  
            return "Unknown";
#endif
        }
    }

	public static string DeviceModel
	{
		get
		{
#if UNITY_ANDROID	
			AndroidJavaClass android = new AndroidJavaClass("android.os.Build");
			return android.GetStatic<string>("MODEL");
#else
			return "Unknown";
#endif
		}
	}

	public static string DeviceOSVersion
	{
		get
		{
#if UNITY_ANDROID
			AndroidJavaClass android = new AndroidJavaClass("android.os.Build$VERSION");
			return android.GetStatic<string>("RELEASE");
#else
			return "Unknown";
#endif
		}
	}
}
