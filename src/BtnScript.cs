using UnityEngine;

/// <summary>
/// Read once when the component is created.
/// </summary>
public class BtnScript : MonoBehaviour {
	private 
	RuntimePlatform platform = Application.platform;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// check if any form of touch if the platform is android, ios, or windows phone 8
		if( platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer ||
		    platform == RuntimePlatform.WP8Player )
		{
			// checks all the touches. Good for multi-touch screens.
			if(Input.touchCount > 0)
			{
				// Every began or moved touch is tested, so dragging over the button re-triggers
				// press each frame.
				for(int i = 0; i < Input.touchCount; i++)
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began ||
					   Input.GetTouch(i).phase == TouchPhase.Moved )
					{
						checkTouch(Input.GetTouch(i).position);
					}
					
					else if(Input.GetTouch(i).phase == TouchPhase.Canceled ||
					        Input.GetTouch(i).phase == TouchPhase.Ended )
					{
						checkTouchReleased(Input.GetTouch(i).position);
					}
				}
			}	
		}//if android, ios, or WP8
		else // else check if left mouse button has been pressed
		{
			// The mouse presses only on the frame the button goes down.
			if(Input.GetMouseButtonDown(0))
			{
				checkTouch(Input.mousePosition);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				checkTouchReleased(Input.mousePosition);
			}//if GetMouseButtonDown && GetMouseButtonUp
		}// Mouse
	}
	/// <summary>
	/// OverlapPoint returns one collider, so another collider at that point keeps the button from
	/// pressing.
	/// </summary>
	void checkTouch(Vector3 pos){
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		Collider2D hit = Physics2D.OverlapPoint (touchPos);

       // if it's Button...
	    if (hit != null && hit.transform.gameObject == gameObject) {
			GetComponent<Animator>().SetTrigger("press");
			// Clears a leftover release trigger so it can't fire straight after press.
			GetComponent<Animator>().ResetTrigger("release");
		}
	}
	/// <summary>
	/// Every release plays the release animation, wherever it happened; pos is not checked.
	/// </summary>
	void checkTouchReleased(Vector3 pos){
		GetComponent<Animator>().SetTrigger("release");
	}
}
