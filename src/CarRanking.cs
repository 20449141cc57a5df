/*
 * Sorts cars by descending z, because CompareTo compares other against this, so the car farthest
 * along z comes first.
 */
using UnityEngine;
using System;

public class CarRanking : IComparable<CarRanking>
{
    public CarControl carControl { get; set; }
    public string carName { get; set; }
    public GameObject carModel { get; set; }
    public float z { get; set; }


    public int CompareTo(CarRanking other)
    {
        return other.z.CompareTo(this.z);
    }



}
