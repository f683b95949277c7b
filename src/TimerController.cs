/*
 * Runs a countdown meter on a slider: it drains steadily, each of six civilians grants a one-time
 * bonus once rescued, and reaching zero loads the lose scene. Start must resolve the slider and
 * the six civilianRsecue components from fixed child positions before Update reads them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerController : MonoBehaviour
{   
    /// <summary>
    /// At the default of 1 the meter drops 0.5 per second, so a full 100 empties in 200 seconds.
    /// </summary>
    public float timeConsumePerSecond = 1;

    public float health = 100;

    public GameObject civlians;
    // Start is called before the first frame update

    public bool increased;
    public bool increased1;
    public bool increased2;
    public bool increased3;
    public bool increased4;
    public bool increased5;
    /// <summary>
    /// Children 0 to 5 of civlians supply these objects; each one is paired with the increased flag
    /// of the same suffix, which marks its bonus as paid so a civilian who stays rescued is
    /// credited only once.
    /// </summary>
    private civilianRsecue rescueObject;
    private civilianRsecue rescueObject1;
    private civilianRsecue rescueObject2;
    private civilianRsecue rescueObject3;
    private civilianRsecue rescueObject4;
    private civilianRsecue rescueObject5;

    private Slider slider;
    public GameObject HealthUI;
    public float increaseHealth;
    void Start()
    {

        // The meter slider is child 2 of HealthUI.
        slider = HealthUI.transform.GetChild(2).GetComponent<Slider>();

        rescueObject = civlians.transform.GetChild(0).GetComponent<civilianRsecue>();
        rescueObject1 = civlians.transform.GetChild(1).GetComponent<civilianRsecue>();
        rescueObject2 = civlians.transform.GetChild(2).GetComponent<civilianRsecue>();
        rescueObject3 = civlians.transform.GetChild(3).GetComponent<civilianRsecue>();
        rescueObject4= civlians.transform.GetChild(4).GetComponent<civilianRsecue>();
        rescueObject5= civlians.transform.GetChild(5).GetComponent<civilianRsecue>();
        increased = false;
        increased1 = false;
        increased2 = false;
        increased3= false;
        increased4 = false;
        increased5 = false;

    }

    public void SetHealthUI(float health){
        slider.value = health;
    }

    // Update is called once per frame
    void Update()
    {   
        // The drain itself is not clamped, so health can dip below zero in the frame where the
        // check at the end fires.
        health -= 0.5f* timeConsumePerSecond * Time.deltaTime;
        SetHealthUI(health);
    Debug.Log("rescue Stat is " + rescueObject.rescued + " and increasd is  " + increased);

        // Bonus example: health 95 with increaseHealth 10 gives 105, which is clamped to 100.
        if(rescueObject.rescued && !increased){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased = true; 
            
        }
         if(rescueObject1.rescued && !increased1){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased1 = true; 
            
        }
         if(rescueObject2.rescued && !increased2){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased2 = true; 
            
        }
         if(rescueObject3.rescued && !increased3){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased3 = true; 
            
        }
         if(rescueObject4.rescued && !increased4){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased4 = true; 
            
        }
         if(rescueObject5.rescued && !increased5){
            health += increaseHealth;    
            health = Mathf.Clamp(health, 0, 100);
            SetHealthUI(health);
         
            increased5 = true; 
            
        }

        // This check runs every frame while health stays at or below zero, after the bonuses have
        // had their chance to lift it.
        if(health <= 0){
            SceneManager.LoadScene("LoseScene");
        }
    }
}
