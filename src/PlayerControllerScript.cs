/*
 * Drives the player from Input System move events: the vertical axis moves along the local forward
 * axis and the horizontal axis turns at a fixed rate. Forward movement is frozen while the
 * animator plays Heal or Axe, and hitting a wall plays a sound and sets a contact flag.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerControllerScript : MonoBehaviour
{

    public float speed = 10.0f;
    public float rotationSpeed = 100.0f;
    private Rigidbody rb;
    private Animator anim;
    private float movementX;
    private float movementY;
    private bool wall_collision;

    private AudioSource breakAudio;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Needs at least three AudioSource components, and the third one is the wall sound.
        breakAudio = GetComponents<AudioSource>()[2];
        anim = GetComponent<Animator>();
    }

    void OnMove(InputValue movementValue)
    {
        Vector2 movementVector = movementValue.Get<Vector2>();

        movementX = movementVector.x;
        movementY = movementVector.y;

    }

    void FixedUpdate()
    {
        Vector3 movement = new Vector3(0.0f, 0.0f, movementY);
        // Normalizing makes any nonzero stick push move at full speed: a movementY of 0.3 becomes
        // 1, while zero stays zero.
        movement.Normalize();

        AnimatorStateInfo currTransition = anim.GetCurrentAnimatorStateInfo(0);
        if (currTransition.IsName("Heal") || currTransition.IsName("Axe"))
        {
            movement = Vector3.zero;
            movement.Normalize();

        }


        // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed 10 with a 0.02 s step
        // moves 0.2 units.
        transform.Translate(movement * speed * Time.deltaTime);
        // Turning uses only the sign of movementX and still happens during Heal or Axe.
        if (movementX > 0)
        {
            transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
        }
        else if (movementX < 0)
        {
            transform.Rotate(Vector3.up, -1 * rotationSpeed * Time.deltaTime);
        }


    }

 

     void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("OnFire")){
            other.gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);


        }
    }
 

    void OnCollisionEnter(Collision other){
        if(other.gameObject.tag == "wall"){
            Debug.Log("wall collision detected");
            breakAudio.Play();
            wall_collision = true;
            
        }
    }

    void OnCollisionExit(Collision other){
        if(other.gameObject.tag == "wall"){
            wall_collision = false;
            
        }
    }
   
}
