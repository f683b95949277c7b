/*
 * Breaks a door into physics cubes once the player comes near. Update checks the player's distance
 * to an activation point each frame. Main then replaces this object with a grid of falling cubes
 * and destroys it.
 */
using UnityEngine;

public class break_door : MonoBehaviour
{
  
     public GameObject player;
    public GameObject doorBreachActivePoint;
    float Activedistance;
    public int doorPerPixel = 3;
    public float delay = 1f;
    public float force = 300f;
    public float radius = 2f;
    /// <summary>
    /// Keeps Main from spawning a second grid if it runs again before the destroyed door is gone.
    /// </summary>
    bool once = true;

    // Start is called before the first frame update
    void Start()
    {
    }

  
  
    void Main()
    {
        if (once)
        {
            for (int i = 0; i < doorPerPixel; i++)
            {
                for (int j = 0; j < doorPerPixel; j++)
                {
                    for (int k = 0; k < doorPerPixel; k++)
                    {
                        CreateCube(new Vector3(i, j, k));
                    }
                }
            }
            once = false;
            Destroy(gameObject);
        }
    }
    void CreateCube(Vector3 coordinates)
    {
        GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        cube.GetComponent<Renderer>().material = GetComponent<Renderer>().material;
        cube.transform.localScale = transform.localScale / doorPerPixel;
        // This is the center of the corner cube. For example, a door of scale (3,6,0.3) at the
        // origin with doorPerPixel 3 gives cubes of (1,2,0.1) starting at (-1,-2,-0.1).
        Vector3 startPosition = transform.position - transform.localScale / 2 + cube.transform.localScale / 2;
        cube.transform.position = startPosition + Vector3.Scale(coordinates, cube.transform.localScale);
        cube.AddComponent<Rigidbody>();
        

    }
    void Update()
    {
        Activedistance = Vector3.Distance(player.transform.position, doorBreachActivePoint.transform.position);
        if (Activedistance < 2)
        {
            Invoke("Main", 0);
        }
    }
}
