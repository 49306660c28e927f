/*
 * Awake stores this as the static instance, Start indexes the inspector list by areaId, and
 * getMapConfig returns the matching MapConfig or null for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class TempMapDatabase : MonoBehaviour {

    public List<MapConfig> mapDatabase;

    public static TempMapDatabase instance;

    Dictionary<string, MapConfig> mapDataHolder;

    void Awake() {
        instance = this;
    }

    void Start () {
        Init();
    }

    void Init() {
        mapDataHolder = new Dictionary<string, MapConfig>();

        for(int i = 0; i < mapDatabase.Count; i ++) {
            MapConfig cfg = mapDatabase[i];
            // Add throws on a repeated areaId, so the ids in mapDatabase must be unique.
            mapDataHolder.Add(cfg.areaId, cfg);
        }
    }

    public MapConfig getMapConfig(string id) {
        MapConfig config = null;
        mapDataHolder.TryGetValue(id, out config);
        return config;
    }
}
