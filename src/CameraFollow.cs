/*
 * Each frame, pulls the cameraFollow object toward this object's x and y while keeping its own z,
 * and resets its rotation. Movement along an axis is skipped when the object's BorderCollided
 * flags block that direction.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject cameraFollow;

	private Vector3 lastPos;

	float dampLerp = 2.0f;

	// Use this for initialization
	void Start () {
		lastPos = transform.position;
		}
	
	// Update is called once per frame
	void Update () {
		if (cameraFollow != null) {

			lastPos.x = this.transform.position.x;
			lastPos.y = this.transform.position.y;

			float diffX = this.transform.position.x - cameraFollow.transform.position.x;
			float diffY = this.transform.position.y - cameraFollow.transform.position.y;
			
			Vector3 myVector = new Vector3(cameraFollow.transform.position.x,
			                                     cameraFollow.transform.position.y,
			                                     cameraFollow.transform.position.z);

			float LposX = 0.0f;
			float LposY = 0.0f;

			// A negative diffX means this object lies to the left, so the move is skipped while
			// the left border is touched. The right border works the same way.
			if ( (diffX < 0 && !cameraFollow.GetComponent<BorderCollided>().triggerL) || (diffX > 0 && !cameraFollow.GetComponent<BorderCollided>().triggerR) )
			{
				// Lerp closes Time.deltaTime*2 of the gap each frame. At 60 fps that is about
				// 3.3%, so a 10-unit gap shrinks by about 0.33.
				LposX = Mathf.Lerp(cameraFollow.transform.position.x, this.transform.position.x, Time.deltaTime*dampLerp);
				myVector = new Vector3( LposX,
				                       cameraFollow.transform.position.y,
				                      cameraFollow.transform.position.z);
			}
			
			// The same check is made on y: a positive diffY means this object lies above, and that
			// move is blocked by the top flag.
			if ( (diffY > 0 && !cameraFollow.GetComponent<BorderCollided>().triggerT) || (diffY < 0 && !cameraFollow.GetComponent<BorderCollided>().triggerB) )
			{
				
				LposY = Mathf.Lerp(cameraFollow.transform.position.y, this.transform.position.y, Time.deltaTime*dampLerp);
				myVector = new Vector3(myVector.x,
				                       LposY,
			                           cameraFollow.transform.position.z);
			}

			cameraFollow.transform.position = myVector;
			cameraFollow.transform.rotation = Quaternion.identity;
			
			
		}
	}
}
