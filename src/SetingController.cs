/*
 * Creates the settings panel under the stored parent on the first GetObj call, then reuses it and
 * reactivates it on every call.
 */
using UnityEngine;

#region 注释
/// <summary>
/// 只是保存它的父级
/// </summary>
#endregion

public class SetingController {

    private GameObject _obj;
    private GameObject _parent;

    public SetingController(GameObject parent)
    {
        this._parent = parent;
    }

    public GameObject GetObj()
    {
        if (_obj == null)
        {
            this._obj=UITool.CreatGameObject("UI/Setting/SettingPanel", _parent);
        }
        _obj.SetActive(true);
        return _obj;
    }
}
