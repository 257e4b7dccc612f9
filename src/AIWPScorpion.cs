/*
 * Walks the NPC object through this object's child transforms named "wp" and pauses at each one
 * for pauseDuration. While it walks, the Animator bool "move" is true. Start collects the
 * waypoints once. Update decides from currentWaypoint whether to patrol, restart or turn back.
 * patrol steers toward the current point and moves the index on once the pause has passed. With
 * PingPongWay set, the index runs back down the list instead of restarting at zero.
 */
using UnityEngine;
using System;
using System.Collections;

public class AIWPScorpion : MonoBehaviour
{
    public GameObject NPC;
    public bool PingPongWay;

    public bool loop = true;
    public float dampingLook = 6.0f;

    public float pauseDuration = 2.0f;
    private float curTime;

    public float patrolSpeed = 30.0f;
    private int currentWaypoint;

    /// <summary>
    /// Waypoints are kept in hierarchy order. Start reads gs[0], so at least one child named wp
    /// must exist, or the indexing throws.
    /// </summary>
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
        }

        Vector3 spawn_place = ((Transform)gs[0]).position;
        spawn_place.z = -1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // The index reaches -1 only after walking back past the first point, and it then resumes
        // forward from 0. With 3 points and ping-pong the order is 0, 1, 2, then 3 turns back to 2
        // going down, then 1, 0, -1, and then 0 forward again.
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

        Vector3 destPosition = ((Transform)gs[currentWaypoint]).position;
        destPosition.z = NPC.transform.position.z;
        Vector3 toDestination = destPosition - NPC.transform.position;

        //direction and distance of next position.
        if (toDestination.magnitude < 0.2f)
        {
            //reached
            if (curTime == 0)
            {
                curTime = Time.time;
                //hunter takes some breath...
                NPC.GetComponent<Animator>().SetBool("move", false);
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

                NPC.GetComponent<Animator>().SetBool("move", false);
            }
        }
        else
        {
            NPC.transform.up = toDestination;

            // The NPC steps patrolSpeed*0.001 units per frame, not scaled by frame time, so the
            // default 30 moves 0.03 units a frame.
            NPC.transform.position = NPC.transform.position + (toDestination.normalized * (patrolSpeed * 0.001f));
            NPC.GetComponent<Animator>().SetBool("move", true);
        }
    }
}
