/*
 * Effect settings listed in DoWhat: type, button name, size and x/y position.
 */
using UnityEngine;

public class TipEffect
{
	public int Type{get;set;}
	
	public string EffectBtn { get; set; }
	
	public int width { get; set; }
	
	public int height { get; set; }
	
	public float effectX { get; set; }
	
	public float effectY { get; set; }
	
}
