/*
 * Same shape as ModelComboKill but for overtakes, with an extra PassTime.
 */
using System;

[Serializable]
public class ModelComboOvertake
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public int MaxComboOvertakeCount { get; set; }

    public int[] ComboOvertakeNpcTypeID { get; set; }
    public float PassTime { get; set; }
}
