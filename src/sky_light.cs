/*
 * Moves the attached Light's intensity back and forth between 0 and 1 by 0.00004 each frame.
 */
using UnityEngine;

public class sky_light : MonoBehaviour {
    private Light _light;
    private bool isDay = true;
    private float intensity = 1f;

    void Start () {
        _light = gameObject.GetComponent<Light>();
    }

    void Update () {
        if (isDay)
        {
            // Each half cycle takes about 25000 frames, and intensity slightly overshoots 0 or 1
            // before the direction flips.
            intensity -= 0.00004f;
            if (intensity < 0)
            {
                isDay = false;
            }
        }
        else
        {
            intensity += 0.00004f;
            if (intensity > 1)
            {
                isDay = true;
            }
        }
        _light.intensity = intensity;
    }
}
