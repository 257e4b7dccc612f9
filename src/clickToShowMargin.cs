/*
 * On click, sets the banner margins to 0.3 and 0.3 through the AdmobVNTIS component on
 * AdmobVNTISObject.
 */
using UnityEngine;


public class clickToShowMargin : MonoBehaviour {
	AdmobVNTIS admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobvntis.setMargins (0.3f,0.3f);
	}
}
