/*
 * A dictionary whose values are held by WeakReference, so an entry stops counting once its value
 * is garbage-collected. HaveItem removes a dead entry as a side effect, and GetAllValues returns
 * only live values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WeakDictionary<K, V> where V : class
{
    public WeakDictionary()
    {
        dic = new Dictionary<K, WeakReference>();
    }

    private Dictionary<K, WeakReference> dic;

    public V GetItem(K key)
    {
        // The value can still be collected after HaveItem succeeds, so callers must handle null;
        // ABLoader's core checks for it.
        if (!HaveItem(key)) { return null; }
        else { return dic[key].Target as V; }
    }

    public void AddItem(K key, V item)
    {
        dic[key] = new WeakReference(item);
    }

    public void ClearDead()
    {
        List<K> toRemove = new List<K>();
        foreach (var kvp in dic)
        {
            if (!kvp.Value.IsAlive) { toRemove.Add(kvp.Key); }
        }
        foreach (var k in toRemove)
        {
            dic.Remove(k);
        }
    }

    public bool HaveItem(K key)
    {
        if (!dic.ContainsKey(key)) { return false; }
        var wr = dic[key];
        if (wr.IsAlive) { return true; }
        else { dic.Remove(key); return false; }
    }

    public V[] GetAllValues()
    {
        List<V> list = new List<V>();
        foreach (var value in dic.Values)
        {
            if (value.IsAlive) { list.Add((V)value.Target); }
        }
        return list.ToArray();
    }

    public void Clear()
    {
        dic.Clear();
    }
}
