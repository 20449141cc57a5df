/*
 * Base for UI screens whose resources load over several frames: subclasses supply cache as a
 * coroutine plus uncache, display and undisplay, and every coroutine runs on the shared
 * MonoContext behaviour. The cached, caching and displaying flags gate each public call, so
 * repeated calls are ignored. Display caches first if needed, or waits for a load already running,
 * and only then hides the previous handler and shows this one, so the old screen stays up during
 * loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class AUIHandler : UIHandler {
	public abstract string name { get; }

	public GameObject uiObject { get; protected set; }

	public bool cached { get; private set; }
	private bool caching = false;

	public bool displaying { get; private set; }
	
	protected abstract IEnumerator cache();
	protected abstract void uncache();

	protected abstract void display();
	protected abstract void undisplay();

	protected MonoBehaviour mono { get { return MonoContext.sharedMonoContext; } }

	public AUIHandler()
	{
		cached = false;
		displaying = false;
	}

	public void Cache()
	{
		if (cached || caching) return;
		mono.StartCoroutine(doCache());
	}
	public void Uncache()
	{
		// doCache clears caching before it sets cached, so the two are never both true; this
		// returns only when neither is set.
		if (!(cached ^ caching)) return;
		mono.StartCoroutine(doUncache());
	}

	public void Display(UIHandler previous = null)
	{
		if (displaying) return;
		if (cached)
		{
			if (previous != null) previous.Undisplay();
			display();
			displaying = true;
		}
		else if (caching)
		{
			mono.StartCoroutine(waitCacheAndDisplay(previous));
		}
		else
		{
			mono.StartCoroutine(cacheAndDisplay(previous));
		}
	}
	public void Undisplay()
	{
		if (!displaying) return;
		undisplay();
		displaying = false;
	}

	private IEnumerator doCache()
	{
		caching = true;
		yield return mono.StartCoroutine(cache());
		caching = false;
		cached = true;
	}
	private IEnumerator waitCaching()
	{
		while (caching) yield return 0;
	}
	private IEnumerator doUncache()
	{
		yield return mono.StartCoroutine(waitCaching());
		if (cached)
		{
			uncache();
			cached = false;
		}
	}
	private IEnumerator waitCacheAndDisplay(UIHandler previous)
	{
		yield return mono.StartCoroutine(waitCaching());
		if (previous != null) previous.Undisplay();
		display();
		displaying = true;
	}
	private IEnumerator cacheAndDisplay(UIHandler previous)
	{
		yield return mono.StartCoroutine(doCache());
		if (previous != null) previous.Undisplay();
		display();
		displaying = true;
	}
}
