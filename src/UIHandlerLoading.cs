using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Loading screen: removes the UI music source and shows the loading view.
/// </summary>
public class UIHandlerLoading : AUIHandler 
{
	
	#region private property
	/// need cache prefabs
	List<AssetbundleCacher> storage;
	#endregion
	
	public UIHandlerLoading() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Loading";
		}
	}
	
	/// prefabs in these names, which will cache.
	private string[] usePrefabNames {
		get {
			string[] arr = new string[]{
				"LoadingFantasy"
			};
			return arr;
		}
	}
	
	/// <summary>
	/// With load the app prefabs need
	/// </summary>
	/// <returns>
	/// The <see cref="IEnumerator"/>
	/// </returns>
	protected override IEnumerator cache() {
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(this.usePrefabNames, mono));
		foreach (string name in this.usePrefabNames) {
			this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
		}
	}
	
	/// <summary>
	/// release the storage
	/// </summary>
	protected override void uncache () {
		this.storage.Clear();
	}
	
	protected override void display() {


        // The music object is destroyed whole; StaticInfo.UIMusicSource is not reset here.
        if (StaticInfo.UIMusicSource != null)
            UnityEngine.Object.Destroy(StaticInfo.UIMusicSource.gameObject);

        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("LoadingFantasy");
	}
	
	protected override void undisplay () {
        UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
    }
}
