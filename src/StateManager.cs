/*
 * Base manager whose SMUpdate does nothing until a subclass overrides it.
 */
using UnityEngine;

public class StateManager   
{
	public StateManager(){}
	
	public virtual void SMUpdate() {}
}
