/*
 * Holds an array of Car entries, exposed as the CAR property.
 */
using UnityEngine;

public class CarConfig
{
	public Car[] CAR { get; set; }
}
