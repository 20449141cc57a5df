/*
 * Base state with empty Enter, Execute and Exit hooks for subclasses to override.
 */
using UnityEngine;

public class State  
{
	public State()
	{
	}
		
	public virtual void Enter()
	{		
	}
			
	public virtual void Execute()
	{
	}
	
	public virtual void Exit()
	{		
	}
}
