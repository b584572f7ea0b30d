/*
 * Click handler that shows the level-selection panel by activating LevelUI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StartUIButton : MonoBehaviour {
    public GameObject LevelUI;
    
    void Awake () {
    }
    
    void Start () {}
    
    void Update () {
		
	}

    public void ClickStart() {
        LevelUI.SetActive(true);
    }
}
