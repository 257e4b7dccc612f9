/*
 * On click, shows the interstitial through the AdmobVNTIS_Interstitial component that Start finds
 * on AdmobVNTISInterstitialObject.
 */
using UnityEngine;


public class clicktoloadinterstitial : MonoBehaviour {
	AdmobVNTIS_Interstitial admobvntis;
	// Use this for initialization
	void Start () {
		admobvntis = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
	}
	
	void OnMouseDown() {
		admobvntis.showInterstitial ();
	}
}
