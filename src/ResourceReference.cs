/*
 * Keeps AssetbundleCacher objects referenced from one scene-persistent GameObject created on first
 * access, and drops them all when scene index 1 loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceReference : MonoBehaviour
{

    private static ResourceReference st = null;
    /// <summary>
    /// Awake runs inside AddComponent, so the list exists before the first Add; DontDestroyOnLoad
    /// keeps the holder across scene changes.
    /// </summary>
    public static ResourceReference instance
    {
        get
        {
            if (st == null)
            {
                GameObject resourceReference = new GameObject("ResourceReference");
                st = resourceReference.AddComponent<ResourceReference>();
                DontDestroyOnLoad(resourceReference);
            }
            return st;
        }
    }
    private List<AssetbundleCacher> reference;

    public void Add(AssetbundleCacher resource)
    {
        reference.Add(resource);
    }

	void Awake(){
		reference = new List<AssetbundleCacher>();
	}

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 应用程序接口重载
    /// </summary>
    /// <param name="level"></param>
    void OnLevelWasLoaded(int level)
    {
        // Only loading build index 1 clears the list; other scene loads keep every cacher.
        if (level == 1)
        {
            reference.Clear();
        }
    }
}
