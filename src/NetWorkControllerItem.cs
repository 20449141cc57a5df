/*
 * Shows the cup-race schedule, plus either the current stage name or a cover. A click opens the
 * Promotion scene with type 0.
 */
using UnityEngine;
using System;

/// <summary>
/// 杯赛控制器item.
/// </summary>
public class NetWorkControllerItem : MonoBehaviour {

    public GameObject goHide;
    public UILabel lblTime;
    public UILabel lblStage;
    void Start () {
        lblTime.text = SelectDay(StaticInfo.KoConfig);
        // The cover is shown when racing is closed or the level game has not started; otherwise
        // KoRaceLevel indexes the stage name.
        if (!StaticInfo.RaceOpen || !LevelGameScript.isStart) {
            goHide.SetActive(true);
            lblStage.gameObject.SetActive(false);
        } else {
            lblStage.text = LevelIntegration.koName[StaticInfo.KoRaceLevel];
            goHide.SetActive(false);
        }
	}
    /// <summary>
    /// Selects the day.
    /// </summary>
    /// <returns>The day.</returns>
    /// <param name="koConfig">Config.</param>
    public string SelectDay(NET_RACECONFIG_0 koConfig)
    {
        // Takes the first and last entries of the comma-separated days and the span from the first
        // slot's start to the last slot's end; for days "1,2,5" the day part ends in "1-5".
        string[] timeStr = koConfig.days.Split(',');
        return "周" + timeStr[0] + "-" + timeStr[timeStr.Length - 1]
        + "       " +
        koConfig.timeconfig[0].start + "-" + koConfig.timeconfig[koConfig.timeconfig.Length - 1].end;
    }
    public void OnClick()
    {
        StaticInfo.PromotionTypeID = 0;
        UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
    }
}
