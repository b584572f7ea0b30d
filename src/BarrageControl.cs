/*
 * Singleton that fires a timed volley of barrage prefabs. Each shot tilts the gun to a random
 * pitch and plays its particles and sound. It then waits and spawns a prefab at a random point
 * with x in -125..125 and y in 150..400.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class BarrageControl : MonoBehaviour
{
    public static BarrageControl Instance;
    
    float x, y;
    public GameObject pre_barrage;

    Vector3 pos;
    public GameObject gun;
    
    int n;
    void Awake()
    {
        Instance = this;
        Debug.Log("BarrageControl Awake");
    }

    void Start()
    {
        // Shot count grows by ten per upgrade level, so level 2 gives 40 shots.
        n = 20 + 10 * PlayerData.Instance.BarrageCount;
    }

    void Update()
    {
        
    }

    public void ShootBarrage()
    {
        StartCoroutine(CreateBarrage());
    }

    IEnumerator CreateBarrage()
    {
        for (int i = 0; i < n; ++i)
        {
            gun.transform.DORotate(new Vector3(Random.Range(305f, 276f), gun.transform.rotation.eulerAngles.y, gun.transform.rotation.eulerAngles.z), 0.25f, RotateMode.Fast).SetEase(Ease.Linear);
            gun.GetComponentInChildren<ParticleSystem>().Play();
            gun.GetComponentInChildren<AudioSource>().Play();
            Debug.Log("n = " + n);
            // Each shot waits 10/n seconds, so a full volley lasts about ten seconds whatever n
            // is.
            yield return new WaitForSeconds((float)10 / n);
            x = Random.Range(-125f, 125f);
            y = Random.Range(150f, 400f);
            pos = new Vector3(x, y, 0);
            Instantiate(pre_barrage, pos, Quaternion.identity);
        }
    }
}
