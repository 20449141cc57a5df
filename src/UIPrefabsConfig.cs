/*
 * Downloads an asset bundle whose main asset is JSON text and fills Prefabs with UI prefab
 * dependencies, keyed by prefab name. Load runs AsyncLoad as a coroutine on the supplied
 * MonoBehaviour. The parse expects "Prefabs" to map each name to an object holding "Prefab" and
 * then a "Dependence" array. The callback always fires when the coroutine ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;

// --------------------- Ui Prefab Dependence
internal class UIPrefabsConfig
{
	public UIPrefabsConfig ()
	{
		Prefabs =  new Dictionary<string, UIPrefabDependence> ();
	}
	public Dictionary<string,UIPrefabDependence> Prefabs{ get; set; }

	/// <summary>
	/// Puts dep into Prefabs under dep.Prefab, replacing any entry already stored under that name;
	/// the cfg argument is not used.
	/// </summary>
	public void ReplaceSingle(UIPrefabsConfig cfg,UIPrefabDependence dep){
		Prefabs [dep.Prefab] = dep;
	}

	/// <summary>
	/// Returns straight away; Prefabs is filled later, and the callback signals when the coroutine
	/// has finished.
	/// </summary>
	public void Load(MonoBehaviour persistentMono, string path, EventHandler callback)
	{
		persistentMono.StartCoroutine (AsyncLoad (path, callback));
	}
	
	IEnumerator AsyncLoad(string path, EventHandler callback)
	{
		WWW www=new WWW(path);
		yield return www;
		
		// An error or a null bundle gives no text asset, and parsing is skipped.
		TextAsset textAsset = (string.IsNullOrEmpty(www.error) && www.assetBundle != null) ? www.assetBundle.mainAsset as TextAsset : null;
		if(textAsset!=null)
		{
			JsonReader reader=new JsonReader(textAsset.text);
			while(reader.Read())
			{
				//Prefabs
				if(reader.Token==JsonToken.PropertyName&&(string.Compare(reader.Value.ToString(),"Prefabs",true)==0))
				{
					reader.Read();
					if(reader.Token==JsonToken.ObjectStart)
					{
						// Ends on the ObjectEnd of "Prefabs"; after each entry, two reads move
						// past the entry's closing brace to the next key or to that end.
						while(reader.Token!=JsonToken.ObjectEnd)
						{
							if(reader.Token==JsonToken.PropertyName)
							{   
								UIPrefabDependence dep =new UIPrefabDependence();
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
								// After the fixed reads the reader should be on the Dependence
								// array; a different layout skips storing this entry.
								if(reader.Token==JsonToken.ArrayStart)
								{  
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
			// Unloading with true also frees objects taken from the bundle, including the
			// TextAsset.
			www.assetBundle.Unload(true);
		}
		www.Dispose();
		// Runs after Dispose on both the success path and the failure path.
		if (null != callback) {
			callback(this, EventArgs.Empty);
		}
	}

}
