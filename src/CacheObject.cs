/*
 * Holds a login UI. A coroutine polls every frame and calls the UI's Cache method once
 * UIPrefabLoad's LoadStatus reaches 15, meaning flags 1, 2, 4 and 8 are all set. OnDestroy drops
 * the held references.
 */
using UnityEngine;
using System.Collections;

public class CacheObject : MonoBehaviour
{

	public object[] CacheObjects;

	public void CacheLoginUI(UIHandlerLogin ui)
	{ 
		CacheObjects = new object[]{ui};
		StartCoroutine(cacheLogin(ui));
	}

	IEnumerator cacheLogin(UIHandlerLogin ui)
	{
		while(UIPrefabLoad.share_UIPrefabLoad.LoadStatus != 15)
			yield return 0;
		ui.Cache();
	}

	void OnDestroy()
	{
		if(CacheObjects != null)
		{
			if(CacheObjects.Length > 0)
			{
				for(int i = 0; i < CacheObjects.Length; i++)
				{
					CacheObjects[i] = null;
				}
			}
		}
		CacheObjects = null;
	}

}
