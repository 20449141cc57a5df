/*
 * Base for handlers that only preload prefabs: a subclass supplies the names, cache() waits for
 * them to load as one batch and then keeps one cacher per name in storage, and uncache() empties
 * that list. display() and undisplay() are empty, so no screen object is ever built here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class StoreUIHandler:AUIHandler {
	List<AssetbundleCacher> storage;
	public StoreUIHandler() {
		this.storage = new List<AssetbundleCacher>();	
	}
	
	protected abstract string[] usePrefabNames{ get; }
	
	protected override IEnumerator cache() {
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(this.usePrefabNames, mono));
		foreach (string name in this.usePrefabNames) {
			this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
		}
	}
	
	protected override void uncache () {
		this.storage.Clear();
	}
	
	protected override void display () {

	}

	protected override void undisplay () {

	}
}
