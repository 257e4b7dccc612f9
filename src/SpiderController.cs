/*
 * Lets the object attack a scorpion that touches it, at most once until a two-second cooldown
 * passes or the scorpion leaves. It also swaps its layer like other enemies near insight_mask
 * colliders.
 */
using UnityEngine;

public class SpiderController : MonoBehaviour {

    public float speed = 0;
	public GameObject spider_web;
	private bool isCollided;
	private float timeCollided;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( isCollided ) {
			// Clears the cooldown two seconds after the hit.
			if(Time.time - timeCollided > 2) {
				timeCollided = Time.time;
				isCollided = false;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "scorpion" && !isCollided ) {
			isCollided = true;
			timeCollided = Time.time;
			
			GetComponent<Animator> ().SetTrigger ("attack");

			Quaternion newRot= transform.rotation;
			Vector3 targetPos = col.gameObject.transform.position;

			Vector3 distance = targetPos - gameObject.transform.position;
			distance = distance.normalized;

			// With forward fixed on z and up set to the direction, the object's up axis points at
			// the scorpion; the web is spawned with the same rotation.
			newRot= Quaternion.LookRotation(Vector3.forward , distance);
			transform.rotation = newRot;

			col.gameObject.GetComponent<ScorpMove>().decHealthSpiderAtk();

			Instantiate(spider_web , transform.position , newRot);
		}
	}
	void OnTriggerStay2D(Collider2D col) {
		if( col.tag == "insight_mask") {
            gameObject.layer = LayerMask.NameToLayer("enemy_insight");
		}
	}
	
	void OnTriggerExit2D(Collider2D col) {
		if(col.gameObject.tag == "scorpion" && isCollided )
		{
			isCollided = false;
		}
		if( col.tag == "insight_mask") {
			gameObject.layer = LayerMask.NameToLayer("enemy_outsight");
		}
	}
}
