/*
 * Static helpers over NGUI's UIEventListener: SetCallBack replaces the object's click handler,
 * SetAddCallBack and SetSubCallBack add or remove one handler, and SetOnPressCallBack replaces the
 * press handler.
 */
using UnityEngine;

public class BtnCallBack
{
    public static void SetCallBack(GameObject obj, UIEventListener.VoidDelegate callBack)
    {
        UIEventListener.Get(obj).onClick = callBack;
    }

    public static void SetSubCallBack(GameObject obj, UIEventListener.VoidDelegate callBack)
    {
        UIEventListener.Get(obj).onClick -= callBack;
    }

    public static void SetAddCallBack(GameObject obj, UIEventListener.VoidDelegate callBack)
    {
        UIEventListener.Get(obj).onClick += callBack;
    }

    public static void SetOnPressCallBack(GameObject obj, UIEventListener.BoolDelegate callBack)
    {
        UIEventListener.Get(obj).onPress = callBack;
    }
}
