/*
 * Spins a tap marker 2 degrees per frame and, if it has a SpriteRenderer, fades it out and
 * destroys it.
 */
using UnityEngine;

public class TapPoint : MonoBehaviour {
    private float a;
     

     

    void Start () {
        a = 1;
	}
	 
	 

	void Update () {
        transform.Rotate(new Vector3(0, 0, 2));
        if (gameObject.GetComponent<SpriteRenderer>())
        {

            // Alpha drops by 0.6 per second from 1, so the marker lasts about 1.67 seconds;
            // without a SpriteRenderer it only spins.
            a -= Time.deltaTime * 0.6f;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, a);
            if (a <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
