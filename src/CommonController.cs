using UnityEngine;

/// <summary>
/// Opens the common windows (store, friends, settings): instantiates the prefab at the resource
/// path under the parent and returns the new window.
/// </summary>
public class CommonController
{
    public GameObject CreateObj(GameObject parent, string path)
    {
        return UITool.CreatGameObject(path, parent);
    }
}
