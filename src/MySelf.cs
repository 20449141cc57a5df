/*
 * Holds static starting values for coins and four material counts.
 */
using UnityEngine;

public class MySelf {

	public static int Coins=4000;
	public static int LiveMat = 3;
	public static int ControllerMat = 1;
	public static int AMat = 2;
	public static int SpeedMat = 0;

}
