/*
 * Declares an empty MonoBehaviour and GameDynamicUpdate, a lazily created single instance that
 * holds an asset bundle loader and a queue of callbacks. It also declares a delegate type for
 * handing a loaded GameObject back to a caller.
 */
using UnityEngine;
using System.Collections;
public class DynamicUpdateObject:MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

public class GameDynamicUpdate {
	AssetBundleResourceLoader loader;
	static  GameDynamicUpdate gameDynamicUpdate;
	System.Collections.Generic. Queue<DynamicUpdateDelegate> curCallBack;
	
	public static GameDynamicUpdate Instance(){

		if(gameDynamicUpdate==null)
		{
		
			gameDynamicUpdate=new GameDynamicUpdate();
		}

		return gameDynamicUpdate;
	}
	public delegate void DynamicUpdateDelegate( GameObject mianAssets);

	void Load(string path,string prefabName){}
        
	void gotResource(AssetResource resource){}
	
	public void LoadRes(string path,string prefabName,DynamicUpdateDelegate callBack)
	{}
		
}
