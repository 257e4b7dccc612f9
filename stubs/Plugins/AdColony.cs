// Stand-in for the AdColony plug-in: no video plays and no network is reached; ShowV4VC prints that
// it showed the rewarded video and reports it watched through the handlers the game set.
using UnityEngine;

public class AdColony {
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool ad_shown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	static string appId;
	static string[] zoneIds = new string[0];

	public static void Configure(string appVersion, string app_id, params string[] zone_ids) {
		appId = app_id;
		zoneIds = zone_ids;
	}

	public static bool ShowV4VC(bool popup, string zoneId) {
		Debug.Log("AdColony: showed a V4VC video of app " + appId + " in zone " + zoneId + " (configured zones: " + string.Join(", ", zoneIds) + ")");
		if (OnVideoStarted != null) {
			OnVideoStarted();
		}
		if (OnVideoFinished != null) {
			OnVideoFinished(true);
		}
		if (OnV4VCResult != null) {
			OnV4VCResult(true, zoneId, 1);
		}
		return true;
	}
}
