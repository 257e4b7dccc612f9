/*
 * Shows the level picked on the cave menu as "n/40", starting at the highest unlocked level from
 * SceneManager. NextLevel and PrevLevel keep that level between 1 and that maximum, and show or
 * hide the arrow buttons to match. GetScore returns the level currently shown.
 */
using UnityEngine;

public class ScoreShow : MonoBehaviour {

	public GameObject PrevBtn = null;
	public GameObject NextBtn = null;
	private GameObject sceneManagerObj = null;
	private SceneManager  sceneManager = null;
	private int maxScore = 1;
	private int curLevelShow = 1;
	// Use this for initialization
	void Start () {
		sceneManagerObj = GameObject.FindGameObjectWithTag("SceneManager");
		if (sceneManagerObj != null) {
			sceneManager = sceneManagerObj.GetComponent<SceneManager> ();
		}
		if (sceneManager == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
		if(sceneManager != null) {
			// This local hides the field, which is why the field is set through this.maxScore.
			int maxScore = sceneManager.getScore();
			curLevelShow = maxScore;
			this.maxScore  = maxScore;
			GetComponent<TextMesh>().text = "" + maxScore + "/40";
			// The display starts at the maximum, so there is no next level to show.
			NextBtn.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// With maxScore 3 and level 2 shown, the level becomes 3, Next is hidden and Prev is shown.
	/// </summary>
	public void NextLevel() {
		curLevelShow ++;
		if (curLevelShow >= maxScore) {
			curLevelShow = maxScore;
			NextBtn.SetActive(false);
		}
		if (curLevelShow > 1) {
			PrevBtn.SetActive(true);
		}
		GetComponent<TextMesh>().text = "" + curLevelShow + "/40";
	}
	
	public void PrevLevel() {
		curLevelShow --;
		if (curLevelShow <= 1) {
			curLevelShow = 1;
			PrevBtn.SetActive(false);
		}
		if(curLevelShow < maxScore) {
			NextBtn.SetActive(true);
		}
		GetComponent<TextMesh>().text = "" + curLevelShow + "/40";
	}

	public int GetScore() {
		return curLevelShow;

	}
}
