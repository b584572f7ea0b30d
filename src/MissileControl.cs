/*
 * Turns a player shot at pos into a flight time and asks the LauncherManager on the object named
 * Laucher to fire it.
 */
using UnityEngine;

public class MissileControl : MonoBehaviour
{
    public GameObject pre_Missile;
    private Vector3 pos;
    private int Speed;


    void Awake()
    {
    }

    void Start()
    {
        // Each speed upgrade adds 10 to a base of 100, so Speed 2 gives 120 units per second.
        Speed = 100 + PlayerData.Instance.Speed * 10;
    }

    void Update()
    {
    }

    void ShootMissile()
    {
        Vector3 v = pos - transform.position;
        // Only x and y count, so depth is ignored. For example, 300 units at speed 120 gives a 2.5
        // s flight.
        float distance = Mathf.Sqrt((v.x * v.x) + (v.y * v.y));  //计算飞行距离 = （x^2+y^2）^(1/2)
        float t = distance / Speed;                  //计算飞行时间 = 飞行距离 / 速度
        GameObject ob = GameObject.Find("Laucher");
        if (ob)
        {
           ob.GetComponent<LauncherManager>().shoot(pos, t);
        }
    }
}
