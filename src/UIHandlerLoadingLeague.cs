/*
 * Loading screen for player data taken from Resources. cache() loads UI/Scene/LoadingPlayerData
 * synchronously, display() instantiates it, undisplay() destroys the instance and uncache() drops
 * the reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerLoadingLeague : AUIHandler 
{	
	private UnityEngine.Object asset;

	public UIHandlerLoadingLeague() {
	}
	
	public override string name {
		get {
			return "LoadingLeague";
		}
	}
	
	protected override IEnumerator cache () {
		this.asset = Resources.Load("UI/Scene/LoadingPlayerData");
		yield break;
	}
	
	protected override void uncache () {
		this.asset = null;
	}
	
	protected override void display () {
        this.uiObject = UnityEngine.Object.Instantiate(this.asset) as GameObject;
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
