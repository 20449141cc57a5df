/*
 * Serializable emergency mission settings: win distance, blood return value, alarm distance, a
 * countdown flag, and ambulance distance and road ID arrays.
 */
using System;


[Serializable]
public class ModelEmergency
{
    public int OtherID { get; set; }
    public float WinDistance { get; set; }

    public float BloodReturnValue { get; set; }

    public float CreateAlarmWithPlayer { get; set; }
    public int Is321CountDown { get; set; }
    public float[] CreateAmbulanceDistanceList { get; set; }

    public int[] CreateAmbulanceRoadIdList { get; set; }

    public int EmergencyNpcID { get; set; }

    /// <summary>
    /// Prints the lengths of the two arrays, so the call throws NullReferenceException if either
    /// array is null.
    /// </summary>
    public override string ToString()
    {
        return this.OtherID + " " + this.BloodReturnValue + " " + this.Is321CountDown + " " + this.CreateAmbulanceDistanceList.Length + " " + this.CreateAmbulanceRoadIdList.Length;
    }
}
