/*
 * Pools floating damage numbers inside a container that is loaded when the controller is
 * constructed. Create and CreateForEndlessScore share one pool. Each looks for an inactive
 * UIHurtNum from the end of the list, re-initialises it at a random offset and plays the value. If
 * none is free, it loads a new one at 1.5 scale and adds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 伤害数据控制类
/// </summary>
public class HurtNumController
{
    //伤害数字子节点父体
    private GameObject _container;
    //伤害数字流
    private List<UIHurtNum> _numPool;
    //伤害数字控制
    //三个position
    private Vector3[] _vectorArray = {
                                 new Vector3(0f, 40, 0f),
                                 new Vector3(-15, 40, 0f),
                                 new Vector3(15, 40, 0f)
                                 };

    /// <summary>
    /// Used only when an endless-score entry is reused; new endless entries start at a _vectorArray
    /// position.
    /// </summary>
    private Vector3[] _vectorEndlessArray = {
                                 new Vector3(35, -100, 0f),
                                 new Vector3(100, -110, 0f),
                                 new Vector3(140, -70, 0f)
                                 };

    //构造类
    public HurtNumController(GameObject parent, Vector3 position)
    {
        _numPool = new List<UIHurtNum>();
        _container = UITool.CreatGameObjectAssetBundle("HurtNumContainer", parent, new Vector3(0.5f, 0.5f, 0.5f), position);
    }

    public void CreateForEndlessScore(int num)
    {
        // Scanning from the end reuses the most recently added free entry first.
        for (int i = _numPool.Count - 1; i >= 0; i--)
        {
            if(_numPool[i].IsUnActive() == true)
            {
                // Random.Range with int bounds excludes the upper bound, so 0 to 2 picks one of
                // the three offsets.
                _numPool[i].Init(_vectorEndlessArray[UnityEngine.Random.Range(0, 3)]);
                _numPool[i].Play(num);
                return;
            }
        }

        // Endless scores load the "CompleteScroe" prefab. Because the pool is shared, either
        // method may reuse an entry of either prefab.
        UIHurtNum iOldNum = UITool.CreatGameObjectAssetBundle<UIHurtNum>("CompleteScroe", _container, new Vector3(1.5f, 1.5f, 1.5f), _vectorArray[UnityEngine.Random.Range(0, 3)]);
        iOldNum.Play(num);
        _numPool.Add(iOldNum);
    }

    public void Create(int num)
    {
        for (int i = _numPool.Count - 1; i >= 0; i--)
        {
            if (_numPool[i].IsUnActive() == true)
            {
                _numPool[i].Init(_vectorArray[UnityEngine.Random.Range(0, 3)]);
                _numPool[i].Play(num);
                return;
            }
        }

        UIHurtNum iNewNum = UITool.CreatGameObjectAssetBundle<UIHurtNum>("HurtNum", _container, new Vector3(1.5f, 1.5f, 1.5f), _vectorArray[UnityEngine.Random.Range(0, 3)]);
        iNewNum.Play(num);
        _numPool.Add(iNewNum);
    }
}
