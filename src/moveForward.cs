using UnityEngine;

public class moveForward : MonoBehaviour
{

    public Rigidbody rb;
    public float m_Speed = 5f;

    // Start is called before the first frame update
    void Start()
    {
    }


    /// <summary>
    /// Moves in world x/z from the Horizontal and Vertical axes; in FixedUpdate, Time.deltaTime
    /// gives the fixed step.
    /// </summary>
    void FixedUpdate()
    {
        Vector3 v_input = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        rb.MovePosition(transform.position + v_input * Time.deltaTime * m_Speed);
    }
}
