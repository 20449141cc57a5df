/*
 * Start and end coordinates with a duration, referenced by DoWhat.
 */
using UnityEngine;

public class Position
{

    public float sx { get; set; }

    public float sy { get; set; }

    public float ex { get; set; }

    public float ey { get; set; }

    public float Duration { get; set; }
}
