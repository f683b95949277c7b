/*
 * Button handlers that load one of the four level scenes by name or quit the application; PlayGame
 * replays the hard first level.
 */
using UnityEngine;

public class RestartLevel1Hard : MonoBehaviour
{

    /// <summary>
    /// PlayGame is the only handler whose target differs between the four restart scripts.
    /// </summary>
    public void PlayGame(){
        playHardLevel1();
    }

    public void playEasyLevel1() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level1");

    }
    public void playEasyLevel2(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level2");

    }

    public void playHardLevel2(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level2-Hard");

    }

    public void playHardLevel1(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level1-Hard");

    }

     public void QuitGame(){
         Debug.Log("Quit");
         Application.Quit();
    }

}
