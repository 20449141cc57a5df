/*
 * Keeps one registry alive across scene loads. It maps screen names to UIHandler objects and, from
 * a JSON TextAsset, maps each screen name to the names of screens that may follow it. Until Awake
 * runs, st is null and every static call does nothing or returns an empty list. GetNextUIs joins
 * the two maps, turning configured follower names into registered handlers.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UIRelationship : MonoBehaviour
{
    public TextAsset config;
    /// <summary>
    /// Set by the most recent Awake; every static method acts on this instance.
    /// </summary>
    private static UIRelationship st;

    private Dictionary<string, UIHandler> handlers;
    private Dictionary<string, List<string>> relation;

    public static void AddUIHandler(UIHandler handler)
    {
        if (st != null)
        {
            // Keyed by handler.name, so a second handler with the same name replaces the first.
            st.handlers[handler.name] = handler;
        }
    }

    public static void AddUIHandler(List<UIHandler> handlers)
    {
        foreach (var v in handlers)
        {
            AddUIHandler(v);
        }
    }

    public static List<UIHandler> GetNextUIs(UIHandler currentUI)
    {
        var result = new List<UIHandler>();
        if (st != null && st.relation.ContainsKey(currentUI.name))
        {
            foreach (var v in st.relation[currentUI.name])
            {
                // Follower names with no registered handler are skipped, so the result keeps
                // config order but may be shorter: followers [A, B] with only B registered give
                // [B].
                if (st.haveHandler(v))
                {
                    result.Add(st.getHandler(v));
                }
            }
        }
        return result;
    }

    public static void Clear()
    {
        if (st != null)
        {
            // Only handlers are cleared; the relation map read from config stays.
            st.handlers.Clear();
        }
    }

    void Awake()
    {
        st = this;
        handlers = new Dictionary<string, UIHandler>();
        relation = new Dictionary<string, List<string>>();
        initialRelation();
        DontDestroyOnLoad(gameObject);
    }

    void initialRelation()
    {
        try
        {
            // Expects an object whose ModelSceneDetail array holds entries with a string sceneName
            // and a string array listOtherScene.
            var json = JsonMapper.ToObject(config.text);
            json = json["ModelSceneDetail"];
            for (int i = 0; i < json.Count; i++)
            {
                var value = json[i];
                var name = (string)value["sceneName"];
                var sceneList = new List<string>();
                for (int j = 0; j < value["listOtherScene"].Count; j++)
                {
                    sceneList.Add((string)value["listOtherScene"][j]);
                }
                // A repeated sceneName overwrites the earlier follower list.
                relation[name] = sceneList;
            }
        }
        catch (System.Exception e)
        {
            // On a parse error, entries stored before the failure stay in relation.
            Debug.LogError("Explain relation json error. " + e.Message);
        }
    }

    bool haveHandler(string name)
    {
        return handlers.ContainsKey(name);
    }

    UIHandler getHandler(string name)
    {
        return handlers[name];
    }
}
