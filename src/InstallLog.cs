/*
 * Supplies the device and app fields of an install record through static read-only properties,
 * each recomputed on every read. Model, OS version and MAC address first check PlayerPrefs for a
 * saved value and otherwise fall back to the Android activity from UnityPlayer.currentActivity.
 * Exceptions from those calls become empty strings.
 */
using System;
using System.Text;
using UnityEngine;

public class InstallLog
{

    /// <summary>
    /// 安装时间
    /// </summary>
    public static long install_time {
        get {
            // Gives seconds since the Unix epoch, with the epoch converted to local time to match
            // DateTime.Now; this is the moment of reading, not a stored install time.
            TimeSpan ts = DateTime.Now - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            return Convert.ToInt64(ts.TotalSeconds);
        }
    }
    /// <summary>
    /// ip(用于国家分布分析)
    /// </summary>
    public static string ip {
        get {
            return string.Empty;
        }
    }
    /// <summary>
    /// 设备型号
    /// </summary>
    public static string device_model {
        get {
            // The default argument is evaluated before the lookup, so getDevice_model's Java calls
            // run on each read even when a saved value exists.
            return PlayerPrefs.GetString("device_model", getDevice_model());
        }
    }
    public static string getDevice_model()
    {
        try {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Joins six fields with '#': manufacturer, model, processor type, core count, CPU
            // frequency and graphics API version; any failed Java call empties the whole result.
            string device_model = jo.Call<string>("getManufacturer") + "#" + SystemInfo.deviceModel + "#" + SystemInfo.processorType + "#" + SystemInfo.processorCount + "#" + jo.Call<string>("getCpuFrequence") + "#" + SystemInfo.graphicsDeviceVersion;

            return device_model;
        }
        catch (Exception){
            return string.Empty;
        }
    }
    /// <summary>
    /// 操作系统(Windows, Mac OS X, Linux, Android, ios), 
    /// </summary>
    public static string os_name {
        get {
            return "android";
        }
    }
    /// <summary>
    /// 操作系统版本 
    /// </summary>
    public static string os_ver {
        get {
            try {
                // Keeps the text before the first '/', or the whole string if there is none; for
                // example "A / B" gives "A " with its trailing space.
                return PlayerPrefs.GetString("os_ver", SystemInfo.operatingSystem.Split('/')[0]);
            } catch (Exception) {
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// 设备UDID(标识), SystemInfo.deviceUniqueIdentifier;
    /// </summary>
    public static string udid {
        get {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    /// <summary>
    /// 设备MAC地址
    /// </summary>
    public static string mac_addr {
        get {
            // As with device_model, GetMac_addr runs on every read, whatever value is saved.
            return PlayerPrefs.GetString("mac_addr", GetMac_addr());
        }
    }

    public static string GetMac_addr()
    {
        try {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<string>("getMacAddress");
        } catch (Exception) {
            return string.Empty;
        }
    }

    /// <summary>
    /// 渠道
    /// </summary>
    public static string app_channel {
        get {
            return BrivoRix.Unity3d.SdkU3d.getAppChannel();
        }
    }
    /// <summary>
    /// 客户端版本
    /// </summary>
    public static string app_ver {
        get {
            return "1.0";
        }
    }
}
