/*
 * On click, shows the banner and writes 30% of the screen width and height to guiText.
 */
using UnityEngine;


public class clickToShowBanner : MonoBehaviour {
	AdmobVNTIS admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobvntis.showBanner ();
		// On a 1280x720 screen this shows "384 216".
		guiText.text = (0.3*Screen.width)+" "+ (0.3*Screen.height);
	}
}
