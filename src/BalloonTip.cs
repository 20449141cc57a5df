/*
 * Holds one tip text and builds UI showing it: Create makes a spring tip at once, while each Open
 * overload builds and opens the balloon only in the callback run once its prefab has loaded.
 */
using System;
using UnityEngine;

public class BalloonTip
{
	private String _text;
	public BalloonTip(String text)
	{
		_text = text;
	}

	public UISpringTip Create(GameObject parent)
	{
		UISpringTip springTip = UITool.CreatGameObjectAssetBundle<UISpringTip>("SpringTip", parent);
		springTip.Init(_text);
		return springTip;
	}
	
	public void Open(GameObject parent)
	{
		var preLoadPrefab = new String[] { "BalloonTip" };
		UIPrefabManager.share.LoadPrefabsAtOnce(preLoadPrefab, (s, e) =>
		{
		    var uiBTip = UITool.CreatGameObjectAssetBundle<UIBalloonTip>("BalloonTip", parent);
		    uiBTip.Open(_text);
		});
	}
	public void Open(GameObject parent, int layer)
	{
		var preLoadPrefab = new String[] { "BalloonTip" };
		UIPrefabManager.share.LoadPrefabsAtOnce(preLoadPrefab, (s, e) =>
		{
		    var uiBTip = UITool.CreatGameObjectAssetBundle<UIBalloonTip>("BalloonTip", parent);
			// Only the balloon's root object gets this layer, not its children.
			uiBTip.gameObject.layer = layer;
		    uiBTip.Open(_text);
		});
	}
}
