using UnityEngine;

/// <summary>
/// Polls legacy Input each frame. It exposes smoothed Forward/Turn and one-frame button flags, and
/// switches between axe and water gun.
/// </summary>
public class CharacterInputController : MonoBehaviour
{
public GameObject axe;
public GameObject waterGun;
private bool switching = false;
/// <summary>
/// True means the axe is out. Door breaking and tank drain read this.
/// </summary>
public bool weapon = false;
public string Name = "Jordan Q Sample";
public bool InputMapToCircular = true;
public float forwardInputFilter = 5.0f;
public float turnInputFilter = 5.0f;
private float forwardSpeedLimit = 1.0f;
public float Forward { get; private set; }
public float Turn { get; private set; }
public bool Action { get; private set; }
public bool Jump { get; private set; }
public bool Axe { get; private set; }
public bool Heal { get; private set; }
public bool Gun { get; private set; }
private float filteredForwardInput = 0f;
private float filteredTurnInput = 0f;

private waterControllerScript waterSpray;

  void Start() {
      // The water controller must be child index 5. WaterSprayController relies on the same index.
      waterSpray = gameObject.transform.GetChild(5).GetComponent<waterControllerScript>();
  }


void FixedUpdate(){
  // Reset every physics step. It is set again on Tab.
  switching = false;
}

  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Tab)) {
      switching = true;
      // Tab swaps tools. Showing the gun enables spraying and showing the axe disables it.
      if (axe.activeInHierarchy) {
        axe.SetActive(false);
        waterGun.SetActive(true);
        weapon = false;
        waterSpray.setEnable();
      }
      else {
        waterGun.SetActive(false);
        axe.SetActive(true);
        weapon = true;
        waterSpray.setDisable();

      }
    }
    if (Input.GetKeyDown(KeyCode.T)) {

      // T toggles spraying only while the gun is visible, based on the spray object's active
      // state.
      if (waterGun.activeInHierarchy) {
      if (waterSpray.gameObject.activeInHierarchy) {
        waterSpray.setDisable();
       }
       else {
        Debug.Log("I am press T");
        waterSpray.setEnable();
       }
      }
    }
        // Every frame, update the values in this component
    float horizontalInput = Input.GetAxisRaw("Horizontal");
    float verticalInput = Input.GetAxisRaw("Vertical");
    // Check whether to maximize input on
    // diagonal movement so both axes sum to 1
   
        if (InputMapToCircular) {
            // Keeps diagonals inside a circle: raw (1,1) becomes (0.707, 0.707). Both use the
            // raw values.
            float rawHorizontalInput = horizontalInput;
            horizontalInput *= Mathf.Sqrt(1 - 0.5f * (verticalInput * 
                                                      verticalInput));
            verticalInput *= Mathf.Sqrt(1 - 0.5f * (rawHorizontalInput * 
                                                    rawHorizontalInput));
        }
        if(Input.GetKey(KeyCode.Q)){

            // Q/E override the turn axis at half strength after the mapping.
            horizontalInput = -0.5f; 
          
        }else if(Input.GetKey(KeyCode.E)){
            horizontalInput = 0.5f;
        }
        // Filter raw forward and turn input values
        filteredForwardInput = Mathf.Clamp(Mathf.Lerp(filteredForwardInput ,
                                                      verticalInput, 
                                                      Time.deltaTime * 
                                                      forwardInputFilter), 
                                           -forwardSpeedLimit , 
                                           forwardSpeedLimit);
        // Lerp closes deltaTime*filter of the gap per frame. At 60 fps with filter 5 that is about
        // 8%, and Lerp clamps t to 1 on long frames. Forward is also limited to ±1.
        filteredTurnInput = Mathf.Lerp(filteredTurnInput , horizontalInput , 
                                       Time.deltaTime * turnInputFilter);
        // Pass raw forward and turn input values to generic Input class

        Forward = filteredForwardInput;
        // Jump, Axe, Gun and Heal below are true only on the press frame. Axe and Gun both follow
        // Fire1.
        Turn = filteredTurnInput;
        // Pass raw jump input through from Unity to generic Input class
        Jump = Input.GetButtonDown("Jump");
        // Pass axe primary attack fire input through from Unity to generic Input class
        Axe = Input.GetButtonDown("Fire1");
        // Pass gun fire input through from Unity to generic Input class
        Gun = Input.GetButtonDown("Fire1");
        // Pass heal input through from Unity to generic Input class
        Heal = Input.GetButtonDown("Fire2");



  }
    public bool getWeapon(){
        return weapon;
    }
}
