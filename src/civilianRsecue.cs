/*
 * Moves a civilian toward a waypoint with a NavMeshAgent. When the player presses H within 5
 * units, it is sent to the outside point, marked rescued once and counted in WinController.
 */
using UnityEngine;
using UnityEngine.AI;
[RequireComponent(typeof(NavMeshAgent))]
public class civilianRsecue : MonoBehaviour
{
    NavMeshAgent agent;
    Animator animator;
    public GameObject[] waypoints;
    public GameObject outside;
    public GameObject player;
    float distance;
    public bool rescued;
    int currentWaypoint = -1;
  
    void setNextWaypoint()
    {     
        
        if (waypoints.Length == 0)
        {
            Debug.LogError("waypoints list is empty");
            return;
        }
        // The index wraps around. From -1 the first call gives 0, and with 3 waypoints later calls
        // would give 1, 2, 0. Only Start calls this here.
        currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
        agent.SetDestination(waypoints[currentWaypoint].transform.position);
    }

    void Start()
    {
        rescued = false;
        gameObject.SetActive(true);
        agent = GetComponent<NavMeshAgent>();
        setNextWaypoint();
    }
    public bool getRescue()
    {
        return rescued;
    }
    void Update()
    {
        distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
        if(Input.GetKeyDown(KeyCode.H) && distance < 5 && !rescued)
        {
            agent.SetDestination(outside.transform.position);
            rescued = true;
            Debug.Log(rescued);
            WinController.civilianCounter++;
        }
       
    }
}
