/*
 * Runs the treasure draw states. States are registered once per key in map and fetched by key.
 * SetCurrentState must be called before SMUpdate or ChangeState. SMUpdate runs only the current
 * state's Execute. ChangeState calls the old state's Exit, passes on the manager reference, then
 * calls the new state's Enter, so NextState must be set before the switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureStateManager : StateManager  
{
	public TreasureStateManager(UITreasureView treasureView)
	{
		this.TreasureView = treasureView;
		map = new Dictionary<int, TreasureState>();
	}
	
	public UITreasureView TreasureView;
	
	public Dictionary<int,TreasureState> map;
	
	protected TreasureState _currentState;
	protected TreasureState _previousState;
	protected TreasureState _initState;
	
	/// <summary>
	/// Also records the state as the initial one; no earlier state's Exit is called.
	/// </summary>
	public void SetCurrentState(TreasureState state)
	{
		_currentState=state;
		_initState=_currentState;
		
		_currentState.TreasureManager = this;
		_currentState.Enter();
	}
			
	public override void SMUpdate()
	{
		if(_currentState!=null)
		{
			_currentState.Execute();
		}
	}
	
	/// <summary>
	/// A state's Enter may itself call ChangeState, as TreasureShowSpeical does, which nests one
	/// switch inside another.
	/// </summary>
	public void ChangeState(TreasureState newState)
	{
		_currentState.Exit();
		_previousState=_currentState;
		_currentState=newState;
		_currentState.TreasureManager = _previousState.TreasureManager;
		_currentState.Enter();
	}
	
	/// <summary>
	/// A second registration under the same key is ignored; the first state stays.
	/// </summary>
	public void AddDictionary(int key,TreasureState value)
	{
		if(map.ContainsKey(key))
		{
			return;
		}
		
		map.Add(key, value);
	}
	
	public TreasureState GetDictionaryValue(int key)
	{
		// Throws KeyNotFoundException for a key that was never registered.
		return map[key];
	}
}
