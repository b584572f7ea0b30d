/*
 * Base class for enemy missiles. It stores the start, target and length sent by the spawner
 * through SendMessage. Subclasses create pathTween in startAttack and then call calculateEnemy.
 * That method can hand a sampled copy of the path to the radar for an automatic intercept.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyMissileClass : MonoBehaviour {

    //导弹的速度
    public float enemySpeed;

    /// <summary>
    /// The spawner sets these through SendMessage.
    /// </summary>
    protected Vector3 enemyTarget;
    protected Vector3 enemyStart;
    
    //保存飞行距离
    protected float attackLong;

    protected Vector3 prePoint;


    //记录路径点
    protected Vector3[] pathPoints;
    //路径tween变量
    protected Tween pathTween;

    /// <summary>
    /// Seconds to wait before handing the path to the radar; the same value is passed as the
    /// elapsed delay.
    /// </summary>
    float autoDefenseDelay;


    public void setAttackLong(float input)
    {
        attackLong = input;
    }
    public void setEnemyTarget(Vector3 input)
    {
        enemyTarget = input;
    }
    public void setEnemyStart(Vector3 input)
    {
        enemyStart = input;
    }


    /// <summary>
    /// While auto-intercept is armed, each new missile below the Auto_Missile cap is counted and
    /// tracked. The first missile after the cap disarms the flag, resets the count and is not
    /// tracked. With Auto_Missile 3, missiles 1 to 3 are tracked and the 4th disarms.
    /// </summary>
    protected void calculateEnemy(float duration){
        if (PlayerData.Instance.getAutoFlag())
        {
            if (PlayerData.Instance.getAutoCount() < PlayerData.Instance.Auto_Missile)
            {
                PlayerData.Instance.addAutoCount();
                // Started by name so the flight duration can be passed as its single argument.
                StartCoroutine("autoDefense", duration);
            }
            else
            {
                PlayerData.Instance.setAutoFlag(false);
                PlayerData.Instance.setAutoCount(0);
            }
            Debug.Log("Count = " + PlayerData.Instance.getAutoCount());
        }
    }


    IEnumerator autoDefense(float duration){
        pathTween.Pause();
        // Forces the tween to build its path now, so PathGetPoint works on the same frame
        // startAttack created it; the tween stays paused while sampling.
        pathTween.ForceInit();
        pathPoints = new Vector3[400];
        for (int i = 0; i < 400; i++)
        {
            // The fractions run from 1/400 to 1, so the last sample is the target itself.
            pathPoints[i] = pathTween.PathGetPoint((i + 1) / 400f);

        }
        pathTween.Play();
            //给雷达发送消息
        
        //所有轨迹点，总共飞行时间，延迟时间
        yield return new WaitForSeconds(autoDefenseDelay);
        // The radar is found by object name each time.
        GameObject.Find("RadarController").GetComponent<RadarController>().addNewTarget(pathPoints, duration, autoDefenseDelay);
    }

}
