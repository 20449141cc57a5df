/*
 * Pools the kill-score popups. Play reuses the first pooled UIGamingKillScoreNum whose GameObject
 * is inactive. If none is inactive, it loads a new one at half scale under the parent, plays it
 * and adds it to the pool. The pool only grows, and an entry counts as free only while its
 * GameObject is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 击杀积分目标处理器
/// </summary>
public class GamingKillScoreNumHandler
{
    private List<UIGamingKillScoreNum> _pool;
    private GameObject _parentObj;

    public GamingKillScoreNumHandler(GameObject parent)
    {
        _pool = new List<UIGamingKillScoreNum>();
        _parentObj = parent;
    }

    public void Play(Vector3 positon, int mult, int value, bool isKill)
    {
        UIGamingKillScoreNum num;
        if (_pool.Count == 0)
        {
            num = UITool.CreatGameObjectAssetBundle<UIGamingKillScoreNum>("GamingKillScoreNum", _parentObj, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero);
            num.Play(positon, _parentObj, mult, value, isKill);
            _pool.Add(num);
            return;
        }

        // The pool is scanned in order, so the earliest free entry is reused first.
        for (int i = 0; i < _pool.Count; i++)
        {
            if (_pool[i].gameObject.activeSelf == false)
            {
                _pool[i].Play(positon, _parentObj, mult, value, isKill);
                return;
            }
        }

        num = UITool.CreatGameObjectAssetBundle<UIGamingKillScoreNum>("GamingKillScoreNum", _parentObj, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero);
        num.Play(positon, _parentObj, mult, value, isKill);
        _pool.Add(num);
    }
}
