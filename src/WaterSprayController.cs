/*
 * Tracks a water tank on a slider: it drains while the water gun is selected, refills while
 * touching a "waterRefill" collider, and disables the spray when empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterSprayController : MonoBehaviour
{

    // Start is called before the first frame update
    public float fireRate = 10.0f;
    private Slider slider;
    public GameObject HealthUI;
    public float waterHealth;
    public CharacterInputController cc;

    public waterControllerScript wc;

    void Start()
    {

        slider = HealthUI.transform.GetChild(1).GetComponent<Slider>();
        waterHealth = 100.0f;
        cc = this.gameObject.GetComponent<CharacterInputController>();
        wc = gameObject.transform.GetChild(5).GetComponent<waterControllerScript>();
    }

    public void SetHealthUI(float health){
        slider.value = health;
    }


    // Update is called once per frame
    void Update()
    {
       
        // getWeapon returns false while the water gun is selected; at the default fireRate of 10
        // this drains 2.5 per second and empties a full tank in 40 seconds.
        if(!cc.getWeapon()){
        waterHealth -= Mathf.Clamp( 0.25f * fireRate * Time.deltaTime, 0, 100);

        waterHealth = Mathf.Clamp(waterHealth, 0, 100);

        }

        if(waterHealth <= 0){

            wc.setDisable();
        }
        SetHealthUI(waterHealth);
    }

    void OnCollisionStay(Collision other){
        if(other.gameObject.tag == "waterRefill"){
             // Refilling runs at 25 per second with a fireRate of 10, which fills an empty tank in
             // about 4 seconds.
             waterHealth += Mathf.Clamp(fireRate * 2.5f * Time.deltaTime, 0, 100);
            waterHealth = Mathf.Clamp(waterHealth, 0, 100);
            SetHealthUI(waterHealth);
        }

    }
}
