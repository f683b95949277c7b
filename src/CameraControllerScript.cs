/*
 * Places the camera behind and above the player every frame, after movement has run, and aims it
 * at a point above the player.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CameraControllerScript : MonoBehaviour
{
    public GameObject player;
    public float xSensitivity = 30.0f;
    public float ySensitivity = 30.0f;
    private Vector3 offset;

    private float xRotation;
    private float lookX;
    private float lookY;

    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position - player.transform.position;
    }

    void OnLook(InputValue lookVal)
    {
        Vector2 lookValues = lookVal.Get<Vector2>();
        lookX = lookValues.x;
        lookY = lookValues.y;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // With the player at the origin facing +z this gives (0, 0, -7.5), and the lift below
        // turns it into (0, 6, -7.5), aimed at (0, 4, 0).
        transform.position = player.transform.position - player.transform.forward * 7.5f;
        transform.LookAt(player.transform.position);
        transform.position = new Vector3(transform.position.x, transform.position.y + 6.0f, transform.position.z);
        transform.LookAt(player.transform.position + Vector3.up * 4.0f);

    }
}
