/*
 * Counts down from MaxTimeCnt in whole seconds and shows the rest as mm:ss. When it runs out it
 * calls failCall on LoseAnim's ResultScreen and then restarts.
 */
using UnityEngine;

public class TimeController : MonoBehaviour {

	private float timeCnt;
	private float curTime;
	public float MaxTimeCnt = 240f;
	private float lastTimeSec;

	// Use this for initialization
	void Start () {
		curTime = Time.time;
		lastTimeSec = curTime;
		timeCnt = MaxTimeCnt;
	}
	
	// Update is called once per frame
	void Update () {
		curTime -= Time.deltaTime;
		if( timeCnt <= 0 ) {
			timeCnt = MaxTimeCnt;
			lastTimeSec = curTime;

			GameObject.Find("LoseAnim").GetComponent<ResultScreen>().failCall();
		}
		// curTime falls by frame time, so this fires once more than a second has passed since the
		// last tick; for example, timeCnt 75 shows 01:15.
		if( lastTimeSec - curTime > 1 ){
			timeCnt--;
			lastTimeSec = curTime ;
			int min = (int)timeCnt / 60;
			string strMin = string.Empty;
			if(min >= 10){
				strMin = string.Empty + min;
			}else{
				strMin = "0" + min;
			}
			int sec = (int)timeCnt % 60;
			string strSec = string.Empty;
			if( sec >= 10 ) {
				strSec = string.Empty + sec;
			}else{
				strSec = "0" + sec;
			}
			GetComponent<TextMesh>().text = strMin + ":" + strSec;
		}
	}
}
