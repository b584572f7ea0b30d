/*
 * Shows the result of the level just played, enabling Star1 to Star3 from ScoreManager's
 * currentStars rather than from a saved value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowStars : MonoBehaviour {
    private int currentLevel;
    private int stars;
    private GameObject star1;
    private GameObject star2;
    private GameObject star3;

    void Start () {
        star1 = transform.Find("Star1").gameObject;
        star2 = transform.Find("Star2").gameObject;
        star3 = transform.Find("Star3").gameObject;
        currentLevel= PlayerPrefs.GetInt("CurrentLevel");
        stars = ScoreManager.Instance.currentStars;
        // Each star also needs every lower one: 3 or more lights all three stars, and 0 or less
        // lights none.
        if (stars >= 1) {
            star1.SetActive(true);
            if (stars >= 2) {
                star2.SetActive(true);
                if (stars >= 3)
                {
                    star3.SetActive(true);
                }
            }
        }
	}
	
	
	void Update () {
		
	}
}
