/*
 * Holds the car count that the promotion screens set to a random 2 to 11 before each race request.
 */
using UnityEngine;

public class LevelTypeJinJiData
{
	public static int CarNumber;
}
