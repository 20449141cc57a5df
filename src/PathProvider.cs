/*
 * Builds lists of Android storage directories through JNI calls on the current Unity activity.
 * Readable locations are the external files directory when storage is mounted, the app data
 * directory and the streaming assets path. Writable locations leave out streaming assets. The
 * persistent path is the app data directory, and each call repeats the JNI lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

public class PathProvider {
	[DllImport("__Internal")]
	private static extern string _GetStoragePath();

	public virtual string[] ReadAccessPaths()
	{
		List<string> readableDirectories = new List<string>();
		string external_path = androidExternalStoragePath();
		// An empty string means external storage is neither mounted nor mounted read-only, so it
		// is left out and the list starts with the data directory.
		if (!external_path.Equals(string.Empty)) {
		  readableDirectories.Add(external_path);
		}

		readableDirectories.Add(androidInternalStoragePath()); //read-only
		readableDirectories.Add(UnityEngine.Application.streamingAssetsPath);
		return readableDirectories.ToArray();
	}

	public virtual string[] WriteAccessPaths()
	{
		List<string> writableDirectories = new List<string>();
		string external_path = androidExternalStoragePath();
		if (!external_path.Equals(string.Empty)){
		  writableDirectories.Add(external_path);
		}

		writableDirectories.Add(androidInternalStoragePath());
		return writableDirectories.ToArray();
	}

    public virtual string PersistentPath()
    {
        string persistent_path = string.Empty;
        persistent_path = androidInternalStoragePath();
        return persistent_path;
    }
	
	/// <summary>
	/// Returns the absolute path of getExternalFilesDir(null) when the storage state equals
	/// MEDIA_MOUNTED or MEDIA_MOUNTED_READ_ONLY, and an empty string otherwise.
	/// </summary>
	private string androidExternalStoragePath() {
		string path=string.Empty;
			AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass environmentClass = new AndroidJavaClass("android.os.Environment");
			string state = environmentClass.GetStatic<string>("MEDIA_MOUNTED");
			string stateReadOnly = environmentClass.GetStatic<string>("MEDIA_MOUNTED_READ_ONLY");
			string current_state = environmentClass.CallStatic<string>("getExternalStorageState");
			
			if (current_state.Equals(state))
			  path = activityObject.Call<AndroidJavaObject>("getExternalFilesDir", null).Call<string>("getAbsolutePath");
			if (current_state.Equals(stateReadOnly))
			  path = activityObject.Call<AndroidJavaObject>("getExternalFilesDir", null).Call<string>("getAbsolutePath");
		
		return path;
	  }
  
	/// <summary>
	/// Reads the dataDir field of the application's ApplicationInfo, which is the app's private
	/// data directory.
	/// </summary>
	private string androidInternalStoragePath(){
		AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject applicationContext = activityObject.Call<AndroidJavaObject>("getApplication"); //Android context
		AndroidJavaObject applicationInfo = applicationContext.Call<AndroidJavaObject>("getApplicationInfo");
		return applicationInfo.Get<string>("dataDir");
	}
  
}
