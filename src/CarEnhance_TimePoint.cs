/*
 * Keeps four date-formatted strings, one per enhanced car stat, and all four share the same
 * default value.
 */
using UnityEngine;

public class CarEnhance_TimePoint
{
	public string HP = "1/1/2014";
	public string Speed = "1/1/2014";
	public string Controlleribity = "1/1/2014";
	public string Aspeed = "1/1/2014";
}
