/*
 * Tracks a building's hit points and mirrors them on a slider. Each trigger contact with an object
 * tagged Enemy1 costs one point.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingManager : MonoBehaviour{
    public GameObject HP_Slider;
    public GameObject DestroyedBuilding;
    public int HP;
    void Awake()
    {
        
    }

    void Start(){
        HP_Slider.GetComponent<Slider>().value = HP;
    }

    void Update()
    {
        
    }

    public void LoseHP(int lose){
        // Damage reaching zero or below sets HP to 0 and reports destruction. It also shows the
        // destroyed model and hides this object.
        if(HP - lose > 0){
            HP -= lose;
            HP_Slider.GetComponent<Slider>().value = HP;
        }else{
            HP = 0;
            HP_Slider.GetComponent<Slider>().value = HP;
            GameManager.Instance.BuildingDestroyed();
            DestroyedBuilding.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

    public void GetHP(){

    }

    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag.Equals("Enemy1")){
            LoseHP(1);
        }
    }


}
