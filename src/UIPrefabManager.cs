/*
 * Loads Unity asset bundles with WWW requests and keeps them as AssetbundleCacher objects in a
 * singleton, covering UI prefabs and their textures, effects, car prefabs, car textures, car
 * common bundles and a garage bundle. Each loader coroutine runs on MonoContext.sharedMonoContext.
 * The loaders share m_CurrentDownloading, keyed by resolved bundle path, so a path that is still
 * in it is not requested again. Each loader polls its own requests every frame until every entry
 * is finished, failed or skipped, then calls back with the paths it cached; ReleaseWebStreamMemory
 * later looks up those same keys. Some public loads go through ABLoader instead, and Create and
 * GetAssetbundleCacher read ABLoader's loaded bundles. LoadOne and DestroyPrefabOnce keep a
 * per-name reference count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPrefabManager {
	// Texture缓存
	private Dictionary<string, AssetbundleCacher> m_TextureCaches = null;
	// 父Prefab缓存
	private Dictionary<string, AssetbundleCacher> m_PrefabCaches = null;
	/// <summary>
	/// Cacher for the garage bundle. It stays null until LoadCarGarage_Private gets a bundle, and
	/// ClearGarage sets it back to null.
	/// </summary>
	private AssetbundleCacher m_Garage;
	// 下载队列
	private Dictionary<string, WWW> m_CurrentDownloading = null;

	/// <summary>
	/// Counters kept by the loaders: loadCount rises for each car texture and car common bundle
	/// that is cached, and loadCountPrefab rises for each car prefab.
	/// </summary>
	private int loadCount;
	private int loadCountPrefab;
	private int unloadCount = 0;
	/// <summary>
	/// Rises for each effect that is cached and falls when the effect's request is released at the
	/// end of LoadEffects_Private.
	/// </summary>
	private int loadCountEffect;
	/// <summary>
	/// Created on the first read of share.
	/// </summary>
	private static UIPrefabManager s_instance = null;

	/// <summary>
	/// Loaders pass this as the callback's EventArgs with the bundle paths they handled. Paths can
	/// be null when a loader takes its all-cached shortcut with a null rpath.
	/// </summary>
	public class LoadCallbackListEventArgs : EventArgs {
		public LoadCallbackListEventArgs (string[] _Paths) {
			m_Paths = _Paths;
		}
		private string[] m_Paths;
		public string[] Paths {
			get { return m_Paths; }
		}
	}
	/// <summary>
	/// Treats two keys as equal when their text from the first "Assets/" onward matches, ignoring
	/// case. Keys without "Assets/" are compared whole.
	/// </summary>
	private class AssetBundleKeyComparer : IEqualityComparer<string> {
		public AssetBundleKeyComparer () {

		}

		public bool Equals (string x, string y) {
			// Null and empty are equal to each other.
			if (string.IsNullOrEmpty (x) && string.IsNullOrEmpty (y)) {
				return true;
			}
			int ix = x.IndexOf ("Assets/", StringComparison.CurrentCultureIgnoreCase);
			int iy = y.IndexOf ("Assets/", StringComparison.CurrentCultureIgnoreCase);
			if (ix == -1 || iy == -1) {
				return string.Compare (x, y, true) == 0;
			} else {
				int k = string.Compare (x.Substring (ix), y.Substring (iy), true);
				return k == 0;
			}
		}

		/// <summary>
		/// Hashes the same suffix that Equals compares, case-insensitively, so keys that are equal
		/// land in the same bucket.
		/// </summary>
		public int GetHashCode (string obj) {
			int i = obj.IndexOf ("Assets/", StringComparison.CurrentCultureIgnoreCase);
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode (i == -1 ? obj : obj.Substring (i));
		}
	}
	/// <summary>
	/// A mutable int box. Several coroutines can share one instance and see each other's
	/// increments.
	/// </summary>
	private class Counter{
		public Counter(){
			value = 0;
		}
		public int value{ get; private set; }

		public void Add(){
			++value;
		}

		public void Minus(){
			--value;
		}
	}
	/// <summary>
	/// Per-name count of completed LoadOne calls, read by DestroyPrefabOnce.
	/// </summary>
	private Dictionary<string,Counter> prefabCounter = new Dictionary<string,Counter>();

	/// <summary>
	/// All three dictionaries use the comparer, so two path or name keys that differ only in case,
	/// or only before "Assets/", share one entry.
	/// </summary>
	private UIPrefabManager () {
		AssetBundleKeyComparer eq = new AssetBundleKeyComparer ();
		m_CurrentDownloading = new Dictionary<string, WWW> (eq);
		m_TextureCaches = new Dictionary<string, AssetbundleCacher> (eq);
		m_PrefabCaches = new Dictionary<string, AssetbundleCacher> (eq);
		loadCount = unloadCount = loadCountPrefab = loadCountEffect = 0;
	}

	/// <summary>
	/// Creates the single instance on first access.
	/// </summary>
	public static UIPrefabManager share
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new UIPrefabManager();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// A null array counts as empty. For example, a = {"p"} and b = null give {"p"}; a = {"p"} and
	/// b = {"q"} give {"p","q"} in that order.
	/// </summary>
	private string[] CombinePathArray(string[] a, string[] b) {
		string[] ma = a == null ? new string[] { } : a;
		string[] mb = b == null ? new string[] { } : b;
		string[] t = new string[ma.Length + mb.Length];
		Array.Copy(ma, 0, t, 0, ma.Length);
		Array.Copy(mb, 0, t, ma.Length, mb.Length);
		return t;
	}
	
	private string GetAssetBundleRelativePath (string path) {
		if (Application.platform == RuntimePlatform.Android) {
			return Application.streamingAssetsPath + path;
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return "file://" + Application.dataPath + "/Raw/" + path;
		} else {
			return "file://" + Application.streamingAssetsPath + path;
		}
	}

	/// <summary>
	/// Disposes and empties both caches. m_CurrentDownloading and m_Garage are left as they are.
	/// </summary>
	public void Clear () {
		foreach (KeyValuePair<string, AssetbundleCacher> kv in m_TextureCaches) {
			kv.Value.Dispose ();
		}
		m_TextureCaches.Clear ();

		foreach (KeyValuePair<string, AssetbundleCacher> kv in m_PrefabCaches) {
			kv.Value.Dispose ();
		}
		m_PrefabCaches.Clear ();
	}

	/// <summary>
	/// 清除缓存
	/// </summary>
	/// <param name="list">除这中间的都清除</param>
	public void ClearWithout( string[] list ) {
		// List.Contains uses exact, case-sensitive string equality here, not the dictionaries'
		// comparer, so a kept name has to match a cache key exactly.
		List<string> els = new List<string> (list);
		List<string> dels = new List<string> ();
		// Texture entries are disposed without a null check; prefab entries are checked first.
		foreach (KeyValuePair<string, AssetbundleCacher> kv in m_TextureCaches) {
			if (!els.Contains (kv.Key)) {
				kv.Value.Dispose ();
				dels.Add (kv.Key);
			}
		}

		foreach (KeyValuePair<string, AssetbundleCacher> kv in m_PrefabCaches) {
			if (!els.Contains (kv.Key)) {
				if( kv.Value != null )
					kv.Value.Dispose ();
				dels.Add (kv.Key);
			}
		}

		// Keys are removed after both loops because removing inside a foreach would break the
		// enumeration. Each collected name is removed from both dictionaries.
		for ( int i = 0; i < dels.Count; i ++ ) {
			m_PrefabCaches.Remove( dels[i] );
			m_TextureCaches.Remove( dels[i] );
		}
	}

	/// <summary>
	/// When the name is not cached, the method returns without invoking callback.
	/// </summary>
	public void DestoryPrefab (string PrefabName, EventHandler callback = null) {
		if (!m_PrefabCaches.ContainsKey (PrefabName)) {
			return;
		}
		m_PrefabCaches [PrefabName].Dispose ();
		m_PrefabCaches.Remove (PrefabName);
		
		if (callback != null) {
			callback(this, EventArgs.Empty);
		}
	}

	public void DestoryTexture (string PrefabName, EventHandler callback = null) {
		// Frees every texture listed for the prefab. Textures missing from the cache are
		// skipped.
		if (!UIPrefabLoad.share.Prefabs.ContainsKey (PrefabName)) {
			// An unknown prefab name returns here, and callback is not invoked.
			return;
		}
		UIPrefabDependence curDependence = UIPrefabLoad.share.Prefabs [PrefabName];
		for (int i=0; i<curDependence.Dependence.Count; i++) {
			AssetbundleCacher cacher = null;
			if (m_TextureCaches.TryGetValue (curDependence.Dependence [i], out cacher) && cacher != null) {
				cacher.Dispose ();
			}
			// The entry is removed even when its cacher was null, which drops null placeholders
			// too.
			m_TextureCaches.Remove (curDependence.Dependence [i]);
		}
		
		if (callback != null) {
			callback(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// 加载prefab的所有texture
	/// </summary>
	/// <param name="PrefabName"></param>
	/// <param name="callback"></param>
	private void LoadPrefabTextures (string PrefabName, EventHandler callback, string[] rPath = null) {
		ppLoadPrefabTextures(PrefabName, callback, rPath);
	}

	/// <summary>
	/// Starts the coroutine and returns at once. The callback fires on a later frame, or not at all
	/// if a name is unknown.
	/// </summary>
	private void ppLoadPrefabTextures (string PrefabName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine(LoadPrefabsTextures_Private(new string[]{ PrefabName }, callback, rPath));
	}

	/// <summary>
	/// 加载prefab的所有texture
	/// </summary>
	/// <param name="PrefabsName"></param>
	/// <param name="callback"></param>
	private void LoadPrefabsTextures (string[] PrefabsName, EventHandler callback, string[] rPath = null) {
		ppLoadPrefabsTextures(PrefabsName, callback, rPath);
	}

	/// <summary>
	/// The plural form of the wrapper above. Both feed the same coroutine.
	/// </summary>
	private void ppLoadPrefabsTextures (string[] PrefabsName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine(LoadPrefabsTextures_Private(PrefabsName, callback, rPath));
	}

	private IEnumerator LoadPrefabsTextures_Private (string[] PrefabsName, EventHandler callback, string[] rPath) {
		// If any name is missing from UIPrefabLoad's config, the coroutine ends here and the
		// callback is never called.
		for (int i=0; i<PrefabsName.Length; i++) {
			if (!UIPrefabLoad.share.Prefabs.ContainsKey (PrefabsName [i])) {
				yield break;
			}
		}
		
		// Builds the union of all listed textures in first-seen order, with duplicates dropped by
		// an exact-match Contains.
		List<string> dependences = new List<string>();
		for (int i=0; i<PrefabsName.Length; i++) {
			UIPrefabDependence curDependence = UIPrefabLoad.share.Prefabs [PrefabsName [i]];
			for (int j=0; j<curDependence.Dependence.Count; j++) {
				if (!dependences.Contains (curDependence.Dependence [j])) {
					dependences.Add (curDependence.Dependence [j]);
				}
			}
		}
		// dependenciesKV maps a texture name to its path, but only for requests started by this
		// run. dependenciesLD gathers the paths this run put into the cache.
		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		for (int i=0; i<dependences.Count; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/UI/Textures/" + UITool.UrlEncode(dependences [i]) + ".assetbundle");
			// A path already in m_CurrentDownloading gets no new request and no dependenciesKV
			// entry. It then counts as done on the first pass and is left out of the callback's
			// paths.
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [dependences [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}
		// Each pass recounts from zero. An entry counts as done when it wasn't started here, its
		// request is gone or null, it was cached on an earlier pass, it failed, or it has no
		// bundle. Entries still downloading don't count. For example, with 3 textures, 1 already
		// in flight elsewhere and 2 started here, a pass during download counts 1, so the loop
		// yields a frame; once both finish it counts 3 and breaks.
		int nAllDone = 0;
		do {
			nAllDone = 0;
			for (int i=0; i<dependences.Count; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (dependences [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if (_www == null) {
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				// Stops a texture cached on an earlier pass from being wrapped in a second cacher
				// on later passes.
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				// A failed download is removed from m_CurrentDownloading and counted as done.
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				// A request that finished without a bundle counts as done but caches nothing, and
				// its WWW stays in m_CurrentDownloading.
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				// Cached under the texture name, not the path. The WWW stays in
				// m_CurrentDownloading until ReleaseWebStreamMemory gets its path.
				m_TextureCaches [dependences [i]] = new AssetbundleCacher (_www.assetBundle, (_cacher) => {

				});
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			// Breaking before the yield lets the callback run in the same frame as the last
			// completion.
			if (nAllDone == dependences.Count) {
				break;
			}
			yield return 0;
		} while (nAllDone != dependences.Count);
		if (callback != null) {
			// The paths passed to the callback are rPath followed by the paths loaded here.
			callback (this, new UIPrefabManager.LoadCallbackListEventArgs (CombinePathArray(rPath, dependenciesLD.ToArray())));
		}
	}

	/// <summary>
	/// 加载prefab
	/// </summary>
	private void LoadPrefab (string PrefabName, EventHandler callback, string[] rpath = null) {
		ppLoadPrefab(PrefabName, callback, rpath);
	}

	/// <summary>
	/// Starts LoadPrefabs_Private for a single name and returns at once.
	/// </summary>
	private void ppLoadPrefab (string PrefabName, EventHandler callback, string[] rpath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadPrefabs_Private (new string[]{ PrefabName }, callback, rpath));
	}

	private void LoadPrefabs (string[] PrefabsName, EventHandler callback, string[] rpath = null) {
		ppLoadPrefabs(PrefabsName, callback, rpath);
	}

	private void ppLoadPrefabs (string[] PrefabsName, EventHandler callback, string[] rpath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadPrefabs_Private (PrefabsName, callback, rpath));
	}

	/// <summary>
	/// 加载prefab
	/// </summary>
	/// <param name="PrefabsName"></param>
	/// <param name="callback"></param>
	private IEnumerator LoadPrefabs_Private (string[] PrefabsName, EventHandler callback, string[] rpath) {
		bool bAllLoaded = true;
		for (int i=0; i<PrefabsName.Length; i++) {
			if (!m_PrefabCaches.ContainsKey (PrefabsName [i])) {
				bAllLoaded = false;
				break;
			}
		}
		if (bAllLoaded) {
			if (callback != null) {
				callback (this, new UIPrefabManager.LoadCallbackListEventArgs(rpath));
			}
			yield break;
		}
		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		for (int i=0; i<PrefabsName.Length; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/UI/" + UITool.UrlEncode(PrefabsName [i]) + ".assetbundle");
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [PrefabsName [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}

		int nAllDone = 0;
		do {
			nAllDone = 0;
			for (int i=0; i<PrefabsName.Length; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (PrefabsName [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if (_www == null) {
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				// Cached under the prefab name. A later request for that name replaces the entry.
				m_PrefabCaches [PrefabsName [i]] = new AssetbundleCacher (_www.assetBundle);
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			if (nAllDone == PrefabsName.Length) {
				break;
			}
			yield return 0;
		} while (nAllDone != PrefabsName.Length);
		if (callback != null) {
			// Unlike the texture and car loaders, the paths loaded here come first and rpath is
			// appended after them.
			callback (this, new UIPrefabManager.LoadCallbackListEventArgs (CombinePathArray( dependenciesLD.ToArray(), rpath)));
		}
	}
	/// <summary>
	/// True for any path containing "GlobalRes". ReleaseWebStreamMemory keeps those requests.
	/// </summary>
	private bool WillStayInMemory( string path ) {
		if ( path.IndexOf( "GlobalRes" ) > -1 ) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// For each path present in m_CurrentDownloading (matched by the comparer), unloads the bundle
	/// with Unload(false), which keeps objects already loaded from it, then removes the entry.
	/// Paths containing "GlobalRes" are skipped, so they stay registered and are never requested
	/// again. Paths not present are ignored, and a null array does nothing.
	/// </summary>
	public void ReleaseWebStreamMemory( string[] paths, bool debug = false ) {
		if( paths == null )
			return;

		int do_cnt = 0;
		string alls = string.Empty;
		for( int i = 0; i < paths.Length; i ++ ) {
			WWW www = null;

			if ( m_CurrentDownloading.TryGetValue (paths[i], out www)) {
				if ( WillStayInMemory( paths[i] ) ) {
					continue;
				}
				if (www != null) {
					do_cnt++;
					alls += paths[i]+"\n";
					www.assetBundle.Unload( false );
					if(debug)
						unloadCount ++;
				}
				// The entry is removed even when its WWW was null.
				m_CurrentDownloading.Remove(paths[i]);
			}
		}
		if(debug)
			logCounter();
	}

	/// <summary>
	/// Starts LoadPrefabsAtOnceCoroutine and returns at once.
	/// </summary>
	public void LoadPrefabsAtOnce (string[] Prefabs, EventHandler callback) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadPrefabsAtOnceCoroutine (Prefabs, callback));
	}
	/// <summary>
	/// Hands the work to ABLoader.DoubleLoader with the prefab folder "/UI/", getPrefabDependences
	/// to list each prefab's textures, and the texture folder "/UI/Textures/". The callback then
	/// gets EventArgs.Empty. Nothing here writes to m_PrefabCaches, and Create reaches such bundles
	/// through ABLoader.GetLoadedAB.
	/// </summary>
	public IEnumerator LoadPrefabsAtOnceCoroutine (string[] Prefabs, EventHandler callback = null) {
		yield return MonoContext.sharedMonoContext.StartCoroutine(
			ABLoader.instance.DoubleLoader (
				Prefabs,
				"/UI/", getPrefabDependences,
				"/UI/Textures/"
			)
		);
		if( callback != null ) {
			callback( this, EventArgs.Empty );
		}
	}
	/// <summary>
	/// Returns an empty array for an unknown prefab or one with no textures. Otherwise it returns a
	/// copy of the texture list.
	/// </summary>
	private static string[] getPrefabDependences( string mainPrefab ) {
		if (!UIPrefabLoad.share.Prefabs.ContainsKey (mainPrefab)) {
			return new string[] {};
		}
		UIPrefabDependence curDependence = UIPrefabLoad.share.Prefabs [mainPrefab];
		if (curDependence.Dependence.Count > 0) {
			return curDependence.Dependence.ToArray ();
		}
		return new string[]{};
	}

	public void LoadCarsAtOnce (string[] Prefabs, EventHandler callback) {
		MonoContext.sharedMonoContext.StartCoroutine ( loadCarsAtOnce (Prefabs, callback) );
	}

	/// <summary>
	/// Same pattern as the UI loader but with three stages: car prefabs from "/Cars/", their
	/// textures from "/Cars/Textures/" via carTextureGetter, and common bundles from
	/// "/Cars/CarCommon/" via carCommonGetter.
	/// </summary>
	private IEnumerator loadCarsAtOnce( string[] Prefabs, EventHandler callback ) {
		yield return MonoContext.sharedMonoContext.StartCoroutine(
			ABLoader.instance.TripleLoader(Prefabs
		                               ,"/Cars/", carTextureGetter
		                               ,"/Cars/Textures/"
		                               ,carCommonGetter
		                               ,"/Cars/CarCommon/"
		                               )
		);

		if( callback != null ) {
			callback( this, EventArgs.Empty );
		}
		
	}
	/// <summary>
	/// An unknown car gives an empty texture list.
	/// </summary>
	private string[] carTextureGetter( string car ) {
		if (!UIPrefabLoad.CarsPrefabConfig.Prefabs.ContainsKey (car)) {
			return new string[] {};
		}
		CarPrefabDependence curDependence = UIPrefabLoad.CarsPrefabConfig.Prefabs [car];
		return curDependence.Dependence.ToArray ();
	}
	/// <summary>
	/// Always starts the list with "GlobalRes". A name "PlayerControl&lt;n&gt;" or
	/// "G_PlayerControl&lt;n&gt;" with n &gt;= 0 also adds "Common_PlayerControl&lt;n&gt;". For
	/// example, "G_PlayerControl7" gives Substring(15) = "7", so the result is
	/// {"GlobalRes","Common_PlayerControl7"}. "PlayerControlX" parses nothing and gives only
	/// {"GlobalRes"}.
	/// </summary>
	private string[] carCommonGetter( string car ) {
		List<string> rel = new List<string>();
		rel.Add ("GlobalRes");
		if (car.StartsWith ("PlayerControl")) {
			int id = -1;
			if (int.TryParse (car.Substring (13), out id)) {
				if (id > -1) {
					rel.Add (string.Format ("Common_PlayerControl{0}", id));
				}
			}
		}
		if (car.StartsWith ("G_PlayerControl")) {
			int id = -1;
			if (int.TryParse (car.Substring (15), out id)) {
				if (id > -1) {
					rel.Add (string.Format ("Common_PlayerControl{0}", id));
				}
			}
		}
		return rel.ToArray ();
	}

	/// <summary>
	/// Effects are loaded from "/Effect/" and cached in m_PrefabCaches alongside prefabs.
	/// </summary>
	public void LoadEffect (string PrefabName, EventHandler callback) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadEffects_Private (new string[]{ PrefabName }, callback));
	}
	public void LoadEffects (string[] PrefabsName, EventHandler callback) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadEffects_Private (PrefabsName, callback));
	}
	/// <summary>
	/// The all-cached check reads m_PrefabCaches. When it passes, the callback is invoked at once
	/// and nothing is requested.
	/// </summary>
	private IEnumerator LoadEffects_Private (string[] PrefabsName, EventHandler callback) {
		bool bAllLoaded = true;
		for (int i=0; i<PrefabsName.Length; i++) {
			if (!m_PrefabCaches.ContainsKey (PrefabsName [i])) {
				bAllLoaded = false;
				break;
			}
		}
		if (bAllLoaded) {
			if (callback != null) {
				callback (this, EventArgs.Empty);
			}
			yield break;
		}

		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		
		for (int i=0; i<PrefabsName.Length; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/Effect/" + UITool.UrlEncode(PrefabsName [i]) + ".assetbundle");
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [PrefabsName [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}
		
		int nAllDone = 0;
		do {
			nAllDone = 0;
			for (int i=0; i<PrefabsName.Length; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (PrefabsName [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if (_www == null) {
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				loadCountEffect ++;
				m_PrefabCaches [PrefabsName [i]] = new AssetbundleCacher (_www.assetBundle);
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			if (nAllDone == PrefabsName.Length) {
				break;
			}
			yield return 0;
		} while (nAllDone != PrefabsName.Length);

		// The callback runs before the requests are released, while each loaded effect's bundle is
		// still loaded.
		if( callback != null ) {
			callback( this, EventArgs.Empty );
		}

		// 处理完直接干掉
		for (int i=0; i<dependenciesLD.Count; i++) {
			// Each request this run cached is unloaded with Unload(false), disposed and removed,
			// so effect requests never stay in m_CurrentDownloading after a load.
			WWW _www = null;
			if (m_CurrentDownloading.TryGetValue (dependenciesLD [i], out _www)) {
				if (_www != null) {
					loadCountEffect --;
					_www.assetBundle.Unload(false);
					_www.Dispose();
				}
				m_CurrentDownloading.Remove( dependenciesLD [i] );
			}
		}
	}
	
	/// <summary>
	/// If the garage is already loaded, the callback runs synchronously; otherwise it runs from the
	/// coroutine on a later frame.
	/// </summary>
	public void LoadCarGarage( EventHandler callback = null ) {
		if( m_Garage == null ) {
			MonoContext.sharedMonoContext.StartCoroutine( LoadCarGarage_Private( callback ) );
			return;
		} else {
			if( callback != null ) {
				callback( this, EventArgs.Empty );
			}
		}
	}
	private IEnumerator LoadCarGarage_Private( EventHandler callback ) {
		if( m_Garage != null && callback != null ) {
			callback( this, EventArgs.Empty );
		}
		string AssetBundlePath = GetAssetBundleRelativePath ("/Cars/Garage.assetbundle");

		// If a garage load is already running, this caller waits for it to finish and is then
		// notified.
		if (m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
			// The waiter is notified even if the other load failed, so GarageIsLoaded should be
			// checked in the callback.
			while (m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				yield return 0;
			}
			if( callback != null ) {
				callback( this, EventArgs.Empty );
			}
			yield break;
		}
		WWW www = new WWW (AssetBundlePath);
		m_CurrentDownloading.Add (AssetBundlePath, www);
		// Waits for the request to finish. A failed request leaves the garage unloaded.
		yield return m_CurrentDownloading [AssetBundlePath];
		// The bundle is used only when the request reports no error.
		AssetBundle bundle = string.IsNullOrEmpty (www.error) ? www.assetBundle : null;
		if (bundle != null) {
			// m_Garage is set before the callback, so the callback can already call CreateGarage.
			// The bundle is unloaded with Unload(false) only after the callback has run.
			m_Garage = new AssetbundleCacher (bundle);
		}
		if( callback != null ) {
			callback( this, EventArgs.Empty );
		}
		if (bundle != null) {
			bundle.Unload (false);
		}
		www.Dispose();
		// Removing the path ends the wait of any concurrent caller and lets a later call request
		// the garage again.
		m_CurrentDownloading.Remove (AssetBundlePath);
	}

	public bool GarageIsLoaded {
		get {
			return m_Garage != null;
		}
	}
	
	/// <summary>
	/// Destroys the current garage object held by UISkipScript first, then disposes the cacher and
	/// clears m_Garage.
	/// </summary>
	public void ClearGarage() {
		UnityEngine.Object.Destroy(UISkipScript.curGarageObj);
		if( m_Garage != null ) {
			m_Garage.Dispose();
			m_Garage = null;
		}
	}
	
	/// <summary>
	/// Returns null when the garage is not loaded or when Create's result is not a GameObject.
	/// </summary>
	public GameObject CreateGarage() {
		if( m_Garage != null )
			return m_Garage.Create() as GameObject;
		return null;
	}

	/// <summary>
	/// Disposes and removes every texture listed for the car in the car config. An unknown car
	/// returns without invoking callback.
	/// </summary>
	public void DestoryCarTexture (string CarName, EventHandler callback = null) {
		if (!UIPrefabLoad.CarsPrefabConfig.Prefabs.ContainsKey (CarName)) {
			return;
		}
		CarPrefabDependence curDependence = UIPrefabLoad.CarsPrefabConfig.Prefabs [CarName];
		for (int i=0; i<curDependence.Dependence.Count; i++) {
			AssetbundleCacher cacher = null;
			m_TextureCaches.TryGetValue (curDependence.Dependence [i], out cacher);
			if (cacher != null) {
				cacher.Dispose ();
			}
			m_TextureCaches.Remove (curDependence.Dependence [i]);
		}
		if (callback != null) {
			callback (this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Only a non-null cacher is disposed and removed; a null entry stays in the cache.
	/// </summary>
	public void DestoryTextureByTextureName( string TextureName ) {
		AssetbundleCacher cacher = null;
		
		m_TextureCaches.TryGetValue (TextureName, out cacher);
		if (cacher != null) {
			cacher.Dispose ();
			m_TextureCaches.Remove (TextureName);
		}
	}

	/// <summary>
	/// Handles a car and its "G_" twin together. For example, "Car01" pairs with "G_Car01", and
	/// "G_Car01" pairs with "Car01". Textures and prefab cachers for both names are disposed.
	/// </summary>
	public void DestoryCar (string FileName) {
		string g = FileName;
		string G = FileName.StartsWith ("G_") ? FileName.Substring (2) : "G_" + FileName;
		DestoryCarTexture (g, null);
		DestoryCarTexture (G, null);
		
		if (m_PrefabCaches.ContainsKey (g)) {
			m_PrefabCaches [g].Dispose ();
			m_PrefabCaches.Remove (g);
		}
		if (m_PrefabCaches.ContainsKey (G)) {
			m_PrefabCaches [G].Dispose ();
			m_PrefabCaches.Remove (G);
		}
	}

	/**
	 * clear useless cars
	 */
	public void ClearCarsWithoutCurrent() {
		// Finds the current car's FileName by an exact CARID match against currentCar. If nothing
		// matches, curCarFileName stays empty and every CarData entry with a non-empty FileName is
		// destroyed.
		string curCarFileName = string.Empty;
		for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
			if (string.Compare (( (UserPcar) StaticInfo.Setting.pn.pcarList [i]).CARID, StaticInfo.Setting.pn.currentCar) == 0) {
				curCarFileName = (StaticInfo.Setting.pn.pcarList [i] as UserPcar).FileName;
				break;
			}
		}
		for (int i = 0; i < StaticInfo.CarData.Length; i ++) {
			// FileName is compared ignoring case, so only the current car and its "G_" twin
			// survive.
			if (string.Compare (curCarFileName, StaticInfo.CarData [i].FileName, true) != 0) {
				DestoryCar( StaticInfo.CarData [i].FileName );
			}
		}
	}

	/// <summary>
	/// Destroys textures and prefabs for every car in CarData, the current one included.
	/// </summary>
	public void ClearCars() {
		for (int i = 0; i < StaticInfo.CarData.Length; i ++) {
			DestoryCar( StaticInfo.CarData [i].FileName );
		}
	}

	private void LoadCarsTextures (string[] CarPrefabNames, EventHandler<CarLoadEventArgs> callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCarsTextures_Private (CarPrefabNames, callback, rPath));
	}

	/// <summary>
	/// Collects the distinct ids n from "PlayerControl&lt;n&gt;" and "G_PlayerControl&lt;n&gt;"
	/// names. If any car is missing from the car config, the coroutine ends and the callback is
	/// never called.
	/// </summary>
	private IEnumerator LoadCarsTextures_Private (string[] PrefabsName, EventHandler<CarLoadEventArgs> callback, string[] rPath) {
		List<int> cp = new List<int> ();
		for (int i=0; i<PrefabsName.Length; i++) {
			int nId = -1;
			if( PrefabsName[i].StartsWith("PlayerControl") && int.TryParse(PrefabsName[i].Substring(13), out nId) && !cp.Contains(nId) && nId > -1) {
				cp.Add( nId );
			}
			if (PrefabsName [i].StartsWith ("G_PlayerControl") && int.TryParse (PrefabsName [i].Substring (15), out nId) && !cp.Contains(nId) && nId > -1) {
				cp.Add (nId);
			}
			if (!UIPrefabLoad.CarsPrefabConfig.Prefabs.ContainsKey (PrefabsName [i])) {
				yield break;
			}
		}
		
		// Builds the union of all textures for the listed cars, in first-seen order.
		List<string> dependences = new List<string>();
		for (int i=0; i<PrefabsName.Length; i++) {
			CarPrefabDependence curDependence = UIPrefabLoad.CarsPrefabConfig.Prefabs [PrefabsName [i]];
			for (int j=0; j<curDependence.Dependence.Count; j++) {
				if (!dependences.Contains (curDependence.Dependence [j])) {
					dependences.Add (curDependence.Dependence [j]);
				}
			}
		}
		
		
		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		
		for (int i=0; i<dependences.Count; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/Cars/Textures/" + UITool.UrlEncode(dependences [i]) + ".assetbundle");
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [dependences [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}
		
		int nAllDone = 0;
		
		do {
			nAllDone = 0;
			for (int i=0; i<dependences.Count; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (dependences [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if(_www == null){
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				loadCount ++;
				m_TextureCaches [dependences [i]] = new AssetbundleCacher (_www.assetBundle);
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			if (nAllDone == dependences.Count) {
				break;
			}
			yield return 0;
		} while (nAllDone != dependences.Count);
		// Builds "Common_PlayerControl<n>" for each collected id. The callback receives these
		// names together with rPath plus the paths loaded here.
		if (callback != null) {
			string[] cpl = new string[cp.Count];
			for( int i = 0; i < cp.Count; i++ ) {
				cpl[i] = string.Format("Common_PlayerControl{0}", cp[i]);
			}
			callback (this, new CarLoadEventArgs (cpl, CombinePathArray (rPath, dependenciesLD.ToArray ())));
		}
	}

	private void LoadCarTextures (string CarPrefabName, EventHandler<CarLoadEventArgs> callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCarsTextures_Private (new string[]{ CarPrefabName }, callback, rPath));
	}

	private void LoadCarsCommons (string[] CommonsName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCarsCommons_Private (CommonsName, callback, rPath));
	}

	private void LoadCarCommons (string CommonName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCarsCommons_Private (new string[] { CommonName }, callback, rPath));
	}

	/// <summary>
	/// Makes sure "GlobalRes" (checked ignoring case) is loaded. When it is absent it is put first:
	/// {"Common_PlayerControl3"} becomes {"GlobalRes","Common_PlayerControl3"}. Common bundles come
	/// from "/Cars/CarCommon/" and are cached in m_PrefabCaches.
	/// </summary>
	private IEnumerator LoadCarsCommons_Private (string[] _CommonsName, EventHandler callback, string[] rPath) {
		string[] CommonsName = null;
		bool bCommonsContains = false;
		for (int i = 0; i < _CommonsName.Length; ++i) {
			if (string.Compare (_CommonsName [i], "GlobalRes", true) == 0) {
				bCommonsContains = true;
				break;
			}
		}
		if (bCommonsContains) {
			CommonsName = _CommonsName;
		} else {
			CommonsName = new string[_CommonsName.Length + 1];
			Array.Copy (_CommonsName, 0, CommonsName, 1, _CommonsName.Length);
			CommonsName [0] = "GlobalRes";
		}

		bool allLoaded = true;
		for (int i=0; i<CommonsName.Length; i++) {
			if (!m_PrefabCaches.ContainsKey (CommonsName [i])) {
				allLoaded = false;
				break;
			}
		}

		// If all are cached, the callback gets EventArgs.Empty with no paths.
		if (allLoaded) {
			if (callback != null) {
				callback (this, EventArgs.Empty);
			}
			yield break;
		}
		
		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		
		for (int i=0; i<CommonsName.Length; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/Cars/CarCommon/" + UITool.UrlEncode(CommonsName [i]) + ".assetbundle");
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [CommonsName [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}
		
		int nAllDone = 0;
		do {
			nAllDone = 0;
			for (int i=0; i<CommonsName.Length; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (CommonsName [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if (_www == null) {
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				loadCount ++;
				m_PrefabCaches [CommonsName [i]] = new AssetbundleCacher (_www.assetBundle);
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			if (nAllDone == CommonsName.Length) {
				break;
			}
			yield return 0;
		} while (nAllDone != CommonsName.Length);
		
		if (callback != null) {
			callback (this, new UIPrefabManager.LoadCallbackListEventArgs (CombinePathArray( rPath, dependenciesLD.ToArray())));
		}
	}

	/// <summary>
	/// Chains three loads, each starting from the previous callback: textures, then common bundles,
	/// then the car prefab. If the texture stage stops on an unknown car, nothing further runs and
	/// callback is never invoked.
	/// </summary>
	private void LoadCarInOrder (string CarName, EventHandler callback) {
		LoadCarTextures (CarName, delegate(object sender, CarLoadEventArgs e) {
			if (e.CommonPart != null) {
				LoadCarsCommons (e.CommonPart, delegate(object senderx, EventArgs ex) {
					LoadCar (CarName, callback, null);
				});
			} else {
				LoadCar (CarName,callback, null);
			}
		}, null);
	}

	private void LoadCar (string CarName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCars_Private (new string[] { CarName }, callback, rPath));
	}

	private void LoadCars (string[] CarsName, EventHandler callback, string[] rPath = null) {
		MonoContext.sharedMonoContext.StartCoroutine (LoadCars_Private (CarsName, callback, rPath));
	}

	/// <summary>
	/// Same polling scheme as the other loaders. Car prefabs come from "/Cars/" and are cached in
	/// m_PrefabCaches.
	/// </summary>
	private IEnumerator LoadCars_Private (string[] PrefabsName, EventHandler callback, string[] rPath) {
		bool bAllLoaded = true;
		for (int i=0; i<PrefabsName.Length; i++) {
			if (!m_PrefabCaches.ContainsKey (PrefabsName [i])) {
				bAllLoaded = false;
				break;
			}
		}
		if (bAllLoaded) {
			if (callback != null) {
				callback (this, EventArgs.Empty);
			}
			yield break;
		}
		
		Dictionary<string, string> dependenciesKV = new Dictionary<string, string> ();
		List<string> dependenciesLD = new List<string> ();
		
		for (int i=0; i<PrefabsName.Length; i++) {
			string AssetBundlePath = GetAssetBundleRelativePath ("/Cars/" + UITool.UrlEncode(PrefabsName [i]) + ".assetbundle");
			if (!m_CurrentDownloading.ContainsKey (AssetBundlePath)) {
				dependenciesKV [PrefabsName [i]] = AssetBundlePath;
				WWW www = new WWW (AssetBundlePath);
				m_CurrentDownloading.Add (AssetBundlePath, www);	
			}
		}
		
		int nAllDone = 0;
		do {
			nAllDone = 0;
			for (int i=0; i<PrefabsName.Length; i++) {
				string fullPath = null;
				if (!dependenciesKV.TryGetValue (PrefabsName [i], out fullPath)) {
					++ nAllDone;
					continue;
				}
				WWW _www = null;
				if (!m_CurrentDownloading.TryGetValue (fullPath, out _www)) {
					++nAllDone;
					continue;
				} else {
					if (_www == null) {
						++nAllDone;
						continue;
					}
					if (!_www.isDone) {
						continue;
					}
				}
				if (dependenciesLD.Contains (fullPath)) {
					++ nAllDone;
					continue;
				}
				if (!string.IsNullOrEmpty (_www.error)) {
					_www.Dispose ();
					m_CurrentDownloading.Remove (fullPath);
					++nAllDone;
					continue;
				}
				if (_www.assetBundle == null) {
					++nAllDone;
					continue;
				}
				loadCountPrefab ++;
				m_PrefabCaches [PrefabsName [i]] = new AssetbundleCacher (_www.assetBundle);
				dependenciesLD.Add (fullPath);
				++ nAllDone;
			}
			if (nAllDone == PrefabsName.Length) {
				break;
			}
			yield return 0;
		} while (nAllDone != PrefabsName.Length);
		
		if (callback != null) {
			callback (this, new UIPrefabManager.LoadCallbackListEventArgs (CombinePathArray( rPath, dependenciesLD.ToArray())));
		}
	}

	/// <summary>
	/// Reads only ABLoader's loaded bundles, not m_PrefabCaches. A name that isn't loaded gives
	/// null.
	/// </summary>
	public AssetbundleCacher GetAssetbundleCacher( string PrefabName ) {
		try {
			return ABLoader.instance.GetLoadedAB (PrefabName);
		} catch( ResourceNotLoadedException ) {
			return null;
		}
	}
	/// <summary>
	/// Returns the main asset without instantiating it. It gives null when the bundle isn't loaded
	/// in ABLoader or the asset isn't a GameObject.
	/// </summary>
	public GameObject DontCreatePrefabs( string PrefabName ) {
		try {
			AssetbundleCacher cacher = ABLoader.instance.GetLoadedAB (PrefabName);
			return cacher.MainAsset as GameObject;
		} catch( ResourceNotLoadedException ) {
			return null;
		}
	}

	/// <summary>
	/// Same lookup as GetAssetbundleCacher. Nothing is removed.
	/// </summary>
	public AssetbundleCacher PopCacher (string name) {
		return GetAssetbundleCacher (name);
	}

	/// <summary>
	/// Tries m_PrefabCaches first, then instantiates ABLoader's main asset. A name that isn't
	/// loaded is logged and gives null. MissingReferenceException is logged and rethrown, and a
	/// main asset that isn't a GameObject makes the cast throw.
	/// </summary>
	public GameObject Create (string PrefabName) {
		if (m_PrefabCaches.ContainsKey (PrefabName)) {
			return m_PrefabCaches [PrefabName].Create () as GameObject;
		} else {
			try {
				AssetbundleCacher abc = null;
				abc = ABLoader.instance.GetLoadedAB(PrefabName);
				GameObject go = (GameObject)(UnityEngine.GameObject.Instantiate(abc.MainAsset));
				
				return go;
			} catch( ResourceNotLoadedException e) {
				Debug.LogError(e.Message);
			} catch( MissingReferenceException e ) {
				Debug.LogError( "Create " + PrefabName + " fail." );
				throw e;
			}
		}
		return null;
	}

	private void logCounter() {
	}

	/// <summary>
	/// Loads through LoadPrefabsAtOnce, waits on the callback flag one frame at a time, and only
	/// then increments the name's count. For example, two LoadOne("A") calls leave a count of 2.
	/// </summary>
	public IEnumerator LoadOne( string name ) {
		bool done = false;
		LoadPrefabsAtOnce(
		new string[] { name },
		delegate( object sender, EventArgs e ) {
			done = true;
		});
		while( !done ) {
			yield return 0;
		}
		if( prefabCounter.ContainsKey( name )) {
			prefabCounter[name].Add();
		} else {
			prefabCounter[name] = new Counter();
			prefabCounter[name].Add();
		}
	}

	/// <summary>
	/// Decrements the count and destroys only when it reaches 0. With a count of 2, the first call
	/// leaves 1 and the second calls DestoryPrefab and drops the entry. A name with no count is
	/// destroyed at once.
	/// </summary>
	public void DestroyPrefabOnce( string name ) {
		if( prefabCounter.ContainsKey( name ) ) {
			prefabCounter[name].Minus();
			if(prefabCounter[name].value <= 0 ) {
				DestoryPrefab(name);
				prefabCounter.Remove(name);
			}
		} else {
			DestoryPrefab(name);
		}
	}
	
	/// <summary>
	/// Loads the names one after another, each starting when the previous finishes.
	/// </summary>
	public IEnumerator LoadMultiple( string[] names, MonoBehaviour mono ) {
		foreach( string name in names ) {
			yield return mono.StartCoroutine(LoadOne( name ));
		}
	}

	/// <summary>
	/// Starts every load at once and waits until the shared counter reaches names.Length. Duplicate
	/// names each count once per occurrence, and an empty array returns at once.
	/// </summary>
	public IEnumerator LoadMultipleTogther( string[] names, MonoBehaviour mono ) {
		Counter counter = new Counter();
		foreach( string name in names ) {
			mono.StartCoroutine(loadOne(name, mono, counter));
		}
		while( counter.value != names.Length) {
			yield return 0;
		}
	}
	
	/// <summary>
	/// Increments the shared counter only after LoadOne has finished, including its reference-count
	/// update.
	/// </summary>
	private IEnumerator loadOne( string name, MonoBehaviour mono, Counter counter ) {
		yield return mono.StartCoroutine(LoadOne( name ));
		counter.Add();
	}

	/// <summary>
	/// Runs the effect loader with no callback on the given MonoBehaviour, so the caller can yield
	/// until effects finish loading.
	/// </summary>
	public IEnumerator LoadEffects( string[] effects, MonoBehaviour mono ) {
		yield return mono.StartCoroutine (LoadEffects_Private (effects, null));
	}
}
