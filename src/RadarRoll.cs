/*
 * Spins this object about its local Y axis at speed degrees per second.
 */
using UnityEngine;

public class RadarRoll : MonoBehaviour
{
    public float speed;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
    }
}
