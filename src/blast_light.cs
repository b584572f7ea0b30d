/*
 * Fades a light by lowering its intensity five units per frame from 200, reaching zero after 40
 * frames.
 */
using UnityEngine;

public class blast_light : MonoBehaviour
{
    int t;
    bool enable;
    void Start()
    {
        t = 200;
        enable = true;
    }

    // Update is called once per frame
    void Update()
    {
        t -= 5;
        
        if (enable)
        {
            Light light = this.gameObject.GetComponent<Light>();
            light.intensity = t;
        }
    }

    void OnEnable()
    {
        Debug.Log("OnEnable");
    }
}
