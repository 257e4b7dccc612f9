// Stand-in for EasyTouch's EasyJoystick and EasyButton: the joystick only holds its speed and
// whether it is enabled; the button raises On_ButtonUp when the mouse or a touch is released over
// its object.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public Vector2 speed;
	public bool enable = true;
}

public class EasyButton : MonoBehaviour {
	public delegate void ButtonUpHandler(string buttonName);

	public static event ButtonUpHandler On_ButtonUp;

	void Update() {
		if (Input.GetMouseButtonUp(0) && Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)) == GetComponent<Collider2D>() && On_ButtonUp != null) {
			On_ButtonUp(name);
		}
	}
}
