/*
 * Fires automatic intercept missiles at points on an enemy's path. addNewTarget receives sampled
 * path points, the enemy's total flight time and the delay already elapsed. It picks a point the
 * missile can reach at about the same moment as the enemy. radarMissileShoot then launches a
 * missile from this object at that point.
 */
using DG.Tweening;
using UnityEngine;

public class RadarController : MonoBehaviour
{

    public GameObject radarMissile;//自动飞弹
    public GameObject defenseTarget;//指示标
    public GameObject ememyTarget;//导弹

    /// <summary>
    /// Tolerance in world units between the radar-to-point distance and the distance the missile
    /// covers by then.
    /// </summary>
    private float autoRange = 15;
    /// <summary>
    /// World units per second, used both for matching and for the flight time.
    /// </summary>
    private float autoMissileSpeed = 80;



    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void addNewTarget(Vector3[] enemyPath, float totalTime, float delayTime)
    {//假设发射的时刻为0，则目标在enemyPath[length]处

        // Sample index the enemy has already passed. For example, 400 points, 8 s total and 2 s
        // delay give 100.
        int minPoint = (int)(enemyPath.Length * (delayTime / totalTime));

        // Scans from the later end backwards and fires at the first match, which is the latest
        // matching point in the range. In the example, the scan runs from 299 down to 101; at i =
        // 200 the enemy arrives in 4 − 2 = 2 s and the missile covers 160 units, so it fires if
        // that point is 145 to 175 units away. If no point matches, nothing fires.
        for (int i = enemyPath.Length - minPoint-1 ; i > minPoint; i--)
        {
            //发射装置到轨迹点的距离
            float distanceToPoint = Vector3.Distance(transform.position, enemyPath[i]);

            //到达该轨迹点的时间
            float timeToPoint = (float)i / enemyPath.Length * totalTime - delayTime;
            //飞弹飞行的距离
            float defenseMissileDistance = timeToPoint * autoMissileSpeed;

            //如果距离的差值小于误差值，则发射
            if (Mathf.Abs(distanceToPoint - defenseMissileDistance) < autoRange)
            {
                radarMissileShoot(enemyPath[i]);
                break;
            }
        }
    }
    public void radarMissileShoot(Vector3 target)
    {
        // The flight time uses only the x/y distance, for example 160 units / 80 = 2 s, and the
        // missile's up axis is turned toward the target.
        Vector3 missileTarget = target - transform.position;
        float distance = Mathf.Sqrt((missileTarget.x * missileTarget.x) + (missileTarget.y * missileTarget.y));  //计算飞行距离 = （x^2+y^2）^(1/2)
        float t = distance / autoMissileSpeed;                  //计算飞行时间 = 飞行距离 / 速度
        GameObject tempMissile = GameObject.Instantiate(radarMissile, transform.position, Quaternion.identity);
        tempMissile.SetActive(true);
        tempMissile.transform.rotation = Quaternion.FromToRotation(Vector3.up, missileTarget);

        tempMissile.GetComponent<DefenseMissile>().SetSmokeDuration(t);
        StartCoroutine(tempMissile.GetComponent<DefenseMissile>().DMissileBlast(t));
        tempMissile.transform.DOMove(target, t).SetEase(Ease.Linear);
    }
}
