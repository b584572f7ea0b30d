/*
 * Button handlers for the result and pause screens. Restart and Home load scenes by name, Next
 * saves the following level and its x/y values before reloading MainGame, and Pause and Continue
 * are passed to GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class UIButton : MonoBehaviour {
    private int nextLevel;
    private int nextX;
    private int nextY;
    void Start () {
        nextLevel = PlayerPrefs.GetInt("CurrentLevel") + 1;
        // Level 23 gives nextLevel 24, nextX 3 and nextY 4; level 9 gives 10, 2 and 0.
        nextX = 1 + nextLevel / 10;
        nextY = nextLevel % 10;
    }
    
    void Update () {
		
	}
    public void Click_ReStart() {
        SceneManager.LoadScene("MainGame");
    }

    public void Click_Home(){
        SceneManager.LoadScene("Start");
    }

    public void Click_Next() {
        // These values were computed once in Start, so changes to CurrentLevel after Start do not
        // affect them.
        PlayerPrefs.SetInt("CurrentLevel",nextLevel);
        PlayerPrefs.SetInt("x", nextX);
        PlayerPrefs.SetInt("y", nextY);
        SceneManager.LoadScene("MainGame");
    }

    public void Click_Pause() {
        GameManager.Instance.GamePause();
    }
    public void Click_Continue() {
        GameManager.Instance.GameContinue();
    }
}
