/*
 * Spins this object about its local X axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class HeliRotorTail : MonoBehaviour
{
    public float speed;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Rotate(new Vector3(speed*Time.deltaTime, 0, 0));
    }
}
