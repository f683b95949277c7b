/*
 * Menu button handlers: one loads the Tutorial scene and the other quits the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    public void PlayGame(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("Tutorial");

    }

     public void QuitGame(){
         Debug.Log("Quit");
         Application.Quit();
    }

}
