// Stands in for the NGUI UI toolkit: EventDelegate, a callback kept in a list (UIButton.onClick,
// UITweener.onFinished, UIInput.onChange ...) and run by Execute.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot = false;

    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCachedCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call) { Set(call); }

    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

    public void Set(Callback call)
    {
        mCachedCallback = call;
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = call != null ? call.Method.Name : null;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mCachedCallback = null;
        mTarget = target;
        mMethodName = methodName;
    }

    Callback Get()
    {
        if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            MethodInfo method = null;
            // Only a method that takes no parameters is found here. A method name that exists only
            // with parameters gives no callback, and Execute returns false without logging
            // anything. NGUI's EventDelegate can call methods that take parameters, and it logs an
            // error when the named method is not found.
            for (System.Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
                method = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (method != null) mCachedCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, method);
        }
        return mCachedCallback;
    }

    public bool Execute()
    {
        Callback call = Get();
        if (call == null) return false;
        call();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        Callback callback = obj as Callback;
        if (callback != null)
            return callback.Equals(mCachedCallback) || (mTarget != null && mTarget == callback.Target as MonoBehaviour && mMethodName == callback.Method.Name);
        EventDelegate del = obj as EventDelegate;
        if (del != null)
            return mTarget == del.mTarget && mMethodName == del.mMethodName && (mTarget != null || Equals(mCachedCallback, del.mCachedCallback));
        return false;
    }

    /// Runs every delegate of the list in order (an exception is logged and the next one runs);
    /// one-shot delegates are taken out once run.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try { del.Execute(); }
                catch (System.Exception ex) { Debug.LogException(ex); }
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    /// Clears the list and puts the callback alone in it.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    /// Adds the callback unless the list already holds it (then the one held is returned).
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.Equals(callback)) return del;
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null) return;
        foreach (EventDelegate del in list)
            if (del != null && del.Equals(ev)) return;
        EventDelegate copy = new EventDelegate();
        copy.mTarget = ev.mTarget;
        copy.mMethodName = ev.mMethodName;
        copy.mCachedCallback = ev.mCachedCallback;
        copy.oneShot = oneShot;
        list.Add(copy);
    }

    /// Takes the callback out of the list; true if it was there.
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
