/*
 * In-sky record: OtherID, PassTime, an in-sky count total and PassDistance.
 */
using System;

[Serializable]
public class ModelInSky
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int InSkyTimeCountTotality { get; set; }
    public float PassDistance { get; set; }
}
