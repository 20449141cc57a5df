/*
 * Serializable alarm mission settings keyed by OtherID: distances, timing, NPC counts, an NPC ID
 * list, alarm distances and the alarm NPC.
 */
using System;


[Serializable]
public class ModelDisposeAlarm
{
    public int OtherID { get; set; }
    public float WinDistance { get; set; }

    public int Is321CountDown { get; set; }

    public float CreateAlarmWithPlayer { get; set; }

    public float keepSpeedDistance { get; set; }

    public float startAlarmTime { get; set; }

    public float createNpcDistance { get; set; }

    public int createNpcCount { get; set; }

    public int[] NpcIdList { get; set; }
    public float[] CreateAlarmDistanceList { get; set; }

    public int AlarmNpcID { get; set; }

    /// <summary>
    /// Joins OtherID through createNpcCount with single spaces; for example OtherID 4 and
    /// WinDistance 800.5 start the string as "4 800.5". The arrays and AlarmNpcID are left out, and
    /// floats are formatted using the current culture.
    /// </summary>
    public override string ToString()
    {
        return this.OtherID + " " + this.WinDistance + " " + this.Is321CountDown + " " + this.CreateAlarmWithPlayer + " " + this.keepSpeedDistance + " " + this.startAlarmTime + " " + this.createNpcDistance + " " + this.createNpcCount;
    }
}
