/*
 * Controls a defensive missile's effects. Awake finds the missile, smoke, blast and range children
 * by name, and Start scales the range and blast particle speed from the player's radius upgrade.
 * SetSmokeDuration plays the trail. The DMissileBlast coroutine swaps the missile for the blast
 * after a delay, keeps the range active for one second, then destroys the object three seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefenseMissile : MonoBehaviour
{
    GameObject missile, smoke, blast, range;
    float scale;
    
    void Awake()
    {
        missile = transform.Find("Pre_Missile").gameObject;
        smoke = transform.Find("Pre_FX_Smoke1").gameObject;
        blast = transform.Find("Pre_DefenseMissile_Blast").gameObject;
        range = transform.Find("Explosion_range").gameObject;
    }

    void Start()
    {
        // Radius level 2 gives a range scale of 0.5 and a particle speed of 30.
        scale = 0.3f + 0.1f * PlayerData.Instance.Radius;
        range.transform.localScale = new Vector3(scale, scale, scale);
        foreach (var p in blast.GetComponentsInChildren<ParticleSystem>())
        {
            p.startSpeed = 10 + 10 * PlayerData.Instance.Radius;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetSmokeDuration(float t)
    {
        // The duration is set before Play so the new length applies to this run of the trail.
        var main = smoke.GetComponent<ParticleSystem>().main;
        main.duration = t;
        smoke.GetComponent<ParticleSystem>().Play();
        smoke.GetComponent<AudioSource>().Play();
    }

    public IEnumerator DMissileBlast(float t)
    {
        yield return new WaitForSeconds(t);
        smoke.GetComponent<AudioSource>().Stop();
        missile.SetActive(false);
        blast.SetActive(true);
        range.SetActive(true);

        yield return new WaitForSeconds(1);
        range.SetActive(false);

        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);
    }
}
