/*
 * Pairs a car with a total. CompareTo compares other against this, so sorting orders entries from
 * highest totality to lowest.
 */
using UnityEngine;

using System;

public class LeagueTotalityData :IComparable<LeagueTotalityData>{

    public LeagueTotalityData()
    {
    }

    public float totality { get; set; }

    public CarControl carControl { get; set; }

    public int CompareTo(LeagueTotalityData other)
    {
        return other.totality.CompareTo(this.totality);
    }
}
