/*
 * Uses DOTween to fly a bomber 550 units along +x over 3 seconds while turning it. It drops a
 * single bomb when it passes a random x. The bomb falls from 50 units below the plane to y 0 over
 * 5 seconds, while one of its child transforms shakes.
 */
using DG.Tweening;
using UnityEngine;

public class SuperAttackBomber : MonoBehaviour {

    public GameObject bomb;
    bool canAttack;
    float attackX=-1000f;
    void Start () {  
	}
	 
	 
	void Update () {
        // Fires within 5 units of the target x, and canAttack limits each bomber to one bomb.
        if (Mathf.Abs(transform.position.x - attackX) < 5&&canAttack)
        {
            GameObject newBomb=Instantiate(bomb, new Vector3(transform.position.x, transform.position.y-50, transform.position.z), Quaternion.identity);
            Vector3 end =new Vector3(transform.position.x, 0, transform.position.z);
                newBomb.transform.DOMove(end, 5).SetEase(Ease.Linear);
                // Index 1 skips the bomb's own transform, which GetComponentsInChildren returns
                // first.
                Transform light = newBomb.GetComponentsInChildren<Transform>()[1];
                light.DOShakePosition(5, new Vector3(1, 0, 1), 10, 10, false, true);
            canAttack = false;
        }        
	}

    private void Awake()
    {
        canAttack = true;
        Vector3 destination = new Vector3(transform.position.x+550, transform.position.y, transform.position.z);
        // The int overload of Random.Range excludes its maximum, so the target is a whole number
        // from -130 to 129.
        attackX = Random.Range(-130, 130);
        Debug.Log(attackX);
        Quaternion q = Quaternion.Euler(0, 90, transform.rotation.eulerAngles.z - 90);
        transform.DOMove(destination, 3).SetEase(Ease.Linear);
        transform.DORotateQuaternion(q, 3);
    }
}
