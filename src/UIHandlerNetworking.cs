/*
 * Networking screen built from a Resources prefab. cache() loads UI/Scene/NetworkPrefabs
 * synchronously in one step, display() instantiates it, undisplay() destroys the instance and
 * uncache() drops the reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerNetworking : AUIHandler 
{	
	private UnityEngine.Object asset;

	public UIHandlerNetworking() {
	}
	
	public override string name {
		get {
			return "Networking";
		}
	}
	
	protected override IEnumerator cache () {
		this.asset = Resources.Load("UI/Scene/NetworkPrefabs");
		yield break;
	}
	
	protected override void uncache () {
		this.asset = null;
    }

    protected override void display()
    {
        this.uiObject = UnityEngine.Object.Instantiate(this.asset) as GameObject;
    }
	
	protected override void undisplay () {
		
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
