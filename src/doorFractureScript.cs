/*
 * Swaps an intact door for its fractured version when the player, with weapon set to true, presses
 * Fire1 inside this trigger, then hides the fragments.
 */
using UnityEngine;

public class doorFractureScript : MonoBehaviour
{
    public GameObject fractureDoor;
    // Start is called before the first frame update
    void Start()
    {
        fractureDoor.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("i am not working");
    }

    private void OnTriggerStay(Collider other) {
        
        if(other.gameObject.tag =="Player" && other.gameObject.GetComponent<CharacterInputController>().weapon){
            if (Input.GetButtonDown("Fire1")){
                gameObject.SetActive(false);
                fractureDoor.SetActive(true);
                // The fractured object is hidden half a second later by destroyFracture.
                Invoke("destroyFracture", 0.5f);
            }
        }
    }

    private void destroyFracture(){
        fractureDoor.SetActive(false);
    }
}
