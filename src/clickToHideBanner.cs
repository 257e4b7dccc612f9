/*
 * On click, hides the banner through the AdmobVNTIS component on AdmobVNTISObject.
 */
using UnityEngine;


public class clickToHideBanner : MonoBehaviour {
	AdmobVNTIS admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobvntis.hideBanner ();
	}
}
