using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class playerDamageController : MonoBehaviour
{
    /// <summary>
    /// Static, so the value carries across scenes; Start resets it to 100 each time a level loads.
    /// </summary>
    public static float playerHealth = 100f;
    public float damagePerSecond = 1f; // The damage taken per second when colliding with the fire mesh object
    public float maxDamageTaken = 100f;
    public float minDamageTaken;
    private float damage;
    private float lastCollisionTime;
    Slider slider;
    public GameObject HealthUI;
    // Start is called before the first frame update
    void Start()
    {
        slider = HealthUI.transform.GetChild(0).GetComponent<Slider>();
        playerHealth = 100;
    }
    public void SetHealthUI(float health)
    {
        slider.value = health;
    }

    // Update is called once per frame
    void Update()
    {
        // A level whose name matches none of these four keeps running with health at or below
        // zero.
        if (playerHealth <= 0)
        {
            // Determine the current level
            string currentLevel = SceneManager.GetActiveScene().name;

            // Load the corresponding lose scene based on the current level
            if (currentLevel == "Level1")
            {
                SceneManager.LoadScene("LoseSceneLevel1");
            }
            if (currentLevel == "Level2")
            {
                SceneManager.LoadScene("LoseSceneLevel2");
            }
            if (currentLevel == "Level1-Hard")
            {
                SceneManager.LoadScene("LoseSceneLevel1-Hard");
            }
            if (currentLevel == "Level2-Hard")
            {
                SceneManager.LoadScene("LoseSceneLevel2-Hard");
            }

        }
        // The slider is refreshed every frame, so changes made outside the collision callbacks
        // still show.
        SetHealthUI(playerHealth);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "fireCollider")
        {
            Debug.Log("here");
            // Store the time of the collision
            lastCollisionTime = Time.time;
        }
    }
    /// <summary>
    /// Drains damagePerSecond per second of contact: at 1 per second, 100 health lasts 100 seconds
    /// of touching fire.
    /// </summary>
    private void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == "fireCollider")
        {
            Debug.Log("print this multiple time");

            // Subtract the damage from the player's health
            playerHealth -= damagePerSecond * Time.deltaTime;
            SetHealthUI(playerHealth);
        }
    }
    /// <summary>
    /// Runs only for trigger colliders, while damage comes from non-trigger collisions.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        // Reset the damage to 0 when the collision ends
        damage = 0;
        // Reset the last collision time to 0 when the collision ends
        lastCollisionTime = 0;
    }
}
