/*
 * Runs the cave menu scene, where a released tap or click on a named 2D collider picks the action.
 * The actions are browsing levels through ScoreShow, skipping to night through the day and skip
 * counters, sharing through FB, and opening or closing help, about and quit panels with Animator
 * triggers. openSubMenu is set when a panel opens and cleared by its hit zone, and while it is
 * set, Escape does nothing. Starting a hunt loads the map scene for the level on show and saves
 * the day-timing values in PlayerPrefs. On mobile the component stays disabled until FB finishes
 * initialising.
 */
using UnityEngine;

public class OutOfCave : MonoBehaviour {

	public bool isTestMap = false;
	public GameObject sceneManager;
	public int NumbersOfMap = 10;
	private GameObject scoreShowObj;
	private ScoreShow scoreShow;
	private GameObject dayCntObj;
	private dayCnt dayCntScript;
	private GameObject skipCntObj;
	private SkipCnt skipCntScript;
	private bool openSubMenu = false;
	public int mapTest = 1;
	/// <summary>
	/// Read once when the component is created, then used by Awake and Update to choose between
	/// touch and mouse input.
	/// </summary>
	RuntimePlatform platform = Application.platform;

	void Awake() {
		// Disabling the component stops Update on mobile until FB init calls SetInit, which
		// enables it again.
		if (RuntimePlatform.Android == platform || RuntimePlatform.IPhonePlayer == platform || RuntimePlatform.WP8Player == platform) {
			enabled = false;
			FB.Init(SetInit, OnHideUnity, null);
		}
	}
	// Use this for initialization
	void Start () {
		// The banner shown here is hidden again in the HuntBtn branch before the scene changes.
		GameObject.Find ("AdmobVNTISObject").GetComponent<AdmobVNTIS> ().showBanner ();
		scoreShowObj = GameObject.Find ("ScoreShow");
		if (scoreShowObj != null) {
			scoreShow = scoreShowObj.GetComponent<ScoreShow>();
		}
		if (scoreShow == null) {
			Debug.Log("Cannot find 'scoreShow' script");
		}

		dayCntObj = GameObject.Find ("DayCnt");
		if(dayCntObj != null)	{
			dayCntScript = dayCntObj.GetComponent<dayCnt>();
		}
		if(dayCntScript == null)
		{
			Debug.Log("Cannot find 'dayCnt' script");
		}

		skipCntObj = GameObject.Find ("SkipCnt");
		if(skipCntObj != null)	{
			skipCntScript = skipCntObj.GetComponent<SkipCnt>();
		}
		if(skipCntScript == null)
		{
			Debug.Log("Cannot find 'dayCnt' script");
		}


	
	}
	
	// Update is called once per frame
	void Update () {
		// The return skips touch handling for the frame in which Escape opens the quit panel.
		if(openSubMenu == false && Input.GetKeyDown(KeyCode.Escape) ) {
			GameObject.Find ("QuitScreenPos").GetComponent<Animator>().SetTrigger("show");
			return;
		}
		if (RuntimePlatform.Android == platform || RuntimePlatform.IPhonePlayer == platform || RuntimePlatform.WP8Player == platform) { 
			if (Input.touchCount > 0) {
				for (int i = 0; i<Input.touchCount; i++) {
					// Began and Moved go to checkTouch, while Ended and Canceled go to
					// checkTouchReleased, so every button acts on release.
					if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved) {
						checkTouch(Input.GetTouch(i).position);
					}
					else if ( Input.GetTouch(i).phase == TouchPhase.Canceled || Input.GetTouch(i).phase == TouchPhase.Ended) {
						checkTouchReleased(Input.GetTouch(i).position);
					}
				}
			}
		}
		else {
			if( Input.GetMouseButtonDown(0)) {
				checkTouch(Input.mousePosition);
			}
			else if ( Input.GetMouseButtonUp(0)) {
				checkTouchReleased(Input.mousePosition);
			}
		}
	}
	
	/// <summary>
	/// Converts the screen position to world space, takes the single collider under that point, and
	/// picks the action by the GameObject's name; nothing happens if no collider is hit.
	/// </summary>
	private void checkTouchReleased(Vector3 pos) {
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		Collider2D col = Physics2D.OverlapPoint (touchPos);
		if (col != null) {
			if(col.transform.gameObject.name == "HuntBtn") {
				GameObject.Find ("AdmobVNTISObject").GetComponent<AdmobVNTIS> ().hideBanner ();
				goHunt();
			}
			else if (col.transform.gameObject.name == "NextBtn") { 
				scoreShow.NextLevel ();
			}
			else if (col.transform.gameObject.name == "PreviousBtn") { 
				scoreShow.PrevLevel ();
			}
			else if(col.transform.gameObject.name == "SkipBtnPos")
			{
				// Because of the short-circuit, decSkip runs only while IsDayVal is true, and
				// transToNight runs only if decSkip also returns true.
				if(dayCntScript.IsDayVal() && skipCntScript.decSkip())
				{ 
					dayCntScript.transToNight();
				}
				else {

				}
			}
			else if(col.transform.gameObject.name == "FBLoginBtnPos")
			{
				if (!HasConnection ())  {
					return;
				}
				// The first tap while logged out only asks for login; a later tap posts the feed.
				if(!FB.IsLoggedIn) {
					FB.Login("email,publish_actions", null);	  
				}
				else { 
					FB.Feed(  
					link:			"http://play.google.com/store/apps/details?id=com.home.BlindKnight",  
					linkName:		"Checkout Blind Knight",  
					linkCaption:	"Use the ears, memory and weapon to finish this game. ",  
					linkDescription: "Your moves will change your fate.  ",  
					picture:		"https://files.example/scorp_icon.png"  
		);
				}
			}
			else if(col.transform.gameObject.name == "HelpBtnPos")
			{
				// Setting the flag stops Escape from reopening the quit panel over this one; the
				// matching HitZone branch clears it.
				openSubMenu = true;
				GameObject.Find ("HelpScreenPos").GetComponent<Animator>().SetTrigger("show");
			}
			else if(col.transform.gameObject.name == "QuitBtnPos")
			{
				openSubMenu = true;
				GameObject.Find ("QuitScreenPos").GetComponent<Animator>().SetTrigger("show");
			}
			else if(col.transform.gameObject.name == "AboutBtnPos")
			{
				openSubMenu = true;
				GameObject.Find ("AboutScreenPos").GetComponent<Animator>().SetTrigger("show");
			}
			else if(col.transform.gameObject.name == "HitZoneHelpScreen")
			{
				openSubMenu = false;
				GameObject.Find ("HelpScreenPos").GetComponent<Animator>().SetTrigger("hide");
			}
			else if(col.transform.gameObject.name == "HitZoneAboutScreen")
			{
				openSubMenu = false;
				GameObject.Find ("AboutScreenPos").GetComponent<Animator>().SetTrigger("hide");
			}
			else if(col.transform.gameObject.name == "HitZoneQuitNo")
			{
				openSubMenu = false;
				GameObject.Find ("QuitScreenPos").GetComponent<Animator>().SetTrigger("hide");
			}
			else if(col.transform.gameObject.name == "HitZoneQuitYes")
			{
				Application.Quit();
			}



		}
	}
	
	/// <summary>
	/// Opens a read stream to a fixed address with WebClient and returns true if that succeeds; any
	/// exception gives false. The request is synchronous, so the frame waits for it.
	/// </summary>
	public static bool HasConnection() {
		try {
			using (var client = new System.Net.WebClient())
				using (client.OpenRead("http://www.google.com")){
		            	return true;
				}
		} catch {
			return false;
		}
	}
	
	private void checkTouch(Vector3 pos) {

	}
	public void onSkipDec(){
		skipCntScript.decSkip();
	}

	public void onSkipInc(){
		skipCntScript.incSkip();
	}

	
	/// <summary>
	/// Entering a trigger named border_win starts the hunt, the same as the HuntBtn button.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.name == "border_win") {
			goHunt();
		}
	}
	
	private void goHunt() {
		int random_index = UnityEngine.Random.Range(0,NumbersOfMap);
		random_index ++;
		if (isTestMap == true) {
			random_index = mapTest;
		}
		// The scene name takes the level currently shown by ScoreShow; for example, with level 3
		// shown it loads "Scorp_Map1_3".
		Application.LoadLevel ("Scorp_Map1_" + scoreShow.GetScore());
		// Saves the day-cycle state (day flag, Time.time, wall-clock time, total day time) and
		// flushes it with Save.
		PlayerPrefs.SetInt("IsDay", 1);
		PlayerPrefs.SetFloat("LastTime", Time.time);
		PlayerPrefs.SetString("DateTime",  System.DateTime.Now.ToString());
		PlayerPrefs.SetFloat("TimeCnt", dayCntScript.totalDayTime);
		PlayerPrefs.Save ();

	}
	/** FB login part **/
	protected void SetInit()
	{
		// Init callback for FB: re-enables the component that Awake disabled on mobile, so Update
		// starts running.
		enabled = true; // "enabled" is a property inherited from MonoBehaviour
		
		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
		
	}
	
	/// <summary>
	/// Called by FB when it covers or uncovers the game; timeScale 0 freezes time-based updates
	/// until the game is shown again.
	/// </summary>
	protected void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			// pause the game - we will need to hide
			Time.timeScale = 0;
		}
		else
		{
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
	
	void LoginCallback(FBResult result) {
		if (FB.IsLoggedIn) {
			OnLoggedIn();
		}
	}
	
	void OnLoggedIn() {
	}

}
