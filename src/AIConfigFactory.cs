/*
 * Loads every AI configuration from a JSON text asset in Awake and serves them through static
 * methods backed by the one live instance. Configs are kept in file order for index and random
 * picks, and by name for lookups. An unknown name falls back to a random config.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class AIConfigFactory : MonoBehaviour {
    public TextAsset config;

    private static AIConfigFactory st = null;

    private List<AIConfig> configsList;
    private Dictionary<string, AIConfig> configsDic;

    public static int ConfigCount() {
        return st.configsList.Count;
    }

    private static AIConfig GetConfig(int index) {
        return st.configsList[index];
    }

    public static AIConfig GetConfig(string name) {
        return st.configsDic.ContainsKey(name) ? st.configsDic[name] : RandomGetConfig();
    }

    public static AIConfig RandomGetConfig() {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Count-1;
        // with no configs loaded the index is 0 and the list lookup throws.
        int index = UnityEngine.Random.Range(0, AIConfigFactory.ConfigCount());
        return AIConfigFactory.GetConfig(index);
    }

    private void Awake() {
        configsList = new List<AIConfig>();
        configsDic = new Dictionary<string, AIConfig>();

        st = this;

        try {
            JsonData json = JsonMapper.ToObject(config.text);
            json = json["AIConfig"];

            for (int i = 0; i < json.Count; i++) {
                AIConfig configItem = new AIConfig(json[i]);

                configsList.Add(configItem);
                // A later config with the same name replaces the earlier one here, while both stay
                // in the list.
                configsDic[configItem.name] = configItem;
            }
        }
        catch (Exception e) {
            // Configs parsed before the failing entry stay loaded.
            Debug.LogError("Explain json ai config error. " + e.Message);
        }
    }

    private void OnDestroy() {
        st = null;
    }
}
