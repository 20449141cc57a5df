using UnityEngine;
using LitJson;

/// <summary>
/// Device logs sent at start (ZenvalorLogo): the activate log on every start and the install log
/// once per install, both posted through P1LogMessage to UISkipScript.P1LogUrl + the log type.
/// </summary>
public class LogManager
{
    const string INSTALL_SENT_KEY = "install_log_sent";

    public static void SendActivateLog()
    {
        DeviceLog deviceLog = DeviceLog.CreateFactory();
        P1LogMessage.LoginLog_share.RecordLOG(JsonMapper.ToJson(deviceLog), "activate");
    }

    public static void SendInstallLog()
    {
        if (PlayerPrefs.GetInt(INSTALL_SENT_KEY, 0) == 1)
        {
            return;
        }
        DeviceLog deviceLog = DeviceLog.CreateFactory();
        JsonData log = JsonMapper.ToObject(JsonMapper.ToJson(deviceLog));
        log["install_time"] = InstallLog.install_time;
        P1LogMessage.LoginLog_share.RecordLOG(log.ToJson(), "install");
        PlayerPrefs.SetInt(INSTALL_SENT_KEY, 1);
    }
}
