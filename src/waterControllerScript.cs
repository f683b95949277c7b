/*
 * Rotates this object from a Vector3 input action. The Rotate action's callbacks store or clear
 * the latest value, and FixedUpdate turns that stored vector into an Euler angle change each
 * physics step.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class waterControllerScript : MonoBehaviour
{
    WaterInputAction waterControl;
    Vector3 rotationVector = Vector3.zero;

    public float rotationSpeed;
    // Start is called before the first frame update
    void Awake()
    {
        // Created in Awake because OnEnable, which runs after Awake, subscribes to its actions.
        waterControl = new WaterInputAction();
        rotationSpeed = 20f;
    }

    public void setDisable()
    {
        gameObject.SetActive(false);
    }
    public void setEnable()
    {
        gameObject.SetActive(true);
    }

    void OnEnable()
    {
        waterControl.Enable();
        waterControl.Water.Rotate.performed += onMove;
        waterControl.Water.Rotate.canceled += onMovementCancelled;

    }   

    void OnDisable()
    {
        waterControl.Disable();
        waterControl.Water.Rotate.performed -= onMove;
        waterControl.Water.Rotate.canceled -= onMovementCancelled;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // Input y tilts around x with its sign flipped, and x turns around y. A full input at
        // speed 20 gives 20 degrees per second.
        gameObject.transform.eulerAngles += new Vector3(-rotationVector.y * rotationSpeed, rotationVector.x * rotationSpeed, rotationVector.z * rotationSpeed) * Time.deltaTime;

    }

    void onMove(InputAction.CallbackContext value)
    {
        rotationVector = value.ReadValue<Vector3>();

    }

    void onMovementCancelled(InputAction.CallbackContext value)
    {
        rotationVector = Vector3.zero;
    }
}
