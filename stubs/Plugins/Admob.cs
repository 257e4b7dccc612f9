// Stand-in for the two AdMob plug-ins (AdmobVNTIS with its interstitial, AdmobMIRETRA's
// interstitial): no ad is loaded and no network is reached; each call prints what the banner or
// the interstitial now does.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	bool shown;
	float marginX, marginY;
	Rules[] rules = new Rules[0];

	public void showBanner() { shown = true; Print(); }

	public void hideBanner() { shown = false; Print(); }

	public void setMargins(float x, float y) { marginX = x; marginY = y; Print(); }

	public void setRules(Rules[] newRules, int count) { rules = newRules[..count]; Print(); }

	void Print() {
		Debug.Log("AdMob banner: " + (shown ? "shown" : "hidden") + ", margins " + marginX + " " + marginY + ", rules " + string.Join(" ", rules));
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public void showInterstitial() { Debug.Log("AdMob interstitial: shown"); }
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour {
}
