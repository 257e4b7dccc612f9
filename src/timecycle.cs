/*
 * Alternates day and night phases counted in whole seconds, toggling the WaitBtn and HuntBtn
 * objects and the background animator at each switch. It also turns this object about z to show
 * progress through the phase.
 */
using UnityEngine;

public class timecycle : MonoBehaviour {
	public float totalDayTime;
	public float totalNightTime;
	public GameObject BG;

	private float curTime;
	private bool isDay;
	private float lastTime;
	private GameObject huntBtn;
	private GameObject waitBtn;
	// Use this for initialization
	void Start () {
		isDay = true;
		curTime = 0;
		lastTime = Time.time;
		huntBtn = GameObject.Find("HuntBtn");
		waitBtn = GameObject.Find("WaitBtn");
		if( isDay ) {
			waitBtn.SetActive(true);
			huntBtn.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( Time.time - lastTime > 1 ) {
			lastTime = Time.time;
			curTime++;
		}
		float percentage;
		if( isDay ) {
			 percentage = curTime/totalDayTime;
			if( curTime > totalDayTime) {
				curTime = 0 ;
				isDay = !isDay;
				BG.GetComponent<Animator>().SetTrigger("transNight");
				waitBtn.SetActive(false);
				huntBtn.SetActive(true);
			}
		}else{
			 percentage = curTime/totalNightTime; 
			if( curTime > totalNightTime) {
				curTime = 0 ;
				isDay = !isDay;
				BG.GetComponent<Animator>().SetTrigger("transDay");
				waitBtn.SetActive(true);
				huntBtn.SetActive(false);
			}
		}
		
		// Day maps to 180 to 360 degrees and night to 0 to 180; for example, day with totalDayTime
		// 60 and curTime 30 gives 270, applied as -270.
		float zVal = percentage * 180;
		if(isDay){
			zVal += 180;
		}
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, -zVal));
	}
}
