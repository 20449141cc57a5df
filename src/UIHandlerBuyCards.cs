/*
 * Shows the BuyCards screen from a Resources prefab rather than an asset bundle. cache() loads it
 * synchronously and finishes in one step, display() instantiates a copy, and undisplay() destroys
 * that copy.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIHandlerBuyCards : AUIHandler 
{	
	private UnityEngine.Object asset;
	
	public UIHandlerBuyCards() {
	}
	
	public override string name {
		get {
			return "BuyCards";
		}
	}
	
	protected override IEnumerator cache () {
		this.asset = Resources.Load("UI/Scene/BuyCardsPrefabs");
		yield break;
	}
	
	protected override void uncache () {
		this.asset = null;
	}
	
	protected override void display () {
		// The as-cast gives null if the loaded asset is not a GameObject.
		this.uiObject = UnityEngine.Object.Instantiate(this.asset) as GameObject;
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
