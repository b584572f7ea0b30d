/*
 * Enemy missile that moves in a straight line from start to target at constant speed. The duration
 * is attackLong / enemySpeed, for example 500 / 50 = 10 s. It then registers for auto-intercept.
 */
using DG.Tweening;
using UnityEngine;

public class enemyTemp01 : enemyMissileClass
{
    //发射函数
    public void startAttack()
    {
        float t = attackLong / enemySpeed;
        
        pathTween = transform.DOPath(new Vector3[]
        {
            enemyStart, enemyTarget
        }, t, PathType.Linear, PathMode.Full3D).SetEase(Ease.Linear);
        calculateEnemy(t);
    }

}
