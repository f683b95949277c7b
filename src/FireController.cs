/*
 * Wears down a fire while water particles hit it and removes the fire's object once its health
 * runs out.
 */
using UnityEngine;

public class FireController : MonoBehaviour
{   

    public int fire_health;

    private float time;
    private bool isWaterCollide;

    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        fire_health = 100;
    }

    // Update is called once per frame
    void Update()
    {
        if(isWaterCollide){
            Debug.Log(time);
            Debug.Log(fire_health);
            Debug.Log("water colliding");
            // time grows only in particle-hit callbacks, by that frame's delta, so each 20-point
            // loss needs more than 0.2 s of accumulated hits; starting from 100, five losses
            // destroy the fire.
            if(time > 0.2f){
                time = 0.0f;
                fire_health -= 20;
            }
        }


        if(fire_health <= 0){
            Destroy(gameObject);
        }
    }

        void OnCollisionExit(Collision collision)
    {
        isWaterCollide = false;
    }

     void OnParticleCollision(GameObject other)
    {
        isWaterCollide = true;
        time += Time.deltaTime;
    }
    
}
