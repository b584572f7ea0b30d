/*
 * A radar button that slides in and out and gates auto-intercept behind a cooldown. Shortly after
 * Start, and after each click, it slides 52 units left of its home x. A click arms auto-intercept
 * only while AutoDefenceBuilding is active, then disables the button. Update runs the cooldown on
 * scaled time, so it halts while timeScale is 0.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RadarButton : MonoBehaviour
{
    public GameObject Icon;
    public GameObject AutoDefenceBuilding;
    private float t;
    private float x;
    private int cd = 30;
    private bool ready = true;

    void Start()
    {
        // Home x position, used as the slide-in destination.
        x = transform.position.x;
        // Each upgrade level shortens the 30 second cooldown by one second, so Auto_CD 5 gives 25
        // s.
        cd = 30 - PlayerData.Instance.Auto_CD;
        StartCoroutine(MoveBack());
    }

    void Update()
    {
        if(!ready){
            t += Time.deltaTime;
            if(t>=cd){
                ready = true;
                gameObject.GetComponent<Button>().interactable = true;
                // Once the cooldown ends, the button slides home over one second and then hides
                // again after MoveBack's further 2 seconds.
                transform.DOMoveX(x, 1).OnComplete(()=>
                {
                    StartCoroutine(MoveBack());
                });
            }
        }  
    }


    public void ClickButton(){
        if(AutoDefenceBuilding.activeSelf){
            PlayerData.Instance.setAutoFlag(true);
        }
        transform.DOMoveX(x - 52, 1);

        gameObject.GetComponent<Button>().interactable = false;

        t = 0;
        ready = false;
    }


    //2秒（2 + 1）后自动弹回
    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(2f);
        transform.DOMoveX(x-52, 1);
    }


}
