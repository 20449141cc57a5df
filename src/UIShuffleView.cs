/*
 * Registers five treasure states under keys 0 to 4 in the given manager. StartFSM starts it at
 * state 0, and LateUpdate advances it each frame. Init must run before either.
 */
using UnityEngine;

public class UIShuffleView : MonoBehaviour 
{
	private TreasureStateManager _stateManager;

	public void Init(TreasureStateManager stateManager)
	{
		_stateManager = stateManager;
		_stateManager.AddDictionary(0, new TreasureCreateState());
		_stateManager.AddDictionary(1, new TreasurePackUpState());
		_stateManager.AddDictionary(2, new TreasureShuffleState());
		_stateManager.AddDictionary(3, new TreasureShowSpeical());
		_stateManager.AddDictionary(4, new TreasureOpenDialogState());
	}

	public void StartFSM()
	{
		_stateManager.SetCurrentState(_stateManager.GetDictionaryValue(0));
	}

	void LateUpdate()
	{
		_stateManager.SMUpdate();
	}
}
