/*
 * Flickers the cards by showing one at a time, switching to a different random card every 0.2
 * seconds for five switches. It then moves to the special state.
 */
using UnityEngine;

public class TreasureShuffleState : TreasureState 
{
	private float _time;
	private float _duration = 0.2f;
	private float _count;
	
	private int _curIndex;
	private int _preIndex;
	
	public override void Enter ()
	{
		// Starts with the last card visible and hides the rest; with six cards, indices 0 to 4 are
		// hidden.
		_preIndex = TreasureConfig.SHULLFR_COUNT - 1;
		_time = _duration;
		_count = TreasureConfig.DRAW_FIVE;
		for(int i = _preIndex - 1; i >= 0; --i)
		{
			RewardArray[i].gameObject.SetActive(false);
		}
	}

	public override void Execute()
	{
		if(_count <= 0)
		{
			NextState = TreasureManager.GetDictionaryValue(TreasureConfig.STATE_SPEICAL);
			TreasureManager.ChangeState(NextState);
		
			return;				
		}
		
		// _time starts at _duration, so the first switch happens on the first update. The five
		// switches fall about 0.2 seconds apart, so _count reaches 0 roughly 0.8 seconds after the
		// first one.
		if (_time >= _duration)
        {
           _time = 0;
			_count--;
           // Integer Random.Range excludes its upper bound, giving 0 to 5. The loop redraws until
           // the index differs from the shown card, which needs SHULLFR_COUNT above 1.
           while(true)
			{	
				_curIndex = UnityEngine.Random.Range(0, TreasureConfig.SHULLFR_COUNT);
				if(_curIndex != _preIndex)
				{
					break;	
				}
			}
				
			RewardArray[_preIndex].gameObject.SetActive(false);
			RewardArray[_curIndex].gameObject.SetActive(true);
			_preIndex = _curIndex;
        }
		
        _time += Time.deltaTime;
	}
	
	public override void Exit ()
	{
		NextState.RewardArray = RewardArray;
	}
}
