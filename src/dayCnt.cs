/*
 * Runs a day countdown that keeps going while the game is closed, by saving a wall-clock timestamp
 * and the remaining count. On start, every full day length in the time away adds a skip to the
 * SkipCnt object, and the rest is taken off the count; a count at or below zero starts in night.
 * Update counts down by real elapsed time and switches to night at zero. At night it adds a skip
 * for each later cycle, and it shows and saves the count about once a second.
 */
using UnityEngine;
using NativeDialogModes;

public class dayCnt : MonoBehaviour {
	public float totalDayTime;
	public float totalNightTime;
	public float timeCnt = 240;
	public GameObject BG;

	private float curTime;
	private bool isDay;
	private float lastTime;
	private GameObject huntBtn;
	private GameObject waitBtn;

	private GameObject skipCntObj;
	private SkipCnt skipCnt;

	private float lastTimeSec;
	private float lastTimeSave;
	
	private System.DateTime lastDateTime;

	// Use this for initialization
	void Start () {
		skipCntObj = GameObject.Find("SkipCnt");
		if (skipCntObj != null) {
			skipCnt = skipCntObj.GetComponent<SkipCnt>();
		}
		if (skipCnt == null) {
			Debug.Log ("Cannot find 'dayCnt' script");
		}
		isDay = true;
		curTime = 0;
		lastTime = Time.time;
		huntBtn = GameObject.Find("HuntBtn");
		waitBtn = GameObject.Find("WaitBtn");
		curTime = Time.time;
		lastTimeSec = curTime;
		lastTime = PlayerPrefs.GetFloat ("LastTime");

		int savedIsDay = PlayerPrefs.GetInt("IsDay");

		// The timestamp is a DateTime binary value saved as text; when none is saved the default
		// is now, so the gap is about zero.
		long storedTimeValue = System.Convert.ToInt64( PlayerPrefs.GetString("sysString", System.DateTime.Now.ToBinary().ToString()));
		Debug.Log ("sysString " + PlayerPrefs.GetString("sysString"));

		System.TimeSpan timeDifference = System.DateTime.Now - System.DateTime.FromBinary(storedTimeValue);

		float secondDif = (float)timeDifference.TotalSeconds;

		// calculate sum times

		while( secondDif > totalDayTime ) {
			secondDif -= totalDayTime;
			skipCnt.incSkip();

		}

		timeCnt = PlayerPrefs.GetFloat("TimeCnt", timeCnt);
		Debug.Log (" time count " + timeCnt);
		Debug.Log(" offset time " + timeDifference.TotalSeconds);
		if( savedIsDay == 0) {
			this.isDay = false;
		}else{
			this.isDay = true;
		}

		timeCnt -= (int)secondDif;

		lastTimeSec = timeCnt;
		
		lastTimeSave = Time.time;
		
		lastDateTime = System.DateTime.Now;

		Debug.Log( " last time " + storedTimeValue + " to binary " + System.DateTime.FromBinary(storedTimeValue) );
		Debug.Log( " now time " + System.DateTime.Now + " Binary " + System.DateTime.Now.ToBinary());
		Debug.Log( " diff time " + timeDifference.TotalSeconds);

		// This replaces the day flag read from IsDay.
		if( timeCnt <= 0 ) {
			this.isDay = false;
		}else{
			this.isDay = true;
		}

		if( this.isDay ) {
			waitBtn.SetActive(true);
			huntBtn.SetActive(false);
		}else{
			waitBtn.SetActive(false);
			huntBtn.SetActive(true);
			BG.GetComponent<Animator>().SetTrigger("transNight");
		} 
	}
	
	// Update is called once per frame
	void Update () {
		// Uses DateTime rather than Time.deltaTime, so time spent paused or in the background also
		// counts.
		System.TimeSpan diff = System.DateTime.Now - lastDateTime;
		lastDateTime = System.DateTime.Now;
		timeCnt -= (float)diff.TotalSeconds;
		lastTimeSave = Time.time;
		if ( timeCnt <= 0 ) {
			curTime = 0;
			// The count restarts at totalDayTime, and at night each further expiry only adds a
			// skip.
			timeCnt = totalDayTime;
			lastTimeSec = timeCnt;
			if (isDay) {
				transToNight ();
			} else {
				skipCnt.incSkip();
			}
		}
		if ( (lastTimeSec - timeCnt) > 1) {
			lastTimeSec = timeCnt;
			// For example, timeCnt 125.7 truncates to 125, giving 02:05.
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

			SaveData();
		}
	}

	public void transToNight(){
		if (isDay) {
			isDay = false;
			BG.GetComponent<Animator>().SetTrigger("transNight");
			waitBtn.SetActive(false);
			huntBtn.SetActive(true);
		}

	}

	/// <summary>
	/// Stores the timestamp that Start measures time away from, with the count that it resumes from.
	/// </summary>
	public void SaveData(){ // Save data here
		PlayerPrefs.SetInt ("IsDay", 1);
		PlayerPrefs.SetFloat ("LastTime", Time.time);
		PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetFloat("TimeCnt", timeCnt);
		PlayerPrefs.Save();
	}

	public void skipBtnPressed(){
	}

	public bool IsDayVal(){
		return isDay;
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetFloat ("TimeCnt", timeCnt );
        PlayerPrefs.Save();
	}
}
