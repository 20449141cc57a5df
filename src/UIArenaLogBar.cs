/*
 * Shows one arena log entry: an underlined, clickable player name and two description labels
 * placed side by side by their measured widths. Clicking the name opens a player-info window for
 * the entry's taid.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;

public class UIArenaLogBar : MonoBehaviour
{
    public BoxCollider      BtnCollider;
    public UILabel          LabName;
    public UILabel          LabDescribe_01;
    public UILabel          LabDescribe_02;

    private string          _uid;

    public void Init(ArenaChallengerRecord log)
    {
        // taid is the id used whichever side of the challenge the local player was on.
        _uid = log.taid;
        BtnCallBack.SetCallBack(BtnCollider.gameObject,ClickNameCallback);
        TimeSpan challengeTime = DateTime.Now - UITool.LongToDataTime(log.challengeTime);
        int         day = 0;
        // Negative ages and ages over 3 days both use index 4, so ARENA_DAYS is read at indexes 0
        // to 4.
        if(challengeTime.Days < 0 || challengeTime.Days > 3)
        {
            day = 4;
        }
        else
        {
            day = challengeTime.Days;
        }

        // When the local player was the challenger, the name shows the challenged player and sits
        // between the two descriptions. Otherwise the challenger's name comes first.
        if(StaticInfo.Setting.pn.nickName == log.challengeName)
        {
            LabName.text = string.Format("[u][ffd200]{0}[/u]",log.challengedName);
            // Half the label width (shift by one) centres the collider over the name text.
            BtnCollider.center = new Vector3(LabName.width >> 1,0f);
            BtnCollider.size   = new Vector3(LabName.width,LabName.height);
            LabDescribe_01.text = ArenaConfig.ARENA_DAYS[day] + "你挑战了";
            LabDescribe_02.text = string.Format(",你{0}[-]了",log.success ? "[67ff01]胜利" : "[fe3803]失败");

            // Each element starts where the previous one's width ends.
            BtnCollider.transform.localPosition = LabDescribe_01.transform.localPosition + new Vector3(LabDescribe_01.width,0f);
            LabDescribe_02.transform.localPosition = BtnCollider.transform.localPosition + new Vector3(LabName.width,0f);
        }
        else
        {
            LabName.text = string.Format("[u]{0}[/u]",log.challengeName);
            BtnCollider.center = new Vector3(LabName.width >> 1,0f);
            BtnCollider.size   = new Vector3(LabName.width,LabName.height);
            LabDescribe_01.text = ArenaConfig.ARENA_DAYS[day] + "挑战了你";
            LabDescribe_02.text = string.Format(",你{0}[-]了",log.success ? "[67ff01]胜利" : "[fe3803]失败");

            LabDescribe_01.transform.localPosition = LabName.transform.localPosition + new Vector3(LabName.width,0f);
            LabDescribe_02.transform.localPosition = LabDescribe_01.transform.localPosition + new Vector3(LabDescribe_01.width,0f);
        }

    }

    void ClickNameCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        string[] prefabs = {"PlayerMessage"};
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs,delegate{window("PlayerMessage");});

        void window(string name)
        {
            UITool.CreatGameObjectAssetBundle<GetPlayerMessage>(name,GameObject.Find("WindownAnchor")).Show(_uid,"ArenaCamera");
        }
    }
}
