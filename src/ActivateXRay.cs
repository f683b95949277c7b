/*
 * Temporarily swaps every material on each "xray"-tagged mesh for one see-through material when C
 * is released, then restores the arrays captured at startup. Start must run first, because it
 * fills both the object list and the dictionary of original materials that the coroutine reads
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateXRay : MonoBehaviour
{
    public Material seeThroughMaterial;
    public float changeDuration = 2.0f;
    public float revertDuration = 7.0f;

    private GameObject[] seeThroughObjects;
    private Dictionary<GameObject, Material[]> originalMaterials = new Dictionary<GameObject, Material[]>();

    void Start()
    {
        // Only objects that are active and tagged at startup are captured, so anything tagged
        // later is never swapped.
        seeThroughObjects = GameObject.FindGameObjectsWithTag("xray");
        foreach (GameObject obj in seeThroughObjects)
        {
            originalMaterials.Add(obj, obj.GetComponent<MeshRenderer>().materials);
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.C))
        {
            // Each release starts its own coroutine, so repeated presses run overlapping
            // coroutines instead of restarting the timer.
            StartCoroutine(XRayCoroutine());
        }
    }

    IEnumerator XRayCoroutine()
    {
        // Change shader and texture of specified objects
        foreach (GameObject obj in seeThroughObjects)
        {
            Material[] materials = obj.GetComponent<MeshRenderer>().materials;
            for (int i = 0; i < materials.Length; i++)
            {
                materials[i] = seeThroughMaterial;
            }
            obj.GetComponent<MeshRenderer>().materials = materials;
        }

        // Wait for the specified duration
        yield return new WaitForSeconds(changeDuration);

        // Revert back to original shader and texture
        foreach (GameObject obj in seeThroughObjects)
        {
            obj.GetComponent<MeshRenderer>().materials = originalMaterials[obj];
        }

        // Wait for the specified duration
        yield return new WaitForSeconds(revertDuration - changeDuration);
    }
}
