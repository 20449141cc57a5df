/*
 * Polls cooling-down power buttons once a second: Logic calls IsEnd on each pooled button and
 * removes those that have finished. SetHandler rebuilds the pool from active bars whose button is
 * in cooldown, and Add appends one button. The repeating invoke starts only when the pool has
 * entries and is cancelled on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPowerCDHandler : MonoBehaviour 
{
	private List<UIPowerBtn> _pool;
	private List<UIMyFriendBar> _barPool;

	void Awake()
	{
        if (_pool == null)
        {
            _pool = new List<UIPowerBtn>();
        }
	}

    void OnEnable()
    {
        if (!IsInvoking() && _pool != null && _pool.Count != 0) 
        {
            InvokeRepeating("Logic", 0, 1f);
        }
    }

    void OnDisable()
    {
        CancelInvoke("Logic");
    }
	public void SetHandler(List<UIMyFriendBar> barPool)
	{
		this._barPool = barPool;
		this.SetHandler();
	}


	public void SetHandler()
	{
		if(this._pool.Count != 0) 
		{
            CancelInvoke("Logic");
		}
		if(this._pool.Count != 0) 
		{
			this._pool.Clear();
		}

		for(int i = 0; i < this._barPool.Count; i++)
		{
			if(this._barPool[i].gameObject.activeSelf && this._barPool[i].GivePowerBtn.IsCD) 
			{
				this._pool.Add(this._barPool[i].GivePowerBtn);
			}
		}
		if(!IsInvoking() && this._pool.Count != 0) 
		{
			InvokeRepeating("Logic", 0, 1f);
		}
	}
	
	public void Add(UIPowerBtn btn)
	{
		this._pool.Add(btn);
		if(!IsInvoking()) 
		{
			InvokeRepeating("Logic", 0, 1f);
		}
	}
	
	private void Logic()
	{
		for(int i = 0; i < this._pool.Count; i++)
		{
			if(this._pool[i].IsEnd()) 
			{
				this._pool.Remove(this._pool[i]);
				// Stepping i back after a removal keeps the loop from skipping the element that
				// shifted into slot i.
				i--;
			}
		}
	}
}
