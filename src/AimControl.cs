/*
 * Component with a stored position and empty Start and Update hooks.
 */
using UnityEngine;

public class AimControl : MonoBehaviour
{
    Vector3 pos;
    void Start()
    {
        
    }

    void Update()
    {
    }
}
