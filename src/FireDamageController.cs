/*
 * Drains a fire's health in proportion to how long water particles keep hitting it, mirrors the
 * value on a slider and deactivates the fire at zero. A hit sets a flag and a timestamp, Update
 * turns the elapsed time into damage, and LateUpdate clears the flag so damage stops once hits
 * stop arriving.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireDamageController : MonoBehaviour
{
    public float FireHealth = 100.0f;
    public float damageUnit = 60.0f;
    public float minDamageTaken;
    public float maxDamageTaken = 100.0f;
    private float damage;
    private float lastCollisionTime;
    private Slider slider;
    public GameObject HealthUI;
    private bool isWaterCollide;

    // Start is called before the first frame update
    void Start()
    {

        slider = HealthUI.transform.GetChild(0).GetComponent<Slider>();
    }

    public void SetHealthUI(float health){
        slider.value = health;
    }

    // Update is called once per frame
    void Update()
    {
        onWaterCollide();

        SetHealthUI(FireHealth);
        if(FireHealth <= 0){
            gameObject.SetActive(false);
        }
    }

 
    void OnParticleCollision(GameObject other)
    {
         if(other.gameObject.CompareTag("water")){
            isWaterCollide = true;
            lastCollisionTime = Time.time;
         }
    }

    void onWaterCollide(){
        if(isWaterCollide){
            float deltaTime = Time.time - lastCollisionTime;
            // Damage is damageUnit per second of contact, so 60 × 0.05 s takes 3 health.
            damage = damageUnit * deltaTime;
            FireHealth -= damage;
            FireHealth = Mathf.Clamp(FireHealth, minDamageTaken, maxDamageTaken);
            lastCollisionTime = Time.time;
        }
        if(!isWaterCollide){
            isWaterCollide = false;
        }


    }

    void LateUpdate(){
        isWaterCollide = false;
    }

    void OnDisable(){
        // Runs whenever this component is disabled, including through the deactivation in Update,
        // and adds to the shared static tally.
        WinController.fireCounter++;
    }
}
