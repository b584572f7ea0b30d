/*
 * Runs a day-night cycle: each frame moves a phase _x from 0 toward 1, scrolls and spins the sky,
 * and colors the main light and two point lights from a brightness _c derived from that phase. The
 * phase carries across scene loads through the "Time" preference, saved on destroy and read back
 * at start.
 */
using UnityEngine;

public class SkyControl : MonoBehaviour {

    public GameObject SkyDemo;
    public GameObject light1;
    public GameObject Ponitlight1,Ponitlight2;
    private bool IsDay = true;
    private float _x,_c;
    private float speed=2f;

    // Use this for initialization
    void Start() {
        _x = PlayerPrefs.GetFloat("Time", 0);
    }

    // Update is called once per frame
    void Update () {      
            // At speed 2 the phase grows by 0.0002 per frame, so a full cycle takes 5000 frames
            // and depends on frame rate, not elapsed time.
            _x += 0.0001f * speed;
            // _c falls from 1 to 0 over the first half and climbs back over the second; both _x
            // 0.25 and _x 0.75 give 0.5. On the reset frame, _c keeps its previous value.
            if (_x < 0.5f)
            {
                _c = 1 - _x * 2;
            }
            else if (_x < 1)
            {
                _c = (_x - 0.5f) * 2;
            }
            else
                _x = 0;

            SkyDemo.transform.Rotate(new Vector3(0, 0.036f * speed, 0));
            Material mat = SkyDemo.GetComponent<MeshRenderer>().material;
            Vector2 offSet = new Vector2(_x, 0);
            mat.SetTextureOffset("_MainTex", offSet);
            light1.GetComponent<Light>().color = new Color(_c,_c,_c);
            // The point lights are the inverse of the main light with less blue, so they brighten
            // as the sky darkens.
            Ponitlight1.GetComponent<Light>().color = new Color(1-_c,1-_c, (1 - _c) * 0.8f);
            Ponitlight2.GetComponent<Light>().color = new Color(1 - _c, 1 - _c, (1 - _c) * 0.8f); 
        }

    void OnDestroy() {
        PlayerPrefs.SetFloat("Time",_x);
    }
}
