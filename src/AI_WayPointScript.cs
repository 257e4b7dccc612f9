/*
 * Spawns a copy of the NPC prefab at the first "wp" child of this object and walks it through
 * those waypoints with a pause at each. With PingPongWay it runs back and forth; otherwise it
 * restarts at zero. The walking speed is taken from a worm, snake or spider controller on the
 * copy. Once the copy is destroyed, Update removes this object and wpGroup.
 */
using UnityEngine;
using System;
using System.Collections;

public class AI_WayPointScript : MonoBehaviour
{

    public GameObject NPC;
    public GameObject wpGroup;
    public bool PingPongWay;

    public bool loop = true;
    public float dampingLook = 6.0f;

    public float pauseDuration;

    private float curTime;
    public float patrolSpeed = 3.0f;
    private int currentWaypoint;

    private GameObject newObj;
    private ArrayList gs = new ArrayList();
    private bool pingpongDec;

    void Start()
    {
        foreach (Transform child in transform)
        {
            if (child.name == "wp")
            {
                gs.Add(child);
            }
        }//foreach

        Vector3 spawn_place = ((Transform)gs[0]).position;
        spawn_place.z = -1.0f;

        Quaternion _rotation = NPC.transform.rotation;
        // From here on, NPC holds the spawned copy, so every later check and move works on the
        // copy and not on the assigned prefab.
        NPC = (GameObject)Instantiate(NPC, spawn_place, _rotation);
        WormController worm_controller = NPC.GetComponent<WormController>();
        SnakeController snake_controller = NPC.GetComponent<SnakeController>();
        SpiderController spider_controller = NPC.GetComponent<SpiderController>();
        // Speed comes from the first controller found, checked in the order worm, snake, spider.
        // If none is found, the inspector value stays.
        if (worm_controller != null) {
            patrolSpeed = worm_controller.speed;
        } else if (snake_controller != null) {
            patrolSpeed = snake_controller.speed;
        } else if (spider_controller != null) {
            patrolSpeed = spider_controller.speed;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Unity reports a destroyed object as null. Once the copy is gone, this object and the
        // waypoint group are destroyed, and the return stops the rest of this frame from running.
        if (NPC == null) {
            Destroy(this.gameObject);
            Destroy(wpGroup.gameObject);
            return;
        }

        // The index reaches -1 only after walking back past waypoint 0, and it then turns forward
        // again. When the index passes the end with PingPongWay set, it steps back to the last
        // index and counts down.
        if (currentWaypoint < 0)
        {
            currentWaypoint++;
            pingpongDec = false;
        }

        else if (currentWaypoint < gs.Count)
        {
            patrol();
        }

        else if (loop)
        {
            if (!PingPongWay)
            {
                currentWaypoint = 0;
            }
            else
            {
                pingpongDec = true;
                currentWaypoint--;
            }
        }
    }

    void patrol()
    {
        if (NPC == null) {
            return;
        }

        // The worm's speed is read again every frame, so a change on its controller takes effect
        // while it patrols.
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
                // A curTime of 0 means "not waiting". The arrival time is stored only on the first
                // frame within 0.2 units, and setting it back to 0 below prepares the next pause.
                curTime = Time.time;
                //hunter takes some breath...
            }

            if ((Time.time - curTime) >= pauseDuration)
            {
                if (pingpongDec)
                {
                    currentWaypoint--;
                }
                else
                {
                    currentWaypoint++;
                }
                //back to patrolling...
                curTime = 0;
            }
        }
        else
        {
            NPC.transform.up = toDestination;

            // The NPC moves patrolSpeed*0.001 units per frame, not scaled by frame time. The
            // default of 3 gives 0.003 units a frame.
            NPC.transform.position = NPC.transform.position + (toDestination.normalized * (patrolSpeed * 0.001f));
        }
    }
}
