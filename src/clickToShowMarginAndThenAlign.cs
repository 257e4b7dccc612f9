/*
 * On click, sets the banner margins to 0.1 and 0, then applies one layout rule that aligns the
 * banner to its parent's bottom.
 */
using UnityEngine;


public class clickToShowMarginAndThenAlign : MonoBehaviour {
	AdmobVNTIS admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobvntis.setMargins (0.1f,0f);
		AdmobVNTIS.Rules[] myrules = { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM };
		admobvntis.setRules (myrules,1);
	}
}
