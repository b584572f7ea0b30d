/*
 * Handles an enemy missile's impact. When it enters a trigger tagged Explosion_range or Building,
 * it hides the missile body, disables its capsule collider so no second hit is processed, stops
 * the smoke trail and shows the blast. It then destroys itself two seconds later so the blast can
 * play. Awake caches the three child objects by name, and Start reparents the missile under the
 * object named EnemyContorller so that object's child count includes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMissile : MonoBehaviour
{

    private GameObject missile;
    private GameObject smoke;
    private GameObject blast;

    void Awake()
    {
        missile = transform.Find("enemy_01").gameObject;
        smoke = transform.Find("Pre_FX_Smoke1").gameObject;
        blast = transform.Find("Pre_EnemyMissile_Blast").gameObject;
    }

    void Start()
    {
        transform.SetParent(GameObject.Find("EnemyContorller").transform);
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    //碰撞函数
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Explosion_range") || other.gameObject.tag.Equals("Building"))
        {
            missile.SetActive(false);
            GetComponent<CapsuleCollider>().enabled = false;
            smoke.GetComponent<ParticleSystem>().Stop();
            blast.SetActive(true);
            StartCoroutine(DestroySelf());
        }
    }
}
