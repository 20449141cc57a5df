/*
 * HP-limit record: OtherID, PassDistance and a float CheckMaxHP.
 */
using System;

[Serializable]
public class ModelLimitHp
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public float CheckMaxHP { get; set; }
}
