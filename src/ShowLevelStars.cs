/*
 * Lights up to three star children on a level-select entry, using the level number shown in the
 * sibling Text and the saved "LevelStars" value for that level.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowLevelStars : MonoBehaviour {

    private GameObject star1;
    private GameObject star2;
    private GameObject star3;
    int level;
    int stars;
    void Start () {
        star1 = transform.Find("Star1").gameObject;
        star2 = transform.Find("Star2").gameObject;
        star3 = transform.Find("Star3").gameObject;
        // int.Parse throws if the label is not a plain integer.
        level = int.Parse(transform.parent.Find("Text").gameObject.GetComponent<Text>().text);
         stars = PlayerPrefs.GetInt("LevelStars" + level);

        // Stars light cumulatively: a saved 2 enables Star1 and Star2, while 0 (also the result
        // when nothing was saved) leaves all three as they were.
        if (stars >= 1)
        {
            star1.SetActive(true);
            if (stars >= 2)
            {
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
