/// <summary>
/// A game mode whose init, update and callback methods have empty bodies, and whose IsFinishInit
/// always returns false.
/// </summary>
public class ComparePattern : GamePattern
{
	public ComparePattern()
	{
	}

	public void Init(Brain brain, CreateRoad createRoad)
	{
	}

	public bool IsFinishInit()
	{
		return false;
	}

	private void InitCallBack()
	{
	}

	public void Update()
	{
	}
}
