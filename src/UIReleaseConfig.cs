/*
 * Loads a table that maps a name to a list of strings from the "UIRelease" object of JSON text in
 * an asset bundle. Load starts AsyncLoad on a caller's MonoBehaviour, and AsyncLoad builds a fresh
 * dictionary that ignores case in its keys, using the nested comparer. The callback fires when
 * loading finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;

// --------------------- UIReleaseConfig LogicLayer Instance
internal class UIReleaseConfig
{
	/// <summary>
	/// Stays null until a load finds a text asset; each successful load replaces the whole
	/// dictionary.
	/// </summary>
	public Dictionary<string, List<string>> UIRelease;
	public UIReleaseConfig ()
	{
	}

	public void Load(MonoBehaviour persistentMono, string path, EventHandler callback)
	{
		persistentMono.StartCoroutine (AsyncLoad (path, callback));
	}

	IEnumerator AsyncLoad(string path, EventHandler callback)
	{
		WWW www=new WWW(path);
		yield return www;
		
		TextAsset textAsset = www.assetBundle != null ? www.assetBundle.mainAsset as TextAsset : null;
		if(textAsset!=null)
		{
			// Lookups ignore case, so "MainUI" and "mainui" reach the same list.
			UIRelease = new Dictionary<string, List<string>> (new ReleaseConfigEqualityComparer ());
			
			JsonReader reader=new JsonReader(textAsset.text);
			while(reader.Read())
			{
				//UIRelease
				if(reader.Token==JsonToken.PropertyName&&(string.Compare(reader.Value.ToString(),"UIRelease",true)==0))
				{
					 reader.Read();
					 if(reader.Token==JsonToken.ObjectStart)
					{
						// Each pass reads one token; a key followed by an array stores that array,
						// and the loop stops when a read lands on the ObjectEnd of "UIRelease".
						while(reader.Token!=JsonToken.ObjectEnd)
						{
							 reader.Read();
							if(reader.Token==JsonToken.PropertyName)
							{   
								string propertyName = reader.Value.ToString();
								reader.Read();
								if(reader.Token==JsonToken.ArrayStart)
								{  
									List<string> relList=new List<string>();
									while(reader.Token!=JsonToken.ArrayEnd){
										reader.Read();
										if(reader.Token==JsonToken.String)
										{
											relList.Add(reader.Value.ToString());
										}
									}    
									// A duplicate key, even one that differs only in case,
									// overwrites the earlier list.
									UIRelease[propertyName]=relList;
								}
							}
						}
					}
				}
			}

			
			www.assetBundle.Unload(true);
		}
		www.Dispose();
		
		// Fires even when nothing loaded, so handlers must allow UIRelease to be null.
		if (null != callback) {
			callback(this, EventArgs.Empty);
		}
	}
	
	/// <summary>
	/// Treats strings as equal when string.Compare with ignoreCase returns 0, which uses the
	/// current culture.
	/// </summary>
	public class ReleaseConfigEqualityComparer : IEqualityComparer<string>{
		public ReleaseConfigEqualityComparer(){
		}
		public bool Equals(string x, string y)
		{
			if( string.Compare(x,y,true)==0 ){
				return true;
			}
			return false;
		}
		/// <summary>
		/// Equals ignores case and so does this hash, so keys that differ only in case land in
		/// the same bucket and are matched.
		/// </summary>
		public int GetHashCode(string obj){
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj);
		}
	}

}
