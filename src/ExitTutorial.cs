/*
 * Advances to the next level when anything enters this trigger, choosing the destination from the
 * active scene's name.
 */
using UnityEngine;

public class ExitTutorial : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider c){
        // The entering collider is never inspected, so whatever enters the trigger causes the
        // load.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Tutorial"){
            Debug.Log("Testing collision");
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level1");
        }
        else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level1-Hard"){
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level2-Hard");
        }else{
            // Any other scene, including plain Level1, goes to Level2.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level2");
        }

    }
}
