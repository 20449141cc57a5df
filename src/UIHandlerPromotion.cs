/*
 * Loads UI/Scene/PromotionChallenge from Resources in cache(), instantiates it in display() and
 * destroys that instance in undisplay(). uncache() drops the loaded asset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/**
 * 晋级赛界面
 */ 
public class UIHandlerPromotion : AUIHandler 
{	
	private UnityEngine.Object asset;
	
	public UIHandlerPromotion() {
	}
	
	public override string name {
		get {
			return "Promotion";
		}
	}
	
	protected override IEnumerator cache () {
		this.asset = Resources.Load("UI/Scene/PromotionChallenge");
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
