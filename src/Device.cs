/*
 * Reads device values once, in the static constructor. TotalMemory defaults to 1024 and
 * BundleVersion to empty. On Android it parses the first line of /proc/meminfo and reads the app's
 * versionName through the Java bridge. Other platforms keep the defaults.
 */
using UnityEngine;

public static class Device 
{
	private static readonly double m_TotalMemory;
	public static double TotalMemory
		{
			get { return m_TotalMemory;  }
		}

	private static string m_BundleVersion;
	public static string BundleVersion
	{
		get { return m_BundleVersion; }
	}


	static Device() {
		m_TotalMemory = 1024;
		m_BundleVersion = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaObject fileReader	=	new AndroidJavaObject("java.io.FileReader", "/proc/meminfo");
			AndroidJavaObject bis			=	new AndroidJavaObject("java.io.BufferedReader", fileReader, 8192);
			string line						=	bis.Call<string>("readLine");
			bis.Call("close");
			
			var buffer						=	System.Text.RegularExpressions.Regex.Split(line, "\\s+");
			// Example: "MemTotal: 2048000 kB" splits into three tokens, and token 1 gives 2048000
			// / 1024 = 2000. If parsing fails, TryParse leaves 0 rather than 1024.
			if (buffer.Length > 1 && double.TryParse(buffer[1], out m_TotalMemory)) {
				m_TotalMemory /= 1024d;
			}
			
			var unityPlayer					=	new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity					=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			var packageResPath				=	activity.Call<string>("getPackageResourcePath");
			var PackageManager				=	new AndroidJavaClass("android.content.pm.PackageManager");
			var GET_ACTIVITIES				=	PackageManager.GetStatic<int>("GET_ACTIVITIES");
			
			var packageManager				=	activity.Call<AndroidJavaObject>("getPackageManager");
			var packageInfo					=	packageManager.Call<AndroidJavaObject>("getPackageArchiveInfo", packageResPath, GET_ACTIVITIES);
			m_BundleVersion					=	packageInfo.Get<string>("versionName");
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			m_TotalMemory					=	1024;
		}
		else {
			m_TotalMemory					=	1024;
		}
	}
	
}
