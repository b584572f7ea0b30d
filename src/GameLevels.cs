using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class GameLevels : MonoBehaviour {

    public class EnemyItem
    {
        public int enemy_type;
        public float attack_interval;
        public bool multiple_attack;
        public int enemytype1_count;
        public int enemytype2_count;
        public string predefined2;
        public string predefined3;
        public string predefined4;
    }

    public class allLevels
    {
        public List<List<EnemyItem>> enemy_levels;
    }


    public static GameLevels Instance;


    private TextAsset currentLevelData;

    public allLevels loadedLevels;
    public bool loadFinished;


    void Awake() {
        Instance = this;
        loadFromFile();
    }

    public void loadFromFile() {
        currentLevelData = Resources.Load<TextAsset>("GameData/LevelData");
        loadedLevels = JsonConvert.DeserializeObject<allLevels>(currentLevelData.text);
    }

    public List<EnemyItem> GetCurrentLevelData(int level)
    {
        return loadedLevels.enemy_levels[level - 1];
    }

    public string GetLoadPathByBuildTarget()
    {
        string path = string.Empty;
#if UNITY_EDITOR
        path = Application.streamingAssetsPath;
#elif UNITY_IPHONE
        path = Application.dataPath + "!assets";
#elif UNITY_ANDROID
        path = "jar:file://" + Application.dataPath + "!/assets/";
#endif
        return path;
    }

}
