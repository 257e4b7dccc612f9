/*
 * Shows, on this object's text mesh, one more than the score from the object tagged SceneManager,
 * out of 40.
 */
using UnityEngine;

public class UnlockScore : MonoBehaviour {

	private GameObject sceneManagerObj;
	private SceneManager sceneManager;

	// Use this for initialization
	void Start () {
		sceneManagerObj = GameObject.FindGameObjectWithTag("SceneManager");
		if(sceneManagerObj != null){
			sceneManager = sceneManagerObj.GetComponent<SceneManager>();
		}
		if( sceneManager == null) {
			Debug.Log("Cannot find 'GameController' script");
		}

		if(sceneManager != null){
			int score = sceneManager.getScore();
			// For example, a score of 3 reads 4/40.
			GetComponent<TextMesh> ().text = "" + (score+1) + "/40";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
