using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps the player's profile (StaticInfo.Setting) in a file under persistentDataPath: LoadProfile
/// reads it back (a fresh GameSetting when there is none yet), SaveProfile writes it.
/// </summary>
public class FileOperation
{
    const string PROFILE_FILE = "profile.dat";

    static string ProfilePath
    {
        get { return Path.Combine(Application.persistentDataPath, PROFILE_FILE); }
    }

    static BinaryFormatter CreateFormatter()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.SurrogateSelector = new ProfileSurrogate();
        return formatter;
    }

    public static void LoadProfile()
    {
        string path = ProfilePath;
        if (File.Exists(path))
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    StaticInfo.Setting = (GameSetting)CreateFormatter().Deserialize(fs);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("LoadProfile.err=" + e.Message);
            }
        }
        if (StaticInfo.Setting == null)
        {
            StaticInfo.Setting = new GameSetting();
        }
    }

    public static void SaveProfile()
    {
        if (StaticInfo.Setting == null)
        {
            return;
        }
        string path = ProfilePath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            CreateFormatter().Serialize(fs, StaticInfo.Setting);
        }
    }
}
