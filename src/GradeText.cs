/*
 * Shows the saved "Grade" preference in the attached Text once, at startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class GradeText : MonoBehaviour {

	void Start () {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Grade").ToString();
    }
	
	
	void Update () {
		
	}
}
