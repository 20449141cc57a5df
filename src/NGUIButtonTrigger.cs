/*
 * NGUI calls OnPress on press and on release. Once a target and a name are set, the pressed flag
 * is forwarded by SendMessage to every component on the target's GameObject that has the named
 * method.
 */
using System;
using UnityEngine;

/// <summary>
/// UICtrl's Button Event send Message Script
/// </summary>
public class NGUIButtonTrigger:MonoBehaviour
{
    public MonoBehaviour objectWithScriptToInvoke;
    public String methodName;

    public void RegisterProcessMethod(MonoBehaviour mono, String name)
    {
        objectWithScriptToInvoke = mono;
        methodName = name;
    }

    void OnPress(bool isMouseDown)
    {
        if (objectWithScriptToInvoke != null && methodName != null && methodName.Length > 0)
        {
            objectWithScriptToInvoke.gameObject.SendMessage(methodName, isMouseDown);
        }
    }
}
