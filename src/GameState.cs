/*
 * Holds the running, paused and over flags; each setter leaves exactly one of them true. Awake
 * assigns Instance early so other scripts' Start methods can use it, and GameOver also notifies
 * the ad manager.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    public static GameState Instance;

    public bool start;
    public bool pause;
    public bool over;


    void Awake() {
        Instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    //开始
    public void GameStart() {
        start = true;
        pause = false;
        over = false;
    }

    //暂停
    public void GamePause() {
        start = false;
        pause = true;
        over = false;
    }

    //结束
    public void GameOver() {
        SingletonHW<AdManager>.Instance.GameOver();
        start = false;
        pause = false;
        over = true;
    }

}
