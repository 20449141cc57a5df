/*
 * Shows floating value popups from a pool of UIValueInfoItem, with the size, colour tag and shadow
 * for each State kept in _dic. CreateItem first checks whether the state equals the previous
 * call's, and if so reuses the newest pooled item of that type at the new spot. Otherwise it takes
 * an inactive pooled item, or loads a new one from the asset bundle and adds it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValueInfoCtrl//飘血信息的控制器
{
    public enum State
    {
        HpAdd,
        HpSub,
        DanQiAdd,
        TimeAdd,
        Score,
        LianShaScore,
        Player,
        Invain,
    }

    /// <summary>
    /// The two are always assigned the same value, and only _preState is read.
    /// </summary>
    private State _state;
    private State _preState;
    private List<UIValueInfoItem> _itemPool;
    private Dictionary<State, Item> _dic;

    public ValueInfoCtrl()
    {
        _itemPool = new List<UIValueInfoItem>();
        _dic = new Dictionary<State, Item>() { 
        { State.HpAdd, new Item(36, "[9AFFA1]", UIColour.SHADOW_HP_ADD_GREEN, State.HpAdd) },
        { State.HpSub, new Item(36, "[FF898A]", UIColour.SHADOW_HP_SUB_RED, State.HpSub) },
        { State.DanQiAdd, new Item(36, "[B2EFFF]", UIColour.SHADOW_DANQI_ADD_BLUE, State.DanQiAdd) },
        { State.TimeAdd, new Item(36, "[FFFFFF]", UIColour.COLOR_WHITE, State.TimeAdd) },
        { State.Score, new Item(36, "[FFFFFF]", UIColour.COLOR_BLACK, State.Score) },
        { State.LianShaScore, new Item(36, "[FFFFFF]", UIColour.COLOR_BLACK, State.LianShaScore) },
        { State.Player, new Item(36, "[FFFFFF]", UIColour.COLOR_BLACK, State.Player) }
        };
        // Starting at Invain makes the first call skip the reuse branch. Invain has no _dic entry,
        // so SetInfo throws KeyNotFoundException if it is passed in.
        _preState = _state = State.Invain;
    }

    public void CreateItem(GameObject parent, Vector3 vector, Vector3 scale, State state, string str)
    {
        // On a repeated state, the newest item with a matching Type is reused even while it is
        // still playing. Stop followed by Play restarts its animation, and its parent stays
        // unchanged.
        if (_preState == state)
        {
            int t = (int)state;
            for (int i = _itemPool.Count - 1; i >= 0; i--)
            {
                if (t == _itemPool[i].Type)
                {
                    _itemPool[i].ItemTransform.localPosition = vector;
                    _itemPool[i].ItemTransform.localScale = scale;
                    _itemPool[i].Stop();
                    SetInfo(_itemPool[i], state, str);
                    return;
                }
            }
        }

        _state = state;
        _preState = _state;

        // Scans from the newest item, and the first inactive one is moved under the new parent.
        for (int i = _itemPool.Count - 1; i >= 0; i--)
        {
            if (!_itemPool[i].gameObject.activeSelf)
            {
                _itemPool[i].ItemTransform.parent = parent.transform;
                _itemPool[i].ItemTransform.localPosition = vector;
                _itemPool[i].ItemTransform.localScale = scale;
                SetInfo(_itemPool[i], state, str);
                return;
            }
        }

        UIValueInfoItem item = UITool.CreatGameObjectAssetBundle<UIValueInfoItem>("ValueInfo", parent, scale, vector);
        _itemPool.Add(item);

        SetInfo(item, state, str);
    }

    /// <summary>
    /// 统一设置信息
    /// </summary>
    /// <param name="item">对象</param>
    /// <param name="state">状态类型</param>
    /// <param name="str">数据</param>
    private void SetInfo(UIValueInfoItem item, State state, string str)
    {
        // The stored Type is the State cast to int, which is what the reuse loop in CreateItem
        // compares.
        item.SetInfo(str, _dic[state].Colour, _dic[state].ShadowColour, _dic[state].Size, (int)_dic[state].Type);
        item.Play();
    }

    public class Item
    {
        public int Size;
        public string Colour;
        public Color ShadowColour;
        public State Type;

        public Item(int size, string colour,Color shadowColour, State type)
        {
            Size = size;
            Colour = colour;
            ShadowColour = shadowColour;
            Type = type;
        }
    }
}
