/*
 * Static helpers for the UI: instantiating prefabs from Resources, from the prefab manager or by
 * copying an object, then parenting them and setting local scale and position; paging math over
 * lists; small string, number and time conversions; setting layers over a hierarchy; tween setup;
 * and avatar lookups by index or sprite name. Most creation overloads funnel into one full
 * overload per source, which sets the parent first and then applies scale and position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public sealed class UITool : MonoBehaviour {

  

	/// <summary>
	/// Returns null untouched; otherwise it activates the object and resets it to the parent's
	/// origin at unit scale. parent must not be null.
	/// </summary>
	public static GameObject SetParent(GameObject srcObj, GameObject parent)
	{
		if(srcObj == null){
			return srcObj;	
		}
		
		srcObj.SetActive(true);
		
		srcObj.transform.parent=parent.transform;
		
		srcObj.transform.localPosition=Vector3.zero;
		
		srcObj.transform.localScale=Vector3.one;	
		
		return srcObj;
	}
	
	/// <summary>
	/// Splits on commas and parses each piece as a float in the current culture, so "1,2.5" gives
	/// [1, 2.5]. An empty piece, such as one left by a trailing comma, makes float.Parse throw.
	/// </summary>
	public static float[] StringToIntArray(string str)
	{
		string[] strArray = str.Split(',');
		
		float[] array = new float[strArray.Length];
		
		for(int i = 0; i < strArray.Length; i ++)
		{
			array[i] = float.Parse(strArray[i]);
		}
		return array;
	}
	
	//用strReplace替换replaceSign（默认为“（）”）。
	public static string StrReplace(string str,string strReplace,string replaceSign = null){
		if(replaceSign == null){
			return str.Replace("（）",strReplace);
		}else{
			return str.Replace(replaceSign,strReplace);
		}
	}
	
	//移除根节点 下所有 子节点
	public static void clearListRootChild(GameObject listRoot){	
		List<GameObject> temp = new List<GameObject>();
		
		foreach(Transform child in listRoot.transform){
			temp.Add(child.gameObject);	
		}
		
		// Detaching empties the root at once, while Destroy only takes effect at the end of the
		// frame; without this step, code running later in the same frame would still count the old
		// children.
		listRoot.transform.DetachChildren();
		
		for(int i=0;i<temp.Count;i++){			
			UnityEngine.Object.Destroy(temp[i]);
		}
	}
	//时间转换
	public static DateTime LongToDataTime(long time){
        // time is milliseconds since the Unix epoch in UTC, and the result is returned in local
        // time; 1000 is one second past the epoch.
        DateTime tempTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        tempTime = tempTime.AddMilliseconds(time);
        tempTime = tempTime.ToLocalTime();
		return tempTime;
	}
	
	/// <summary>
	/// Each string goes through Convert.ToBoolean, which accepts True or False in any case and
	/// throws FormatException on any other text; a null entry yields false.
	/// </summary>
	public static bool[] StringToBoolArray(string[] strArray){
		bool[] array = new bool[strArray.Length];
		for(int i = 0; i < strArray.Length; i ++){
			array[i] = Convert.ToBoolean(strArray[i]);
		}
		return array;
	
	}
	
	/// <summary>
	/// 根据当前的页码计算当前页的个数
	/// </summary>
	/// <param name="objList">List</param>
	/// <param name="mark">每页个数</param>
	/// <param name="curID">当前页码</param>
	/// <returns></returns>
	public static int operateLenght<T>(List<T> objList, int mark,int curID)
	{
		int surplusPage = 0;
		int length = 0;
		int[] lengthArry;
		if(objList == null || objList.Count == 0)
		{
			length = 1;
			lengthArry = new int[length];
			lengthArry[0] = 0;
			DebugWrapper.Log("objList is null or objList.Count is zero !!!!!");
		}
		else
		{
			length = operateTotal<T>(objList,mark);
			lengthArry = new int[length];
			// mark must be at least 1 here, because this remainder uses the caller's value while
			// operateTotal clamps only its own copy; a mark of 0 throws DivideByZeroException.
			surplusPage = objList.Count % mark;
			if(length == 1)
			{
				if(surplusPage != 0)
				{
					lengthArry[0] = surplusPage;
				}
				else if(surplusPage == 0)
				{
					lengthArry[0] = mark;
				}
			}
			else if(length != 1)
			{
				for(int i = 0; i < lengthArry.Length; i ++)
				{
					// A zero remainder means every page is full; otherwise only the last page
					// holds the remainder.
					if(surplusPage == 0)
					{
						lengthArry[i] = mark;
					}
					else if(surplusPage != 0)
					{
						if(i == lengthArry.Length - 1)
						{
							lengthArry[i] = surplusPage;
						}
						else 
						{
							lengthArry[i] = mark;
						}
					}
				}	
			}
		}
		DebugWrapper.Log("surplusPage = " + surplusPage);
		for(int i = 0; i < lengthArry.Length; i ++)
		{
			DebugWrapper.Log("lengthArry[" + i + "] = " + lengthArry[i]);
		}
		return lengthArry[curID - 1];
	}
	
	
	/// <summary>
	/// 根据每页个数计算总页数
	/// </summary>
	/// <param name="objList">List</param>
	/// <param name="mark">每页个数</param>
	/// <returns></returns>
	public static int operateTotal<T>(List<T> objList, int mark)
	{
		int total = 0;
		int objCount = 0;
		if(objList == null || objList.Count == 0)
		{
			total = 0;
			DebugWrapper.Log("objList is null or objList.Count is zero !!!!!");
		}
		else 
		{
			if(mark < 1)
			{
				DebugWrapper.Log("mark < 1 !!!!!");
				mark = 1;			
			}
			objCount = objList.Count;
			total = (objCount - 1) / mark + 1;
		}
		DebugWrapper.Log("List.Conut = " + objCount);
		DebugWrapper.Log("total = " + total);
		return total;
	}
	
	
	
	#region ArrayList 转换
	/// <summary>
	///根据当前的页码计算当前页的个数
	/// </summary>
	/// <param name="objList">ArrayList</param>
	/// <param name="mark">每页个数</param>
	/// <param name="curID">当前页码</param>
	/// <returns></returns>
	public static int operateArrayLenght(ArrayList objList, int mark, int curID)
	{
		int surplusPage = 0;
		int length = 0;
		int[] lengthArry;
		if(objList == null || objList.Count == 0)
		{
			length = 1;
			lengthArry = new int[length];
			lengthArry[0] = 0;
			DebugWrapper.Log("objList is null or objList.Count is zero !!!!!");
		}
		else
		{
			length = operateArrayTotal(objList,mark);
			lengthArry = new int[length];
			surplusPage = objList.Count % mark;
			if(length == 1)
			{
				if(surplusPage != 0)
				{
					lengthArry[0] = surplusPage;
				}
				else if(surplusPage == 0)
				{
					lengthArry[0] = mark;
				}
			}
			else if(length != 1)
			{
				for(int i = 0; i < lengthArry.Length; i ++)
				{
					if(surplusPage == 0)
					{
						lengthArry[i] = mark;
					}
					else if(surplusPage != 0)
					{
						if(i == lengthArry.Length - 1)
						{
							lengthArry[i] = surplusPage;
						}
						else 
						{
							lengthArry[i] = mark;
						}
					}
				}	
			}
		}
		DebugWrapper.Log("surplusPage = " + surplusPage);
		for(int i = 0; i < lengthArry.Length; i ++)
		{
			DebugWrapper.Log("lengthArry[" + i + "] = " + lengthArry[i]);
		}
		return lengthArry[curID - 1];
	}
	
	
	/// <summary>
	/// 根据每页个数计算总页数
	/// </summary>
	/// <param name="objList">ArrayList</param>
	/// <param name="mark">每页个数</param>
	/// <returns></returns>
	public static int operateArrayTotal(ArrayList objList, int mark)
	{
		int total = 0;
		int objCount = 0;
		if(objList == null || objList.Count == 0)
		{
			total = 0;
			DebugWrapper.Log("objList is null or objList.Count is zero !!!!!");
		}
		else 
		{
			if(mark < 1)
			{
				DebugWrapper.Log("mark < 1 !!!!!");
				mark = 1;			
			}
			objCount = objList.Count;
			total = (objCount - 1) / mark + 1;
		}
		DebugWrapper.Log("List.Conut = " + objCount);
		DebugWrapper.Log("total = " + total);
		return total;
	}
	#endregion
	/// <summary>
	/// Sets the layer on the object and then, depth first, on every descendant present at call
	/// time.
	/// </summary>
	public static void setGameObjectChildLayer(GameObject parentObj, string name) {
		parentObj.layer = LayerMask.NameToLayer (name);
		foreach (Transform child in parentObj.transform) {
			setGameObjectChildLayer(child.gameObject, name);
		}
	}
	
	/// <summary>
	/// Loads the prefab from Resources by path, instantiates it, and lets SetParent activate and
	/// reparent it before it is renamed.
	/// </summary>
	public static void createPanel(GameObject parent, string path, string panelName) {
		
		UnityEngine.Object obj = Resources.Load(path);

		GameObject go = UnityEngine.Object.Instantiate(obj)as GameObject;
		
		UITool.SetParent(go, parent);
		
		go.name = panelName;
		
		go.transform.localPosition = Vector3.zero;
		
		go.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Same as the overload above, but it applies the given scale and returns the instance.
	/// </summary>
	public static GameObject createPanel(GameObject parent, string path, string panelName, Vector3 scale) {
		
		UnityEngine.Object obj = Resources.Load(path);

		GameObject go = UnityEngine.Object.Instantiate(obj)as GameObject;
		
		UITool.SetParent(go, parent);
		
		go.name = panelName;
		
		go.transform.localPosition = Vector3.zero;
		
		go.transform.localScale = scale;
		
		return go;
	}
	
	public static GameObject createPanel(GameObject parent, string path, string panelName, Vector3 Position, Vector3 scale) {
		
		UnityEngine.Object obj = Resources.Load(path);

		GameObject go = UnityEngine.Object.Instantiate(obj)as GameObject;
		
		UITool.SetParent(go, parent);
		
		go.name = panelName;
		
		go.transform.localPosition = Position;
		
		go.transform.localScale = scale;
		
		return go;
	}
	
	/// <summary>
	/// Instantiates from an object that is already loaded instead of from a Resources path.
	/// </summary>
	public static GameObject createPanel(GameObject parent, GameObject res, string panelName, Vector3 Position, Vector3 scale) {
		
		GameObject go = UnityEngine.Object.Instantiate(res)as GameObject;
		
		UITool.SetParent(go, parent);
		
		go.name = panelName;
		
		go.transform.localPosition = Position;
		
		go.transform.localScale = scale;
		
		return go;
	}
	
	/// <summary>
	/// The instance is cast with as, so an asset that is not a GameObject yields null. Unlike
	/// createPanel, this method does not activate or rename the instance.
	/// </summary>
	public static GameObject CreatGameObject(string Path)
	{
		string obj = Path;
		GameObject go=UnityEngine.Object.Instantiate(Resources.Load(obj))as GameObject;
		return go;
	}
	
	public static GameObject CreatGameObject(string Path,GameObject parent)
	{
		return CreatGameObject(Path,parent, Vector3.one,Vector3.zero);	
	}
	
	public static GameObject CreatGameObject(string Path,GameObject parent,Vector3 vector)
	{
		return CreatGameObject(Path,parent, Vector3.one,vector);	
	}
	
	public static GameObject CreatGameObject(string Path,GameObject parent, Vector3 scale, Vector3 vector)
	{
		GameObject go =CreatGameObject(Path);		
		Transform thisTranform = go.transform;
		// The parent is set before scale and position because assigning transform.parent keeps the
		// world position; the local values written next then apply relative to the new parent.
		thisTranform.parent = parent.transform;
		thisTranform.localScale = scale;
		thisTranform.localPosition = vector;		
		return go;
	}
	
    /// <summary>
    /// GetComponent returns null when the instance lacks a T.
    /// </summary>
    public static T CreatGameObject<T>(string Path) where T:Component
    {
		string obj = Path;
		return (UnityEngine.Object.Instantiate(Resources.Load(obj))as GameObject).GetComponent<T>();
    }
	
    public static T CreatGameObject<T>(string Path, GameObject parent) where T : Component
    {
        return CreatGameObject<T>(Path,parent, Vector3.one,Vector3.zero);
    }
	
	 public static T CreatGameObject<T>(string Path, GameObject parent, Vector3 vector) where T : Component
    {
        return CreatGameObject<T>(Path,parent, Vector3.one,vector);
    }
	
    public static T CreatGameObject<T>(string Path,GameObject parent, Vector3 scale, Vector3 vector) where T : Component
    {
        GameObject go=CreatGameObject(Path);		
        Transform thisTranform = go.transform;
        thisTranform.parent = parent.transform;
        thisTranform.localScale = scale;
        thisTranform.localPosition = vector;		
        return go.GetComponent<T>();
    }

    /// <summary>
    /// These overloads mirror the Resources ones but take the instance from the prefab manager; in
    /// the four-argument form, scale comes before position.
    /// </summary>
    public static GameObject CreatGameObjectAssetBundle(string Path, GameObject parent)
    {
        return CreatGameObjectAssetBundle(Path, parent, Vector3.zero);
    }

    public static GameObject CreatGameObjectAssetBundle(string Path, GameObject parent, Vector3 vector)
    {
        return CreatGameObjectAssetBundle(Path, parent, Vector3.one, vector);
    }
	
    public static GameObject CreatGameObjectAssetBundle(string Path, GameObject parent, Vector3 scale, Vector3 vector)
    {
        GameObject go = UIPrefabManager.share.Create(Path);
        Transform thisTranform = go.transform;
        thisTranform.parent = parent.transform;
        thisTranform.localScale = scale;
        thisTranform.localPosition = vector;
        return go;
    }
	
	/// <summary>
	/// Creates the object through the prefab manager without changing its parent, scale or
	/// position.
	/// </summary>
	public static T CreatGameObjectAssetBundle<T>(string Path) where T : UnityEngine.Component
	{
		return UIPrefabManager.share.Create(Path).GetComponent<T>();
	}
	
	/// <summary>
	/// 创建资源包并设置父节点
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="Path"></param>
	/// <param name="parent"></param>
	/// <returns></returns>
	public static T CreatGameObjectAssetBundle<T>(string Path, GameObject parent) where T : Component
	{
		return CreatGameObjectAssetBundle<T>(Path, parent, Vector3.one, Vector3.zero);
	}

	public static T CreatGameObjectAssetBundle<T>(string Path, GameObject parent, Vector3 vector) where T : Component
	{
		return CreatGameObjectAssetBundle<T>(Path, parent, Vector3.one, vector);
	}

	/// <summary>
	/// 创建资源包并设置父节点和坐标
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="Path"></param>
	/// <param name="parent"></param>
	/// <param name="scale"></param>
	/// <param name="vector"></param>
	/// <returns></returns>
	public static T CreatGameObjectAssetBundle<T>(string Path, GameObject parent, Vector3 scale, Vector3 vector) where T : Component
	{
		GameObject go = UIPrefabManager.share.Create(Path);
		Transform thisTranform = go.transform;
		thisTranform.parent = parent.transform;
		thisTranform.localScale = scale;
		thisTranform.localPosition = vector;
		return go.GetComponent<T>();
	}
	
    /// <summary>
    /// GameObject.Find finds only active objects by name; if none matches, the call throws
    /// NullReferenceException.
    /// </summary>
    public static void SetParent(GameObject obj, string parentName)
    {
        obj.transform.parent = GameObject.Find(parentName).transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }
	
	public static GameObject CopyGameObject(GameObject obj){
			
			GameObject go=UnityEngine.Object.Instantiate(obj)as GameObject;
			return go;
	}
	
	
	public static T CopyGameObject<T>(GameObject obj,GameObject parent, Vector3 vector) where T:Component{
		
		return CopyGameObject<T>(obj,parent, Vector3.one,vector);
	}
	
	/// <summary>
	/// Clones an existing object, then sets its parent, scale and position in that order, as the
	/// creation overloads do.
	/// </summary>
	public static T CopyGameObject<T>(GameObject obj,GameObject parent, Vector3 scale, Vector3 vector) where T:Component{
		
		GameObject go =CopyGameObject(obj);		
		
		Transform thisTranform = go.transform;
		
		thisTranform.parent = parent.transform;
		
		thisTranform.localScale = scale;
		
		thisTranform.localPosition = vector;		
		
		return go.GetComponent<T>();
	}
	
	
	/// <summary>
	/// Adds a new TweenScale on every call, so repeated calls stack components; GetTweenScale
	/// instead reuses one that is already present.
	/// </summary>
	public static void AddTweenScale(GameObject obj,Vector3 objFrom,Vector3 objTo,float objDuration,float objDelay,UITweener.Style objStyle)
	{
        TweenScale scale = obj.AddComponent<TweenScale>();
        scale.from = objFrom;
        scale.to = objTo;
        scale.duration = objDuration;
        scale.delay = objDelay;
        scale.style = objStyle;
        scale.PlayForward();
	}	
	
    public static void GetTweenScale(GameObject obj, Vector3 objFrom, Vector3 objTo, float objDuration, float objDelay, UITweener.Style objStyle)
    {
        TweenScale scale = obj.GetComponent<TweenScale>();
        scale.from = objFrom;
        scale.to = objTo;
        scale.duration = objDuration;
        scale.delay = objDelay;
        scale.style = objStyle;
        scale.PlayForward();
    }
	
    /// <summary>
    /// Reads an existing TweenPosition rather than adding one, so obj must already carry it.
    /// </summary>
    public static void AddTweenPosition(GameObject obj, Vector3 objFrom, Vector3 objTo, float objDuration, float objDelay, UITweener.Style objStyle)
    {
        TweenPosition pos = obj.GetComponent<TweenPosition>();
        pos.from = objFrom;
        pos.to = objTo;
        pos.duration = objDuration;
        pos.delay = objDelay;
        pos.style = objStyle;
        pos.PlayForward();
    }

    /// <summary>
    /// 判断obj1是否等于obj2
    /// </summary>
    /// <param name="obj1">Object 1.</param>
    /// <param name="obj2">Object 2.</param>
    public static bool IsObjEqual(GameObject obj1, GameObject obj2)
    {
        // obj1 must not be null; obj2 may be.
        return obj1.Equals(obj2);
    }
    /// <summary>
    /// 设置ui图片的名和命大小
    /// </summary>
    /// <param name="spr">UISprite</param>
    /// <param name="name">string name</param>
    public static void SetSpriteIcon(UISprite spr, string name)
    {
        spr.spriteName = name;
        spr.MakePixelPerfect();
    }

    /// <summary>
    /// 阿拉伯数字转换为中文
    /// </summary>
    /// <param name="numberStr">Number string.</param>
    public static string NumberToChinese(string numberStr)
    {
        string sNumberUpper = "0123456789";
        string sChinese = "零一二三四五六七八九";

        char[] charArr = numberStr.ToCharArray();
        for (int i = 0; i < charArr.Length; i++)
        {
            int index = sNumberUpper.IndexOf(charArr[i]);
            if (index != -1)
                charArr[i] = sChinese.ToCharArray()[index];
        }
        sNumberUpper = null;
        sChinese = null;
        return new string(charArr);
    }

    /// <summary>
    /// 转换头像序号为string
    /// </summary>
    /// <returns>The avatar string.</returns>
    /// <param name="index">Index.</param>
    public static string GetAvatarString(int index)
    {
        NPCProperty info = DialogueStatic.GetNpcProperty;
        // index counts from 1, and 0, negatives and values past the list fall back to the first
        // entry. With five avatars, 3 reads entry 2 and 6 reads entry 0. An empty list throws.
        if (index > info.modelUserAvatar.Count || index <= 0)
        {
            return info.modelUserAvatar[0].spriteName;
        }
        return info.modelUserAvatar[index - 1].spriteName;
    }

    /// <summary>
    /// 转换头像名称为int
    /// </summary>
    /// <returns>The avatar int.</returns>
    /// <param name="index">Index.</param>
    public static int GetAvatarInt(string index)
    {
        NPCProperty info = DialogueStatic.GetNpcProperty;
        for (int i = 0; i < info.modelUserAvatar.Count; i++)
        {
            if (index == info.modelUserAvatar[i].spriteName)
            {
                return info.modelUserAvatar[i].id;
            }
        }
        return 0;
    }

    /// <summary>
    /// 清空List，并销毁里面的内容
    /// </summary>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static void CleanListAndDestroyObj<T>(List<T> list) where T : MonoBehaviour
    {
        for (int i = 0; i < list.Count; i++)
            Destroy(list[i].gameObject);
        list.Clear();
    }

	public static string UrlEncode(string url)
	{
		return url;
	}
}
