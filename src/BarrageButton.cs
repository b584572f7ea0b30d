/*
 * Drives a UI button that fires the barrage and then sits out a cooldown. A click fires the
 * barrage if the barrage building is active, slides the button 52 units right and disables it.
 * Update counts time until the cooldown passes, then re-enables the button and slides it back. Two
 * seconds after that, or after Start, it slides out again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BarrageButton : MonoBehaviour
{
    public GameObject Icon;

    public GameObject BarrageBuilding;
    float t, x;
    int cd = 30;
    bool ready = true;
    void Start()
    {
        x = transform.position.x;
        // Each upgrade level cuts one second, so level 5 gives a 25-second cooldown.
        cd = 30 - PlayerData.Instance.BarrageCD;
        StartCoroutine(MoveBack());
    }

    void Update()
    {
        if (ready == false)
        {
            if ((t += Time.deltaTime) >= cd)
            {
                ready = true;
                gameObject.GetComponent<Button>().interactable = true;
                transform.DOMoveX(x, 1f).OnComplete(() => {
                    StartCoroutine(MoveBack());
                });
            }
        }
    }

    public void ClickButton()
    {
        if (BarrageBuilding.activeSelf)
        {
            BarrageControl.Instance.ShootBarrage();
        }
        transform.DOMoveX(x + 52, 1f);
        gameObject.GetComponent<Button>().interactable = false;
        t = 0;
        ready = false;
    }

    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(2);
        transform.DOMoveX(x + 52, 1f);
    }
}
