/*
 * Saves per-level best stars and running totals in PlayerPrefs. GetLevelStars keeps the best
 * result under "LevelStars" plus the level and adds only the improvement to CountStars. For
 * example, a previous best of 1 and a new 3 saves 3 and adds 2. It also raises Grade to the
 * highest level completed. Instance is assigned in Start.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Instance;

    public int currentStars;


    void Start()
    {
        Instance = this;
    }

    void Update()
    {
        
    }

    public void GetLevelStars(int level,int n)
    {
        int lastStars = PlayerPrefs.GetInt("LevelStars" + level);//获取当前等级获得的星星数目
        int grade = PlayerPrefs.GetInt("Grade");//获取最高等级

        currentStars = n;

        // Equal or worse results leave both the level record and the total unchanged.
        if(n>lastStars)
        {
            PlayerPrefs.SetInt("LevelStars" + level,n);
            AddCountStars(n-lastStars);//当前获得的星星数量超过历史星星数量

         }
      

        if(level>grade)
        {
            PlayerPrefs.SetInt("Grade",level);
        }

    }

    public void AddCountStars(int n)
    {
        int totalStars = PlayerPrefs.GetInt("CountStars");//获取总星星数
        PlayerPrefs.SetInt("CountStars",totalStars + n);
        
    }



}
