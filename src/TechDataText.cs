using UnityEngine;
using UnityEngine.UI;

public class TechDataText : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GetComponent<Text>().text = PlayerPrefs.GetInt("CountStars").ToString()  + "/180";
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
