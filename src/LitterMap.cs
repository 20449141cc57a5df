/*
 * Wraps a single UILitterMap. CreateMap or CreateGuideMap loads it under the top-right or top-left
 * anchor and keeps it in a field. Every other method forwards to that instance, so a map must be
 * created first.
 */
using UnityEngine;

/// <summary>
/// 小地图父类
/// </summary>
public class LitterMap
{
    private UILitterMap _uiLitterMap;

    /// <summary>
    /// 初始化一个moveControl下对象[位于AnchorTopRight下的子节点]
    /// </summary>
    public GameObject CreateMap(GameObject parent, float length, int count)
    {
        // The map always goes under AnchorTopRight/MoveControl at (-70,-150,0).
        _uiLitterMap = UITool.CreatGameObjectAssetBundle<UILitterMap>("LitterMap", GameObject.Find("AnchorTopRight/MoveControl"), new Vector3(-70, -150, 0));
        _uiLitterMap.Init(length, count);
        return _uiLitterMap.gameObject;
    }

    public GameObject CreateGuideMap(GameObject parent,float length, int count)
    {
        _uiLitterMap = UITool.CreatGameObjectAssetBundle<UILitterMap>("LitterMap", GameObject.Find("AnchorTopLeft/MoveControl"), new Vector3(109.0f, -150, 0));
        _uiLitterMap.Init(length, count);
        return _uiLitterMap.gameObject;
    }

    /// <summary>
    /// 初始化地图
    /// </summary>
    public void ResetMap(float length, float showlength)
    {
        // This is the only forwarder that tolerates a map not yet created.
        if (_uiLitterMap != null)
            _uiLitterMap.ResetInit(length, showlength);
    }

    /// <summary>
    /// 更新位置.
    /// </summary>
    public void MapMarkUpdate(CarControl[] speedArray)
    {
        _uiLitterMap.MarkLogic(speedArray);
    }

    /// <summary>
    /// Single-car overload of the array version above.
    /// </summary>
    public void MapMarkUpdate(CarControl speedArray)
    { 
        _uiLitterMap.MarkLogic(speedArray);
    }

    public void Finish()
    {
        _uiLitterMap.Finish();
    }

    public void Close()
    {
        // Destroys the map's GameObject but keeps the field pointing at it.
        GameObject.Destroy(_uiLitterMap.gameObject);
    }

    public void InitPoint()
    {
        _uiLitterMap.InitPoint();
    }

    public void SetPoint(string point)
    {
        _uiLitterMap.SetPoint(point);
    }

    public void DestroyMap()
    {
        _uiLitterMap.DestroyMap();
    }
}
