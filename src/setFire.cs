using UnityEngine;

/// <summary>
/// Five seconds in, spawns the fire prefab once at a random child of this object.
/// </summary>
public class setFire : MonoBehaviour
{
    GameObject FiredObject;   
    public GameObject fire;
    bool isFire;
    // Start is called before the first frame update
    void Start()
    {
        int numChildren = gameObject.transform.childCount;
        int randomIndex = Random.Range(0, numChildren);
        // Random.Range with ints excludes the top value, so this always picks a valid child; with
        // no children GetChild(0) throws.
        FiredObject = gameObject.transform.GetChild(randomIndex).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // Schedules a fresh Invoke every frame; isFire makes only the first call spawn a fire.
        Invoke("setFireOnObject", 5f);

    }

    void setFireOnObject()
    {
        if (!isFire)
        {
            GameObject newFire = Instantiate(fire);
            newFire.transform.position = FiredObject.transform.position;
            isFire = true;

        }
    }
}
