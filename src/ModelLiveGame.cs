/*
 * Serializable LiveGame settings: plane distance, attack and fire count, two further plane
 * distances, a remaining-HP value, PassDistance and MaxHurtByPlane.
 */
using System;

[Serializable]
public class ModelLiveGame
{
    public int OtherID { get; set; }
    public float LivePlaneDis { get; set; }

    public float LivePlaneAtk { get; set; }
    public int LivePlaneFireCount { get; set; }
    public float LivePlaneNextGGDis { get; set; }
    public float LivePlaneIFDis { get; set; }
    public float LiveRemainHp { get; set; }
    public float PassDistance { get; set; }
    public int MaxHurtByPlane { get; set; }

}
