/*
 * Shows the number of active "Fire"-tagged objects in a UI text, rescanning every frame and
 * rewriting the text only when the count changes.
 */
using UnityEngine;
using UnityEngine.UI;


public class FireCounter : MonoBehaviour
{
    // Start is called before the first frame update
    private int Counter;
    public Text countText;
    public string text;

    void Start()
    {
        GameObject[] fireObject = GameObject.FindGameObjectsWithTag("Fire");
        Debug.Log(fireObject.Length);
        Counter = fireObject.Length;
        UpdateCounter();

    }

     void UpdateCounter(){
         // With three fires this shows "Fire:3".
         countText.text = "Fire:" + Counter.ToString();
    }



    public int getCounter(){
        return Counter;
    }
 


    // Update is called once per frame
    void Update()
    {
       GameObject[] fireObject = GameObject.FindGameObjectsWithTag("Fire");
       // Fires hidden with SetActive(false) drop out of the tag search, so deactivating one lowers
       // the count.
       if(fireObject.Length != Counter){
        Counter = fireObject.Length;
        UpdateCounter();
       }
        
    }
}
