/*
 * Load-callback arguments that add a CommonPart string array to the paths passed to the base
 * class.
 */
using UnityEngine;

public class CarLoadEventArgs : UIPrefabManager.LoadCallbackListEventArgs
{
    public CarLoadEventArgs(string[] cp, string[] _path)
        : base(_path)
    {

        m_CommonPart = cp;
    }

    private string[] m_CommonPart;
    public string[] CommonPart
    {
        get
        {
            return m_CommonPart;
        }
    }
}
