/*
 * Spawns the enemy missiles for the selected level and decides when the level is complete. Start
 * measures the camera's visible world area first, then levelStart fetches the level's wave list
 * from GameLevels and starts two coroutines. waitNewEnemy walks the waves: it shows each wave
 * banner for two seconds and fires type 1 and type 2 missiles at the wave's interval.
 * waitNewSuperEnemy spawns a side-crossing super enemy every three seconds for as long as this
 * component runs. Update treats zero children under this object as a cleared screen and completes
 * the level once the waves are over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour {


    /// <summary>
    /// Prefabs indexed by enemy type minus one: type 1 uses element 0 and type 2 uses element 1.
    /// </summary>
    public GameObject[] enemyList;
    /// <summary>
    /// Only element 0 is ever spawned.
    /// </summary>
    public GameObject[] superEnemyList;
    public Camera currentCamera;
    /// <summary>
    /// Wave banner objects indexed by wave number, so the level data must not hold more waves than
    /// this array has elements.
    /// </summary>
    public GameObject[] wave;
    public GameObject firstPlayUI;

    /// <summary>
    /// Counts fully spawned waves; Update compares it with 3.
    /// </summary>
    int waveNum;

    /// <summary>
    /// World-space width and height of the camera view, filled by SetBasicValues before any
    /// spawning.
    /// </summary>
    float screenWidth;
    float screenHeight;
    int enemyCount;

    /// <summary>
    /// False while a wave is still spawning and true once its last missile has been launched.
    /// </summary>
    bool waveFinished = false;

    //攻击间隔
    float attackInterval = 2f;
    //最大数量
    int enemyMax = 30;
    //关卡状态
    bool levelState = true;

    /// <summary>
    /// SetBasicValues must run first, because waitNewSuperEnemy reads screenWidth and screenHeight
    /// before its first yield.
    /// </summary>
    void Start() {
        SetBasicValues();
        levelStart(PlayerData.Instance.SelectedLevel);
    }

    void Update() {
        // Normal completion needs all of these: no live enemy children, the game running, three
        // waves spawned and the last of them finished.
        if (transform.childCount == 0 && GameState.Instance.start && waveNum == 3 && waveFinished)
        {
            GameManager.Instance.GameComplete();
        }
        else if (!levelState) {
            stopAddEnemy();
            if (transform.childCount == 0 && GameState.Instance.start)
            {
                GameManager.Instance.GameComplete();
            }
        }

    }

    public void levelStart(int Level) {
        Debug.Log("Level = " + Level);

        // Levels are 1-based; GetCurrentLevelData subtracts one to index the list.
        List<GameLevels.EnemyItem> currentLevelEnemys = GameLevels.Instance.GetCurrentLevelData(Level);

        levelState = true;

        // Started by name, which allows exactly one argument, here the wave list.
        StartCoroutine("waitNewEnemy", currentLevelEnemys);
        StartCoroutine(waitNewSuperEnemy());
    }

    /// <summary>
    /// The start x is random across the full view width at height screenHeight, and the target x is
    /// random across the width minus 10 at height 0. For example, with screenWidth 400 the start x
    /// lies in -200..200 and the target x in -195..195.
    /// </summary>
    void createNewEnemy(GameLevels.EnemyItem newEnemy,int type) {
        //这里用来计算新敌人的位置
        float enemySX = UnityEngine.Random.Range(-screenWidth / 2, screenWidth / 2);
        float enemyTX = UnityEngine.Random.Range(-(screenWidth - 10) / 2, (screenWidth - 10) / 2);
        Vector3 enemyStart = new Vector3(enemySX, screenHeight, 0);
        Vector3 enemyTarget = new Vector3(enemyTX, 0, 0);
        // The straight-line length goes to the missile, which divides it by its own speed to get
        // the flight time.
        float enemyAttackLong = Vector3.Distance(enemyStart, enemyTarget);
        // Turns the prefab so its down axis points from the start to the target.
        Quaternion enemyRotation = Quaternion.FromToRotation(Vector3.down, enemyTarget - enemyStart);//设置朝向

        GameObject enemyMissile = GameObject.Instantiate(enemyList[type - 1], enemyStart, Quaternion.identity);

        enemyMissile.transform.rotation = enemyRotation;
        // SendMessage invokes the named method on every component of the missile. The three
        // setters must come before startAttack, because startAttack reads the length, start and
        // target.
        enemyMissile.SendMessage("setAttackLong", enemyAttackLong);
        enemyMissile.SendMessage("setEnemyStart", enemyStart);
        enemyMissile.SendMessage("setEnemyTarget", enemyTarget);
        enemyMissile.SendMessage("startAttack");
    }


    /// <summary>
    /// Tutorial missile: it always drops straight down from x = 0 and uses the first prefab.
    /// </summary>
    void firstEnemy() {
        //这里用来计算新敌人的位置
        float enemySX = 0;
        float enemyTX = 0;
        Vector3 enemyStart = new Vector3(enemySX, screenHeight, 0);
        Vector3 enemyTarget = new Vector3(enemyTX, 0, 0);
        float enemyAttackLong = Vector3.Distance(enemyStart, enemyTarget);
        Quaternion enemyRotation = Quaternion.FromToRotation(Vector3.down, enemyTarget - enemyStart);//设置朝向

        GameObject enemyMissile = GameObject.Instantiate(enemyList[0], enemyStart, Quaternion.identity);

        enemyMissile.transform.rotation = enemyRotation;
        enemyMissile.SendMessage("setAttackLong", enemyAttackLong);
        enemyMissile.SendMessage("setEnemyStart", enemyStart);
        enemyMissile.SendMessage("setEnemyTarget", enemyTarget);
        enemyMissile.SendMessage("startAttack");
    }

    IEnumerator waitNewEnemy(List<GameLevels.EnemyItem> currentLevelEnemys){
        waveNum = 0;

        // The tutorial runs only on level 1 while the FirstPlay key reads 0, which is also what a
        // missing key returns.
        if(PlayerData.Instance.SelectedLevel == 1 && PlayerPrefs.GetInt("FirstPlay")==0)
        {
            yield return new WaitForSeconds(2f);
            firstEnemy();
            yield return new WaitForSeconds(2f);
            firstPlayUI.SetActive(true);
            Time.timeScale = 0;
            yield return new WaitForSeconds(4f);
            firstPlayUI.transform.Find("step2").gameObject.SetActive(true);
            firstPlayUI.transform.Find("step3").gameObject.SetActive(true);
            yield return new WaitForSeconds(5f);
            firstPlayUI.SetActive(false);
            // Marks the tutorial as seen so later plays of level 1 skip it.
            PlayerPrefs.SetInt("FirstPlay", 1);
        }


        foreach (var item in currentLevelEnemys)
        {

            waveFinished = false;
            wave[waveNum].SetActive(true);

            // Copies the index so the delayed callback hides this wave's banner even after waveNum
            // has moved on.
            int shownWave = waveNum;
            StartCoroutine(DelayDoIt(() =>
            {
                wave[shownWave].SetActive(false);
            }));

            int t1_count = item.enemytype1_count;
            int t2_count = item.enemytype2_count;

            // One tick per counted enemy. For example, 3 type-1 and 2 type-2 enemies at an
            // interval of 1.5 give five ticks 1.5 s apart.
            int count = t1_count + t2_count;
            for (int i = 0; i < count; i++)
            {
                yield return new WaitForSeconds(item.attack_interval);
                // While both types remain, Random.Range(1, 3) returns 1 or 2 because the integer
                // maximum is exclusive.
                if(t1_count>0 && t2_count>0)
                {
                    int type = UnityEngine.Random.Range(1,3);
                    Debug.Log(type);
                    // With multiple_attack, two missiles of the same type launch on one tick but
                    // the count drops only once, so the wave above would fire ten missiles.
                    if(item.multiple_attack)
                    {
                        createNewEnemy(item, type);
                    }
                    createNewEnemy(item, type);
                    if(type == 1)
                    {
                        t1_count--;
                    }
                    else
                    {
                        t2_count--;
                    }
                    
                }
                else if(t1_count>0)
                {
                    if (item.multiple_attack)
                    {
                        createNewEnemy(item, 1);
                    }
                    createNewEnemy(item, 1);
                    t1_count--;
                }
                else if(t2_count>0)
                {
                    if (item.multiple_attack)
                    {
                        createNewEnemy(item, 2);
                    }
                    createNewEnemy(item, 2);
                    t2_count--;
                }
            }
            waveNum++;
            waveFinished = true;

            // Gap before the next wave, which also applies after the last wave before levelState
            // is cleared.
            yield return new WaitForSeconds(10);

        }
        levelState = false;
    }

    /// <summary>
    /// Never ends. Each super enemy starts 50 units beyond the left edge value at a random height
    /// 20 to 200 units below screenHeight, and its forward axis is rotated to face +x.
    /// </summary>
    IEnumerator waitNewSuperEnemy() {
        
        while (true)
        {
            float enemySY = UnityEngine.Random.Range(screenHeight - 200, screenHeight - 20);
            Vector3 enemyStart = new Vector3(-screenWidth-50, enemySY, 0);
            Vector3 enemyTarget = new Vector3(screenWidth+150, enemySY, 0);
            yield return new WaitForSeconds(3);
            GameObject enemyMissile = GameObject.Instantiate(superEnemyList[0], enemyStart, Quaternion.identity);
            Quaternion enemyRotation = Quaternion.FromToRotation(Vector3.forward, Vector3.right);
            enemyMissile.transform.rotation = enemyRotation;
        }
        
    }

   

    /// <summary>
    /// The viewport corner (1,1) at a depth of |camera z| gives the top-right world point on the z
    /// = 0 plane. The bottom-left corner is that point mirrored about the camera, so the width is
    /// twice the offset: a camera at x 0 with the corner at x 200 gives a width of 400.
    /// </summary>
    void SetBasicValues() {

        Vector3 topRightPoint = currentCamera.ViewportToWorldPoint(new Vector3(1, 1, Mathf.Abs(currentCamera.transform.position.z)));
        float zoneMinX = currentCamera.transform.position.x - (topRightPoint.x - currentCamera.transform.position.x), zoneMaxX = topRightPoint.x;
        float zoneMaxY = topRightPoint.y;
        float zoneMinY = currentCamera.transform.position.y - (topRightPoint.y - currentCamera.transform.position.y);
        screenWidth = zoneMaxX - zoneMinX;
        screenHeight = zoneMaxY - zoneMinY;//得到屏幕的宽和高
    }

    public void stopAddEnemy() {
        StopCoroutine("createNewEnemy");
    }

    /// <summary>
    /// Runs the callback after 2 seconds of scaled time; it is used to hide wave banners.
    /// </summary>
    IEnumerator DelayDoIt(Action action)
    {
        yield return new WaitForSeconds(2f);//延迟2秒

        action();//执行回调方法
    }




}
