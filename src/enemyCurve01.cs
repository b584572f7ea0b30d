/*
 * Enemy missile that flies a Catmull-Rom curve from its start through two random points to its
 * target. Its duration is the straight distance divided by enemySpeed, and the curve is longer
 * than that distance. Update turns the model to follow its direction of travel.
 */
using DG.Tweening;
using UnityEngine;

public class enemyCurve01 : enemyMissileClass
{

    void Awake()
    {
        // Awake runs inside Instantiate, before the spawner sends the start point, so prePoint
        // begins as the zero vector and is replaced after the first Update.
        prePoint = enemyStart;
    }


    void Update()
    {
        Vector3 vectorToTarget = prePoint - transform.position;
        // Points the up axis back toward the previous frame's position, so the down axis leads
        // along the path, matching the spawner's initial orientation.
        Quaternion q = Quaternion.FromToRotation(Vector3.up, vectorToTarget);
        transform.rotation = q;
        prePoint = transform.position;
    }

    //发射函数
    public void startAttack()
    {
        float t = attackLong / enemySpeed;

        //更改轨迹点的x数值
        float point_x1 = UnityEngine.Random.Range(enemyStart.x, enemyTarget.x);
        float point_x2 = UnityEngine.Random.Range(enemyStart.x, enemyTarget.x);
        //更改轨迹点的y数值
        float point_y1 = UnityEngine.Random.Range(280, 400);
        float point_y2 = UnityEngine.Random.Range(80, 180);

        pathTween = transform.DOPath(new Vector3[]
        {
            enemyStart, new Vector3(point_x1, point_y1, 0), new Vector3(point_x2, point_y2, 0), enemyTarget
        }, t, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear);

        // Must follow the DOPath call, since autoDefense samples pathTween.
        calculateEnemy(t);
    }


}
