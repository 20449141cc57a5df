/*
 * Builds the activity center view under a parent object. Open requests a shared effect, whose
 * callback does nothing, and loads the view and two of its prefabs in one batch. GetViewObj
 * creates the view only inside that batch's callback, and only once; later calls reuse _viewObj.
 */
using UnityEngine;
using System;

public class ActiveCenterController : BaseViewController {
	
	
	int _prefabIndex;
	public ActiveCenterController(GameObject parent) : base(parent) {
		
	}
	
	public override GameObject GetViewObj()
	{
		if(_viewObj == null)
		{
			_viewObj = UITool.CreatGameObjectAssetBundle("ActiveCenterView", Parent);
		}
		return _viewObj;
	}
	
	public void Open() {
		_prefabIndex = 0;
		
		/* 加载公用特效 打开界面音效 */
		UIPrefabManager.share.LoadEffect("UI2_DB_02", delegate(object sender, EventArgs e) {
			/* nothing to do */
		});
		
		string[] names = {"ActiveCenterView", "ActiveCenterSwitchBtn", "CailiaokuangsongBar"};
		UIPrefabManager.share.LoadPrefabsAtOnce(names, delegate (object sender, EventArgs e) {
			GetViewObj();
		});
	}
	
	private void LoadPrefabCallback() {
		if(_prefabIndex == UISkipScript.NumCount(3)) {
			
		}
	}
	
}
