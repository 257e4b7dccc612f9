/*
 * Keeps the highest unlocked level in score and stores it in PlayerPrefs under LevelUnlock. Awake
 * and Init load it, defaulting to 1. IncScore raises it by one, and only while the level being
 * played, set by SetCurLevel, equals it. SaveFile writes it back.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

	public int huntCntPosX;
	public int huntCntPosY;
	public GUIStyle HuntCntStyle;

	private float screenWidthRatio;
	private float screenHeightRatio;
	private int score = 1;
	private int curLevelPlay = 1 ;
	private int[] level;
	private bool[] completed;
	private float[] completionTime;

	private string[] scores;
	private string fileName;
	
	void Awake() {
		score = 1;
		Init (1);
	}


	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// With score 5 and curLevelPlay 5, score becomes 6. With curLevelPlay 3 it stays 5, but
	/// SaveFile is still called.
	/// </summary>
	public void IncScore(int val) {
		if (score == curLevelPlay) {

		score  = curLevelPlay + 1;
		}
		else {
			
		}
		Debug.Log(" Increase score " + score);
		SaveFile ();

	}
	public void DecScore(int val) {
		score -= val;
		Debug.Log(" Decrease score " + score);
	}
	
	public void SetCurLevel(int val) {
		curLevelPlay = val;
	}
	public int GetCurLevel() {
		return curLevelPlay;
	}

	void OnGUI() {
		// Scale factors against an 800x480 reference size, worked out again on each OnGUI call.
		screenWidthRatio = Screen.width/800f;
		screenHeightRatio = Screen.height/480f;
	}

	public int getScore() {
		return score;
	}

	public void Init(int num) {
		// read PlayerPref, if not have or first-time play, set default level 1
		if(PlayerPrefs.HasKey("LevelUnlock")){ score = PlayerPrefs.GetInt("LevelUnlock");}
		else{ score = 1;}
	}

	public void SaveFile() {
		PlayerPrefs.SetInt("LevelUnlock", score);
	}

	public bool isComplete(int i) {
		return completed[i]; 
	}

	/// <summary>
	/// i is 1-based: levels(1) reads level[0] and adds 1.
	/// </summary>
	public int levels(int i) {
		return level[i-1] + 1;
	}

	public float timeScore(int i) {	
		return completionTime[i];
	}

   public void loadFile()	{
		if(PlayerPrefs.HasKey("LevelUnlock")){ score = PlayerPrefs.GetInt("LevelUnlock");}
		else{ score = 1;}
	}

}
