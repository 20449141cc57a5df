/*
 * Base class for game modes. It keeps the shared Brain, exposes init and update hooks for
 * subclasses, and runs a small-map timer. After CloseSmallMapLogic, SmallMapTimeLogic turns
 * small-map logic back on once three seconds of frame time have passed.
 */
using UnityEngine;

public class GamePattern
{
	public Brain brain;

	protected bool isSmallMapLogic;

	private float beginSmallMapTime;

	public GamePattern()
	{
	}

	public virtual void Init(Brain brain)
	{
		this.brain = brain;
	}

	public virtual void Init(Brain brain, CreateRoad createRoad)
	{
	}

	public virtual void Update()
	{
	}

	public void OnDestroy()
	{
	}

	protected void CloseSmallMapLogic()
	{
		this.isSmallMapLogic = false;
		this.beginSmallMapTime = 3f;
	}

	/// <summary>
	/// Call this once per frame. The countdown runs only while the flag is off. If
	/// CloseSmallMapLogic never ran, the timer starts at 0, so the first call turns the flag on at
	/// once.
	/// </summary>
	protected void SmallMapTimeLogic()
	{
		if (!this.isSmallMapLogic)
		{
			this.beginSmallMapTime -= Time.deltaTime;
			if (this.beginSmallMapTime <= 0f)
			{
				this.isSmallMapLogic = true;
			}
		}
	}

	public virtual string RoadRand()
	{
		return null;
	}
}
