/*
 * Holds the selected level, the player's upgrade levels and the auto-intercept state that enemy
 * missiles share. Awake chooses the level from the CurrentLevel key and falls back to 1 when it is
 * missing or zero. Start precomputes how long each wave spends spawning.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public static PlayerData Instance;

    [Header("难度")]
    public int SelectedLevel;

    [Header("导弹属性")]
    public int Speed;
    public int ReloadTime;
    public int Missile;
    public int Radius;

    [Header("弹幕属性")]
    public int BarrageCD;
    public int BarrageCount;

    [Header("自动拦截属性")]
    public int Auto_Missile;
    public int Auto_CD;

    /// <summary>
    /// Auto_Flag is armed by the radar button; Auto_Count counts missiles already handed to
    /// auto-defence since arming.
    /// </summary>
    private bool Auto_Flag;
    private int Auto_Count;

    /// <summary>
    /// One entry per wave, filled in wave order.
    /// </summary>
    public float[] WaveTime = new float[3];



    void Awake()
    {
        Instance = this;
        SelectedLevel = 1;
        if (PlayerPrefs.GetInt("CurrentLevel") > 0) {
            SelectedLevel = PlayerPrefs.GetInt("CurrentLevel");
        }

    }

    void Start()
    {
        // GameLevels.Instance is assigned in its Awake, so it is available here in Start.
        List<GameLevels.EnemyItem> currentLevelEnemys = GameLevels.Instance.GetCurrentLevelData(SelectedLevel);
        int i = 0 ;
        foreach (var item in currentLevelEnemys)
        {
            // Spawn duration is the total count times the interval, for example (5 + 3) × 1.5 = 12
            // s.
            WaveTime[i] = (item.enemytype1_count + item.enemytype2_count) * item.attack_interval;
            Debug.Log("*****************"+ WaveTime[i]);
            i++;
        }
    }

    void Update()
    {
        
    }

    public void setAutoFlag(bool b){
        Auto_Flag = b;
    }

    public bool getAutoFlag(){
        return Auto_Flag;
    }

    public void setAutoCount(int x){
        Auto_Count = x;
    }

    public void addAutoCount(){
        Auto_Count++;
    }

    public int getAutoCount(){
        return Auto_Count;
    }

}
