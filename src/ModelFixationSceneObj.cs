/*
 * Fixed scene-object placement config: create distances, position, object and value ids, and start
 * and end points.
 */
using UnityEngine;

public class ModelFixationSceneObj 
{
	public int  	OtherID{get;set;}	
	public float[]  CreateDis{get;set;}	
	public int[] 	CreatePosID{get;set;}	
	public int[] 	CreateObjID{get;set;}	
	public int[] 	CreateValueID{get;set;}	
	public float[] 	StarCreatePoint{get;set;}	
	public float[] 	EndCreatePoint{get;set;}	
}
