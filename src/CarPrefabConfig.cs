/*
 * Loads a JSON table of prefab dependencies from an asset bundle at a path and stores it by prefab
 * name. Load starts AsyncLoad as a coroutine on a caller-supplied MonoBehaviour. AsyncLoad
 * downloads with WWW, reads the bundle's main TextAsset and walks LitJson tokens to fill Prefabs.
 * It calls the callback when it finishes, whether or not anything was loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;

// --------------------- Car Prefab Dependence
internal class CarPrefabConfig
{
	public CarPrefabConfig ()
	{
		Prefabs =  new Dictionary<string, CarPrefabDependence> ();
	}
	public Dictionary<string,CarPrefabDependence> Prefabs{ get; set; }

	/// <summary>
	/// Adds or replaces the entry keyed by dep.Prefab in this instance's Prefabs; cfg is not read.
	/// </summary>
	public void ReplaceSingle(CarPrefabConfig cfg,CarPrefabDependence dep){
		Prefabs [dep.Prefab] = dep;
	}

	/// <summary>
	/// The coroutine runs on persistentMono, so it stops if that object is destroyed or deactivated
	/// before the download finishes.
	/// </summary>
	public void Load(MonoBehaviour persistentMono, string path, EventHandler callback)
	{
		persistentMono.StartCoroutine (AsyncLoad (path, callback));
	}
	
	IEnumerator AsyncLoad(string path, EventHandler callback)
	{
		WWW www=new WWW(path);
		yield return www;
		
		// A download error or a missing bundle leaves textAsset null, so Prefabs keeps its current
		// contents and only the cleanup and the callback run.
		AssetBundle bundle = string.IsNullOrEmpty(www.error) ? www.assetBundle : null;
		TextAsset textAsset = bundle != null ? bundle.mainAsset as TextAsset : null;
		if(textAsset!=null)
		{
			JsonReader reader=new JsonReader(textAsset.text);
			// Scans the whole document token by token and acts only on a property named "Prefabs",
			// matched ignoring case.
			while(reader.Read())
			{
				//Prefabs
				if(reader.Token==JsonToken.PropertyName&&(string.Compare(reader.Value.ToString(),"Prefabs",true)==0))
				{
					reader.Read();
					if(reader.Token==JsonToken.ObjectStart)
					{
						// Each pass starts on a prefab key or on another token; the loop ends on
						// the ObjectEnd that closes the "Prefabs" object.
						while(reader.Token!=JsonToken.ObjectEnd)
						{
							if(reader.Token==JsonToken.PropertyName)
							{   
								// Each key inside "Prefabs" becomes one entry, and a repeated key
								// overwrites the earlier entry.
								CarPrefabDependence dep =new CarPrefabDependence();
								string prefabName=reader.Value.ToString();
								dep.Prefab=prefabName;
								dep.Dependence=new List<string>();
								//Prefab
								reader.Read();
								//':'Assets/Resources/AssetsBundleRes/GUI/IceBrokenAwards.unity3d'
								reader.Read();
								//'Dependence'
								reader.Read();
								//':'
								reader.Read();
								//'['
								reader.Read();
								// The five reads above assume each entry's object holds "Prefab"
								// and then "Dependence": they land on ObjectStart, the "Prefab"
								// key, its value, the "Dependence" key and then ArrayStart; if the
								// token here is not ArrayStart, no entry is stored.
								if(reader.Token==JsonToken.ArrayStart)
								{  
									// Collects every string until ArrayEnd; an empty array stores
									// the entry with an empty Dependence list.
									while(reader.Token!=JsonToken.ArrayEnd){
										reader.Read();
										if(reader.Token==JsonToken.String){
											dep.Dependence.Add(reader.Value.ToString());
										}
									}
									//one prefab
									Prefabs[dep.Prefab]=dep;
								}
								//']'
								reader.Read();
								//'}'
								reader.Read();
							}
							else{
								reader.Read();
							}
						}
					}
				}
			}
			// Unloads the bundle and the objects loaded from it; by this point the text has
			// already been parsed.
			www.assetBundle.Unload(true);
		}
		www.Dispose();
		// The sender is this config, so a handler can read Prefabs straight away.
		if (null != callback) {
			callback(this, EventArgs.Empty);
		}
	}
	
}
