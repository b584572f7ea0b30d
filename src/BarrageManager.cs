/*
 * Destroys its own game object one second after starting, so each spawned barrage instance lasts
 * one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrageManager : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(DestroyObj());
    }

    void Update()
    {
        
    }

    IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }
}
