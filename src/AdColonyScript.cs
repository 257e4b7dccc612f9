/*
 * Sets up the rewarded video ad SDK. When a reward result reports success, one skip is added
 * through the SkipCnt component on the scene object named SkipCnt.
 */
using UnityEngine;

public class AdColonyScript : MonoBehaviour
{
    private GameObject skipCntObj;
    private SkipCnt skipCnt;

    // Use this for initialization
    void Start()
    {
        skipCntObj = GameObject.Find("SkipCnt");
        if (skipCntObj != null) {
            skipCnt = skipCntObj.GetComponent<SkipCnt>();
        }
        if (skipCnt == null) {
            Debug.Log("Cannot find 'dayCnt' script");
        }

        AdColony.Configure("1.0", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });

        // The callbacks are registered after Configure. The started and finished events only write
        // to the log.
        AdColony.OnVideoStarted = new AdColony.VideoStartedDelegate(this.OnVideoStarted);
        AdColony.OnVideoFinished = new AdColony.VideoFinishedDelegate(this.OnVideoFinished);
        AdColony.OnV4VCResult = new AdColony.V4VCResultDelegate(this.OnV4VCResult);
    }

    void OnVideoStarted()
    {
        Debug.Log("Ad playing.");
    }

    void OnVideoFinished(bool ad_shown)
    {
        Debug.Log("Ad finished.");
    }

    void OnV4VCResult(bool success, string name, int amount)
    {
        // Only a successful reward raises the skip count. The name and amount are not used.
        if (success) {
            skipCnt.incSkip();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
