using UnityEngine;

public class Bullet : MonoBehaviour {
	
	private float startTime;
	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Real time is used, so the bullet expires after 2 seconds even with timeScale at 0.
		if (Time.realtimeSinceStartup - startTime < 2) {
			transform.Translate(Vector3.forward*0.8f*Time.deltaTime);
		}
		else
			Destroy(gameObject);
	}
}
