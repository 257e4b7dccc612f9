/*
 * Drives the in-level pause, quit-confirm and result panels through Animator triggers, and handles
 * presses on their named colliders. The static isOpenIGM is shared by every instance and marks
 * that a panel is open, which keeps Escape and the minimap from opening the pause panel again. Win
 * and lose calls set isWinAnim, so that EndAnim later raises the SceneManager score. EndPauseAnim
 * freezes time with timeScale 0, and Resume, Home, Quit_yes and Quit_no set it back to 1.
 */
using UnityEngine;

public class ResultScreen : MonoBehaviour {

	GameObject sceneManagerObj = null;
	SceneManager  sceneManager = null;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it to false for each new
	/// scene.
	/// </summary>
	private static bool isOpenIGM = false;
	private bool isWinAnim = false;
	private AdmobVNTIS_Interstitial interstitial;
	string nameObject;
	RuntimePlatform platform = Application.platform;
	// Use this for initialization
	void Start () {
		
		// The interstitial is fetched only on Android, matching the Android-only showInterstitial
		// call in the Back branch.
		if (RuntimePlatform.Android == platform){
			interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
		}
			sceneManagerObj = GameObject.FindGameObjectWithTag("SceneManager");
			if (sceneManagerObj != null) {
				sceneManager = sceneManagerObj.GetComponent<SceneManager> ();
			}
			if (sceneManager == null) {
				Debug.Log ("Cannot find 'SceneManager' script");
			}
		
			nameObject = gameObject.name;

			isOpenIGM = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only the object named PauseAnim answers Escape, so several ResultScreen instances in a
		// scene do not all trigger pause.
		if(isOpenIGM == false && Input.GetKeyDown(KeyCode.Escape)  && nameObject == "PauseAnim") {
			isOpenIGM = true;
			GetComponent<Animator>().SetTrigger("pause");
			return;
		}
		// The A key fires the pause trigger without setting isOpenIGM, and the S key only enables
		// the joystick.
		if(Input.GetKeyDown(KeyCode.A)) {
			Debug.Log("is button fire 1 down");
			GetComponent<Animator>().SetTrigger("pause");
		}
		if(Input.GetKeyDown(KeyCode.S)) {
			Debug.Log ("is button fire 1 down");
			EnableJoyStick();
		}
		if( RuntimePlatform.Android == platform || RuntimePlatform.IPhonePlayer == platform || RuntimePlatform.WP8Player == platform ) {
		// This is for iphone/ipad/android/windows8
			if (Input.touchCount > 0) {
				for (int i = 0; i<Input.touchCount; i++) {
					// Only the Began phase is handled, so these buttons act on press.
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						checkTouch(Input.GetTouch(i).position);
					}
				}
			}
		}
		else {
		// This is for non mobile device
			if( Input.GetMouseButtonDown(0)) {
				checkTouch(Input.mousePosition);
			}
		}
	}

	private void checkTouch(Vector3 pos) {
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		Collider2D col = Physics2D.OverlapPoint (touchPos);
		if (col != null) {
			if(col.transform.gameObject.name == "Resume") {
				Time.timeScale = 1;
				isOpenIGM = false;
				GetComponent<Animator>().SetTrigger("unpause");
				EnableJoyStick();
			}
			else if(col.transform.gameObject.name == "Home") {
				// Opens the quit confirmation; Quit_yes and Quit_no then settle it.
				Time.timeScale = 1;
				GetComponent<Animator>().SetTrigger("quit");
			}
			else if(col.transform.gameObject.name == "Quit_yes") {
				isOpenIGM = false;
				Time.timeScale = 1;
				// Leaving through quit clears the flag and restores timeScale before loading the
				// cave scene, so the next scene is not frozen.
				Application.LoadLevel("Scorp_Cave");
			}
			else if(col.transform.gameObject.name == "Quit_no") {
				Time.timeScale = 1;
				GetComponent<Animator>().SetTrigger("unquit");
			}
			else if(col.transform.gameObject.name == "Minimap_frame" && nameObject == "PauseAnim" && isOpenIGM == false) {
				Debug.Log("is button fire 1 down");
				isOpenIGM = true;
				GetComponent<Animator>().SetTrigger("pause");
			}
			else if(col.transform.gameObject.name == "shareBtn") {
				if (!HasConnection ()) {
					return;
				}
				if(!FB.IsLoggedIn) {
				    FB.Login("email,publish_actions", null);	  
				}
				else {
					FB.Feed(  
					link:			"http://play.google.com/store/apps/details?id=com.home.BlindKnight",  
					linkName:		"Checkout Blind Knight",  			
					linkCaption:	"I unlocked " + sceneManager.getScore () + " in Blind Knight.",  
					linkDescription: 	"Your moves will change your fate.  ",  
					picture:		"https://files.example/scorp_icon.png"  
				);
				}
			}
			else if(col.transform.gameObject.name == "Back") {
				// On Android the interstitial is shown just before the cave scene loads.
				isOpenIGM = false;
				if (RuntimePlatform.Android == platform){
					interstitial.showInterstitial();
				}
				Application.LoadLevel("Scorp_Cave");
			}

		}
	}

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

	public void winCall() {
		isOpenIGM = true;
		GetComponent<Animator>().SetTrigger("win_play");
		isWinAnim = true;
	}
	public void winNoUnlockCall() {
		isOpenIGM = true;
		GetComponent<Animator>().SetTrigger("win_no_unlock");
		isWinAnim = true;
	}
	/// <summary>
	/// failCall is guarded so a loss does not replace a panel that is already open; the two win
	/// calls are not guarded. All three set isWinAnim.
	/// </summary>
	public void failCall() {
		if(isOpenIGM == false) {
			isOpenIGM = true;
			GetComponent<Animator>().SetTrigger("lose_play");
			isWinAnim = true;
		}
	}

	public void DisableJoyStick() {
		GameObject joystick = GameObject.Find ("Move_Turn_Joystick");
		if (joystick != null) {
			joystick.GetComponent<EasyJoystick>().enable = false;
		}
	}
	public void EnableJoyStick() {
		GameObject joystick = GameObject.Find ("Move_Turn_Joystick");
		if (joystick != null) {
			joystick.GetComponent<EasyJoystick>().enable = true;
		}
	}
	public void EndPauseAnim() {
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Raises the score only after a win or fail call has set isWinAnim. SceneManager.IncScore
	/// moves it on only when the level played is the highest unlocked one.
	/// </summary>
	public void EndAnim() {
		if (sceneManager != null && isWinAnim == true) {
				sceneManager.IncScore (1); 
		}
		else {
			
		}
	}

}
