using UnityEngine;

public class WaterCollision : MonoBehaviour
{
    public GameObject obj;
    public Material onFire;
    public Material extinguished;
    private MeshRenderer newMesh;

    /// <summary>
    /// This static flag is shared by every instance. Any particle hit sets it, and it stays true
    /// until a LateUpdate clears it that frame.
    /// </summary>
    public static bool particleCollision;
    

    // Start is called before the first frame update
    void Start()
    {
        newMesh = obj.GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // OnParticleCollision is called when a particle hits a collider.
    void OnParticleCollision(GameObject other)
    {
        particleCollision = true;

        // The tag checked belongs to obj, not to this GameObject.
        if (obj.tag == "wall")
        {
            Debug.Log("test");
            newMesh.material = extinguished;
        }
    }

    // LateUpdate is called after all Update functions have been called.
    void LateUpdate()
    {
        particleCollision = false;
    }
}
