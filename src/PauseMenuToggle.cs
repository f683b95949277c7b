/*
 * Toggles a pause overlay with Escape, using the CanvasGroup's interactable flag as the paused
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a CanvasGroup when this component is attached, so the lookup in Awake has one to
/// find.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]

public class PauseMenuToggle : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    // Start is called before the first frame update
    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();

        if(canvasGroup == null){

            Debug.LogError("CanvasGroup not found"); 

        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape)){

            // Hiding the overlay restores normal time, while showing it makes the panel visible
            // and clickable and stops time-scaled updates by setting the time scale to zero.
            if(canvasGroup.interactable == true){

                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;

                canvasGroup.alpha = 0f;

                Time.timeScale = 1f;

            }else if(canvasGroup.interactable == false){

                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;

                canvasGroup.alpha = 1f;

                Time.timeScale = 0f;

            }

        } 
    }
}
