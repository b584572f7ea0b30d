/*
 * Sends the helicopter and drone forward 1000 units over 15 and 12 seconds, restarting each trip
 * endlessly.
 */
using DG.Tweening;
using UnityEngine;

public class DynamicVehicleManager : MonoBehaviour
{
    public GameObject Heli;
    public GameObject Jet;
    public GameObject Drone;

    void Start()
    {
        Heli.transform.DOLocalMove(Heli.transform.position + Heli.transform.forward * 1000, 15f).SetLoops(-1);

        Drone.transform.DOLocalMove(Drone.transform.position + Drone.transform.forward * 1000, 12f).SetLoops(-1);
    }

    void Update()
    {
        
    }
}
