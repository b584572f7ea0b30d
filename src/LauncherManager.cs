/*
 * Fires the four defence missiles mounted on the current launcher, one per shoot call, and
 * replaces the launcher after the fourth. Each shot aims the turret, drops a tap marker and
 * detaches the next missile. The missile is then tweened linearly to the target while
 * DefenseMissile times the smoke and the blast. After the fourth shot, the old launcher sinks and
 * a new prefab rises, each over reloadTime. The missile references are then re-fetched from the
 * new launcher and the counter resets.
 */
using DG.Tweening;
using UnityEngine;

public class LauncherManager : MonoBehaviour
{
    public GameObject pre_missile_launcher;
    public GameObject tappoint;
    private GameObject last_launcher;
    /// <summary>
    /// Missiles fired from the current launcher. Values 0 to 3 select a missile; calls made during
    /// a reload push it past 3, so they fire nothing until the reset.
    /// </summary>
    private int n;

    private float reloadTime;


    private GameObject turret;
    private GameObject[] missile = new GameObject[4];

    void Awake()
    {
        // Each upgrade level removes half a second, so ReloadTime 2 gives 2 s per half of the swap
        // and 4 s in total.
        reloadTime = 3 - 0.5f * PlayerData.Instance.ReloadTime;
    }

    void Start()
    {   
        turret = transform.Find("missile_launcher/GameObject").gameObject;
        last_launcher = transform.Find("missile_launcher").gameObject;
        missile[0] = transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_01").gameObject;
        missile[1] = transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_02").gameObject;
        missile[2] = transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_03").gameObject;
        missile[3] = transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_04").gameObject;
    }

    void Update()
    {
    }

    public void shoot(Vector3 pos, float t)
    {
        Vector3 missileTarget = pos - turret.transform.position;// 获取目标对象的方向向量 = 目标对象的位置信息 - 自己的位置
        // Points the turret's up axis at the tap position.
        turret.transform.rotation = Quaternion.FromToRotation(Vector3.up, missileTarget);

        if (n < 4)
        {
            GameObject target_point1 = GameObject.Instantiate(tappoint, transform.position, Quaternion.identity);
            target_point1.transform.position = pos;

            // Reparenting under this object stops the missile from following the turret and keeps
            // it alive when the old launcher is destroyed.
            missile[n].transform.SetParent(transform);
            missile[n].GetComponent<DefenseMissile>().SetSmokeDuration(t);
            StartCoroutine(missile[n].GetComponent<DefenseMissile>().DMissileBlast(t));

            missile[n].transform.DOMove(pos, t).SetEase(Ease.Linear);
        }

        // n equals 3 on the fourth shot, so the reload starts as soon as the last missile leaves.
        if (n == 3)
        {
            // The new launcher is created 20 units below and rises by the same 20 units the old
            // one sinks.
            GameObject launcher_temp = GameObject.Instantiate(pre_missile_launcher, transform.position + new Vector3(0,-20,0), Quaternion.identity);
            launcher_temp.transform.localScale = new Vector3(5.2f, 5.2f, 5.2f);

            last_launcher.transform.DOMoveY(last_launcher.transform.position.y - 20, reloadTime).SetEase(Ease.Linear).OnComplete(()=> {
                launcher_temp.transform.DOMoveY(launcher_temp.transform.position.y + 20, reloadTime).SetEase(Ease.Linear).OnComplete(() =>
                {
                    launcher_temp.transform.SetParent(transform);
                    // Renamed so the path-based Find calls below resolve to it.
                    launcher_temp.name = "missile_launcher";
                    Destroy(last_launcher);
                    last_launcher = launcher_temp;
                    turret = last_launcher.transform.Find("GameObject").gameObject;
                    missile[0] = this.transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_01").gameObject;
                    missile[1] = this.transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_02").gameObject;
                    missile[2] = this.transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_03").gameObject;
                    missile[3] = this.transform.Find("missile_launcher/GameObject/turret/Pre_DefenseMissile_04").gameObject;

                    n = 0;
                });
            });
        }

        n += 1;
    }
}
