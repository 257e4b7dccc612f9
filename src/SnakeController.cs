/*
 * Moves this object between the enemy_insight and enemy_outsight layers as it enters, stays in or
 * leaves colliders tagged insight_mask, and notes the time of entry.
 */
using UnityEngine;

public class SnakeController : MonoBehaviour 
{
    public float speed = 0;
	private bool isOnTrigger;
	private float curTime;
	// Use this for initialization
	void Start () 
	{
		curTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isOnTrigger) {
			if( (Time.time - curTime) > 0.05 ) {
			}
		}

	}
	void OnTriggerEnter2D(Collider2D col) {
		if( col.tag == "insight_mask") {
			isOnTrigger = true;
			curTime = Time.time;
            gameObject.layer = LayerMask.NameToLayer("enemy_insight");
		}
	}
	/// <summary>
	/// Stay sets the layer again on each physics step while the colliders overlap.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		if( col.tag == "insight_mask") {
            gameObject.layer = LayerMask.NameToLayer("enemy_insight");
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if( col.tag == "insight_mask") {
            gameObject.layer = LayerMask.NameToLayer("enemy_outsight");
		}
	}
}
