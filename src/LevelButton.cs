/*
 * Unlocks a level button when its level is 1 or when that level or the previous one has stars
 * saved in PlayerPrefs. The level number comes from the child Text, so a non-numeric label makes
 * int.Parse throw. Locked buttons keep their lock image and get no click listener. Clicking stores
 * CurrentLevel and loads the MainGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelButton : MonoBehaviour
{

    private GameObject img;
    private int level;

    void Start()
    {
        level = int.Parse(GetComponentInChildren<Text>().text);
        Button btn = GetComponent<Button>();
        img = transform.Find("Image").gameObject;

        if (level == 1)
        {
            img.SetActive(false);
            btn.onClick.AddListener(ClickLevelBtn);
        }
        else if(PlayerPrefs.GetInt("LevelStars" + level)>0 || PlayerPrefs.GetInt("LevelStars" + (level-1)) > 0)
        {
            img.SetActive(false);
            btn.onClick.AddListener(ClickLevelBtn);
        }

    }

    void Update()
    {
        
    }

    void ClickLevelBtn()
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        SceneManager.LoadScene("MainGame");
    }

}
