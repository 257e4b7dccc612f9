/*
 * Moves this object to the enemy_insight layer when it enters a collider tagged insight_mask, and
 * back to enemy_outsight on exit or timeout.
 */
using UnityEngine;

public class InsightCheckController : MonoBehaviour {

    private bool isOnTrigger;
    private float curTime;


    // Use this for initialization
	void Start () {
        curTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // An entry holds for only 0.05 seconds. After that the object falls back to
        // enemy_outsight, even while still inside the mask, until another enter event.
        if (isOnTrigger && Time.time - curTime > 0.05f)
        {
            isOnTrigger = false;
            Debug.Log("KKKKKKK exit insight mask " + LayerMask.NameToLayer("enemy_insight"));
            gameObject.layer = LayerMask.NameToLayer("enemy_outsight");
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "insight_mask") 
        {
            isOnTrigger = true;
            // Restarting the timer on each enter extends the insight period.
            curTime = Time.time;

            Debug.Log("KKKKKKK enter insight mask " + LayerMask.NameToLayer("enemy_insight") + " name " + name);
            gameObject.layer = LayerMask.NameToLayer("enemy_insight");
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "insight_mask")
        {
            Debug.Log("KKKKKKK exit insight mask " + LayerMask.NameToLayer("enemy_insight"));
            gameObject.layer = LayerMask.NameToLayer("enemy_outsight");
        }
    }
}
