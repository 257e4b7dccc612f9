using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a copy of NPC at wpGroup's first "wp" child and pushes it between waypoints with physics
/// forces. Looping always wraps to index 0.
/// </summary>
public class AI_WayPoint : MonoBehaviour
{

    public GameObject NPC;
    public GameObject wpGroup;

    public bool loop = true;
    public float dampingLook = 6.0f;

    public float pauseDuration;

    private float curTime;
    public float patrolSpeed = 300.0f;
    private int currentWaypoint;

    private GameObject newObj;
    private ArrayList gs = new ArrayList();

    // Use this for initialization
    void Start()
    {
        foreach (Transform child in wpGroup.transform)
        {
            if (child.name == "wp")
            {
                gs.Add(child);
            }
        }//foreach

        Vector3 spawn_place = ((Transform)gs[0]).position;
        spawn_place.z = -1f;

        Quaternion _rotation = NPC.transform.rotation;
        //spawn the hunter...
        NPC = (GameObject)Instantiate(NPC, spawn_place, _rotation);
        if (NPC.gameObject.tag == "Worm")
            patrolSpeed = NPC.GetComponent<WormController>().speed;

    }
    // Update is called once per frame
    void Update()
    {
        // Once the spawned NPC is gone, this controller and its waypoint group remove themselves.
        if (NPC == null)
        {
            Destroy(this.gameObject);
            Destroy(wpGroup.gameObject);
        }

        if (currentWaypoint < gs.Count)
        {
            patrol();
        }

        else if (loop)
        {
            currentWaypoint = 0;
        }
    }

    void patrol()
    {
        if (NPC == null) {
            return;
        }

        // Re-read every step so changes to WormController.speed apply while patrolling.
        if (NPC.gameObject.tag == "Worm") {
            patrolSpeed = NPC.GetComponent<WormController>().speed;
        }

        Vector3 destPosition = ((Transform)gs[currentWaypoint]).position;
        destPosition.z = NPC.transform.position.z; //otherwise, due to destPosition being below transform.position if calc'ed directly (since z = -1 and z = 0, giving X, +Y, -Z).
        Vector3 toDestination = destPosition - NPC.transform.position;

        //direction and distance of next position.
        if (toDestination.magnitude < 0.2f)
        {
            //reached
            if (curTime == 0)
            {
                curTime = Time.time;
                //hunter takes some breath...
            }

            // With pauseDuration left at 0, the next waypoint is chosen on the arrival frame.
            if ((Time.time - curTime) >= pauseDuration)
            {
                //back to patrolling...
                currentWaypoint++;
                curTime = 0;
            }
        }
        else
        {
            NPC.transform.up = toDestination;

            // A push, not a move: the resulting speed depends on the Rigidbody2D's mass and drag.
            NPC.GetComponent<Rigidbody2D>().AddForce(toDestination.normalized * patrolSpeed);
        }
    }
}
