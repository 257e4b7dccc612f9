/*
 * Keeps four flags that are true while this object overlaps the trigger colliders named for the
 * bottom, left, right and top borders. CameraFollow reads these flags.
 */
using UnityEngine;

public class BorderCollided : MonoBehaviour {
	/*	SET FALSE UNLESS IT TRIGGERS */
	public bool triggerL = false;
	public bool triggerR = false;
	public bool triggerT = false;
	public bool triggerB = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "border_bot_l_trig") {
			triggerB = true;
		}

		if (col.gameObject.name == "border_left_trig") {
			triggerL = true;
		}

		if (col.gameObject.name == "border_right_trig") {
			triggerR = true;
		}

		if (col.gameObject.name == "border_top_trig") {
			triggerT = true;
		}
		return;

	}	
	/// <summary>
	/// Exit clears only the flag that matches the collider's name, so each flag follows entry into
	/// and exit from its own border trigger.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.name == "border_bot_l_trig") {
			triggerB = false;
		}
		
		if (col.gameObject.name == "border_left_trig") {
			triggerL = false;
		}
		
		if (col.gameObject.name == "border_right_trig") {
			triggerR = false;
		}
		
		if (col.gameObject.name == "border_top_trig") {
			triggerT = false;
		}
		return;
	}
	
}
