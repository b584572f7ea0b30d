/*
 * Drives the game flow. Start registers the singleton, reads CurrentLevel from PlayerPrefs, sets
 * three surviving buildings and starts the game. The other methods switch GameState and show the
 * matching UI panel. Pause freezes gameplay with timeScale 0, and continue restores it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public static GameManager Instance;
    public GameObject UIGameOver;
    public GameObject UIGameComplete;
    public GameObject UIGamePause;

    private int SurviveBuilding;
    private int CurrentLevel;



    void Start() {
        Instance = this;
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        SurviveBuilding = 3;
        GameStart();
    }

    void Update() {

    }

    public void GameStart() {
        Time.timeScale = 1;
        GameState.Instance.GameStart();
    }

    public void GameComplete()
    {
        GameState.Instance.GameOver();
        // Stars awarded equal the buildings still standing, from 0 to 3.
        ScoreManager.Instance.GetLevelStars(CurrentLevel,SurviveBuilding);
        UIGameComplete.SetActive(true);
    }

    public void GameOver() {
        GameState.Instance.GameOver();
        UIGameOver.SetActive(true);
    }

    public void GamePause() {
        GameState.Instance.GamePause();
        UIGamePause.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameContinue()
    {
        GameState.Instance.GameStart();
        UIGamePause.SetActive(false);
        Time.timeScale = 1;
    }

    public void BuildingDestroyed() {
        SurviveBuilding--;
        // Requiring a running game means losses after completion or while paused do not trigger
        // game over, and the equality fires only on the step that reaches zero.
        if (SurviveBuilding == 0 && GameState.Instance.start)
        {
            GameOver();
        }

    }

}
