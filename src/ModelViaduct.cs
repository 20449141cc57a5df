/*
 * Viaduct record: OtherID, WinDistance, Is321CountDown and a tip distance.
 */
using System;


[Serializable]
public class ModelViaduct
{
    public int OtherID { get; set; }
    public float WinDistance { get; set; }

    public int Is321CountDown { get; set; }

    public float showTipWithPlayerDistance { get; set; }

    /// <summary>
    /// Returns four space-separated values, e.g. "3 1500 1 80"; floats are formatted using the
    /// current culture.
    /// </summary>
    public override string ToString()
    {
        return OtherID+ " " + WinDistance + " " + Is321CountDown + " " + showTipWithPlayerDistance;
    }
}
