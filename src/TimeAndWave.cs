/*
 * Drives the level progress bar. On start it labels the selected level, sets the slider maximum to
 * the three wave times plus 20, and places the wave markers along the bar in proportion to where
 * each wave boundary falls. Each frame while the game runs, it fills the slider with the elapsed
 * time. On level 1 before the first play is recorded, it uses a longer bar and fixed marker
 * positions instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimeAndWave : MonoBehaviour {
    private float time;
    private GameObject TimeSlider;
    public GameObject[] img=new GameObject[3];
    private GameObject LevelText;
     
     

    void Start () {
        time = 0f;
        TimeSlider = transform.Find("TimeSlider").gameObject;
        LevelText = transform.Find("TimeSlider/LevelText").gameObject;
        LevelText.GetComponent<Text>().text = "Lv " + PlayerData.Instance.SelectedLevel;
        float max = PlayerData.Instance.WaveTime[0] + PlayerData.Instance.WaveTime[1] + PlayerData.Instance.WaveTime[2] + 20;//一关总共时间
        TimeSlider.GetComponent<Slider>().maxValue = max;
        float x, x2;
        float delta = -35f;
        // A marker's x is its boundary's share of the total, scaled by 515 and shifted by -35.
        // Waves of 30, 30 and 40 give a max of 120, so x = 515 * 60 / 120 - 35 = 222.5.
        x = (515 * (PlayerData.Instance.WaveTime[0] + PlayerData.Instance.WaveTime[1])) / max+delta;
        img[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, img[1].GetComponent<RectTransform>().anchoredPosition.y);
        // With the same waves, x2 = 515 * 100 / 120 - 35, which is about 394.2; img[0] is left in
        // place here.
        x2 =( 515 * (PlayerData.Instance.WaveTime[0] + PlayerData.Instance.WaveTime[1] + PlayerData.Instance.WaveTime[2])) / max+delta;
        img[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(x2, img[2].GetComponent<RectTransform>().anchoredPosition.y);
        // GetInt returns 0 when FirstPlay was never saved, so this branch covers level 1 until
        // that key is set.
        if (PlayerData.Instance.SelectedLevel == 1&&PlayerPrefs.GetInt("FirstPlay")==0)
        {
            // Adds 13 to the maximum and replaces the computed marker positions with hard-coded
            // ones.
            TimeSlider.GetComponent<Slider>().maxValue = max+13;
            img[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(90, img[0].GetComponent<RectTransform>().anchoredPosition.y);
            img[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(215, img[1].GetComponent<RectTransform>().anchoredPosition.y);
            img[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(377, img[2].GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
	 
	 
	void Update () {
        if (GameState.Instance.start)
        {
            // Time accumulates only while GameState reports the game as started, so the bar stays
            // still before that.
            time += Time.deltaTime;
            TimeSlider.GetComponent<Slider>().value = time;
        }
    }
    /// <summary>
    /// When started as a coroutine, runs action after two seconds of scaled time.
    /// </summary>
    IEnumerator DelayDoIt(System.Action action)
    {
        yield return new WaitForSeconds(2);
        action();
    }
}
