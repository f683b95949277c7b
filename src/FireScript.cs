using UnityEngine;

public class FireScript : MonoBehaviour
{
    private AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
       // Returns null if no AudioSource is attached here.
       source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
