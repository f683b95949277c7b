/*
 * Watches the number of active "Fire" objects and, once none remain, loads the win scene on either
 * second level and activates the tp object. Start resets the shared static counters that the fire
 * components add to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinController : MonoBehaviour
{   
    // Start is called before the first frame update


    public GameObject[] fire;
    public GameObject[] civilian;
    public GameObject tp;
    public static int fireCounter;
    private bool counterIncreased;
    private bool fireEx;

    public static int civilianCounter;
    private int fireLength;

    public GameObject[] fires;

    void Start()
    {
        civilianCounter = 0 ;
        fireCounter = 0 ;
        fireEx = false;
        counterIncreased = false;
        tp.SetActive(false);
        fires = GameObject.FindGameObjectsWithTag("Fire");
        fireLength = fires.Length;
    }

    // Update is called once per frame
    void Update()
    {   
        GameObject[] fire = GameObject.FindGameObjectsWithTag("Fire");
        if(fire.Length != fireLength){
            fireLength = fire.Length;
        }
        counterIncreased = false;
        // This condition is checked every frame, so on scenes other than Level2 and Level2-Hard,
        // tp is set active again each frame while no fires remain.
        if(fireLength == 0){
            if(SceneManager.GetActiveScene().name == "Level2"){
                SceneManager.LoadScene("WinScene");
                
            }
            if(SceneManager.GetActiveScene().name == "Level2-Hard"){
                SceneManager.LoadScene("WinScene");
            
            }
           tp.SetActive(true);
        }
    }


}
