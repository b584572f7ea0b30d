using UnityEngine;
using UnityEngine.UI;

public class StarsSlider : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GetComponent<Slider>().value = PlayerPrefs.GetInt("CountStars");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
