/*
 * On click, applies two layout rules to the banner, left alignment and vertical centring. The
 * count passed to setRules matches the array length.
 */
using UnityEngine;


public class clickToShowRules : MonoBehaviour {
	AdmobVNTIS admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		AdmobVNTIS.Rules[] myrules = { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT,AdmobVNTIS.Rules.CENTER_VERTICAL };
		admobvntis.setRules (myrules,2);
	}
}
