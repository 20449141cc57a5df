using System;
using UnityEngine;

public class DeviceLog
{
    /// <summary>
    /// ip地址
    /// </summary>
    public string ip;
    /// <summary>
    /// ip6地址
    /// </summary>
    public string ipv6;

	/// <summary>
	/// 国家代码,未知时服务器取ip解析国家代码
	/// </summary>
	public int nation;
    /// <summary>
    /// 设备型号
    /// </summary>
    public string device_model = InstallLog.device_model;
    /// <summary>
    /// 网关
    /// </summary>
    public string isp
    {
        get
        {
            // Queried again on every read rather than cached.
            return GetIsp();
        }
    }
    public static string GetIsp()
    {
        try{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Returns the IMSI from the current activity and falls back to an empty string when
            // the bridge call fails.
            return jo.Call<string>("getIMSI");
        }catch (Exception){
            return string.Empty;
        }
    }
    /// <summary>
    /// 网络类型
    /// </summary>
    public string network{
        get
        {
            return GetNetWork();
        }
    }
    public static string GetNetWork()
    {
        try{
            // On a local network the result is "WIFI" without any Java call; otherwise the
            // activity reports the network type.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return "WIFI";
            }
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<string>("getNetworkType"); 
        }
        catch (Exception){
            return string.Empty;
        }
    }
    /// <summary>
    /// 操作系统(Windows, Mac OS X, Linux, Android, ios), 
    /// </summary>
    public string os_name = InstallLog.os_name;
    /// <summary>
    /// 操作系统版本 
    /// </summary>
    public string os_ver = InstallLog.os_ver;

    /// <summary>
    /// 设备MAC地址
    /// </summary>
    public string mac_addr = InstallLog.mac_addr;


    /// <summary>
    /// 设备UDID(标识), SystemInfo.deviceUniqueIdentifier;
    /// </summary>
    public string udid = InstallLog.udid;

    /// <summary>
    /// 渠道
    /// </summary>
    public string app_channel = InstallLog.app_channel.ToString();
    /// <summary>
    /// 客户端版本
    /// </summary>
    public string app_ver = InstallLog.app_ver;
    /// <summary>
    /// 屏幕高度
    /// </summary>
    public int device_height = Screen.height;
    /// <summary>
    /// 屏幕宽度
    /// </summary>
    public int device_width = Screen.width;


    /// <summary>
    /// Each call builds a fresh snapshot of the device and install details.
    /// </summary>
    public static DeviceLog CreateFactory()
    {
        DeviceLog deviceLog = new DeviceLog();
        return deviceLog;
    }

    
}
