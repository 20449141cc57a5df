/*
 * Record holding only an OtherID, with no other data.
 */
using UnityEngine;

public class ModelStepCreateObj 
{
	public int  	OtherID{get;set;}	
}
