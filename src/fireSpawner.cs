using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every 20 seconds clones the fire prefab 6 units along x or z from a randomly picked existing
/// fire.
/// </summary>
public class fireSpawner : MonoBehaviour
{
    public GameObject firePrefab; // Prefab of the fire object
    List<GameObject> fires = new List<GameObject>(); // List to store the fire objects
    float distanceBetweenFires = 6f;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("fireSpawnerscript");
        // Find all objects with the "Fire" tag and add them to the list
        foreach (GameObject fire in GameObject.FindGameObjectsWithTag("Fire"))
        {
            // Only fires tagged when the scene starts are collected; later spawns are added by
            // spawnRandomFire itself.
            fires.Add(fire);
        }

        // Invoke the spawnRandomFire function every 20 seconds starting at 0 seconds
        InvokeRepeating("spawnRandomFire", 0f, 20f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void spawnRandomFire()
    {
        Debug.Log("SpawnRandomFire");
        Debug.Log(fires.Count);
        // With no tagged fires the list stays empty and no fire ever spawns.
        if (fires.Count != 0)
        
        {
            // Get a random object from the list of fires
            int randomIndex = Random.Range(0, fires.Count);
            // New fires join the pool, so spread can start from any of them; nothing stops two
            // fires landing on the same spot.
            GameObject randomFire = fires[randomIndex];

            // Get the position of the random object
            Vector3 randomPosition = randomFire.transform.position;

            // Generate a random direction
            int randomDirection = Random.Range(0, 4);

            // Modify the position based on the random direction
            switch (randomDirection)
            {
                case 0: // Up
                    randomPosition.x += distanceBetweenFires;
                    break;
                case 1: // Down
                    randomPosition.x -= distanceBetweenFires;
                    break;
                case 2: // Right
                    randomPosition.z += distanceBetweenFires;
                    break;
                case 3: // Left
                    randomPosition.z -= distanceBetweenFires;
                    break;
            }

            // Instantiate a new fire object at the modified position
            GameObject newFire = Instantiate(firePrefab, randomPosition, Quaternion.identity);

            // Add the new fire object to the list of fires
            fires.Add(newFire);
        }
    }
}
