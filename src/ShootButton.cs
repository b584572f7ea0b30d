/*
 * Turns a click into a missile launch: the pointer's world position becomes the target, and the
 * flight time is its distance from the world origin divided by a speed taken from the player's
 * Speed stat.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootButton : MonoBehaviour {
    public GameObject LaucherBuilding;
    private Vector3 pos;
    private int Speed;

    void Start () {
        // For example, a Speed stat of 3 gives 100 + 30 = 130.
        Speed = 100+PlayerData.Instance.Speed*10;
    }
	 
	 
	void Update () {
		
	}

    public void ClickToShoot() {
        Vector3 a = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos=new Vector3(a.x,a.y,0);
        Debug.Log("btn_pos = "+pos);
        Debug.Log(a.y);
        // Fires only above world y 66, once the game has started and while the launcher building
        // is active.
        if(a.y>66f && GameState.Instance.start && LaucherBuilding.activeSelf){
            ShootMissile();          
        }
    }

    void ShootMissile() {
        Vector3 direction = pos - Vector3.zero;
        // Only x and y count: a target at (130, 260) is about 290.7 away, so with Speed 130, t is
        // about 2.24.
        float dis = Mathf.Sqrt(direction.x * direction.x + direction.y * direction.y);
        float t = dis / Speed;
        // Looks up the launcher by name on every shot and does nothing if no such object exists.
        GameObject laucher = GameObject.Find("Laucher");
        if (laucher)
        {
            laucher.GetComponent<LauncherManager>().shoot(pos, t);
        }
    }
}
