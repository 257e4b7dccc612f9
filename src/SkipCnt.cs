/*
 * Keeps a saved skip count, shown on this object's text mesh and stored in player prefs. incSkip
 * raises it up to MaxSkipTimes. decSkip spends one, and at zero it refuses and offers a rewarded
 * AdColony video when a connection is found.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class SkipCnt : MonoBehaviour 
{
	public int MaxSkipTimes = 0;
	private int skipCount;
	private GameObject dayCntObj;
	private dayCnt dayCnt;
	// Use this for initialization
	void Start () {
		if( PlayerPrefs.HasKey("SkipCount")){
			skipCount = PlayerPrefs.GetInt("SkipCount");
		}else{
			// A first run starts at 5, and this default is saved only once incSkip or decSkip
			// changes it.
			skipCount = 5;
		}
		GetComponent<TextMesh>().text = "" + skipCount;

		if( skipCount == 0 ){
			GameObject.Find("GetFreeTxt").GetComponent<Animator>().SetBool("get_free_trigger" , true);
		}else{
			GameObject.Find("GetFreeTxt").GetComponent<Animator>().SetBool("get_free_trigger" , false);
		}
		dayCntObj = GameObject.Find("DayCnt");
		if (dayCntObj != null) {
			dayCnt = dayCntObj.GetComponent<dayCnt>();
		}
		if (dayCnt == null) {
			Debug.Log ("Cannot find 'dayCnt' script");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void incSkip(){
		skipCount++;
		// For example, with MaxSkipTimes 5, a count of 5 becomes 6 and is then set back to 5.
		if(skipCount >= MaxSkipTimes){
			skipCount = MaxSkipTimes;
		}
		GetComponent<TextMesh>().text = "" + skipCount;
		GameObject.Find("GetFreeTxt").GetComponent<Animator>().SetBool("get_free_trigger" , false);
		PlayerPrefs.SetInt ("SkipCount", skipCount);
	}

	public bool decSkip(){
		skipCount--;
		// Going below zero means none were left: the count returns to 0, the text and saved value
		// stay untouched, and false tells the caller nothing was spent.
		if( skipCount < 0 ){
			skipCount = 0;
			if(HasConnection()){
				AdColony.ShowV4VC(true , "YOUR_ADCOLONY_V4VC_ZONE_ID");
			}
			return false;
		}
		GetComponent<TextMesh>().text = "" + skipCount;
		PlayerPrefs.SetInt ("SkipCount", skipCount);
		return true;
	}

	/// <summary>
	/// Counts as connected only if a public web page opens without throwing; any exception gives
	/// false.
	/// </summary>
	public static bool HasConnection()
	{
		try
		{
			using (var client = new WebClient())
			using (client.OpenRead("http://www.google.com")) return true;
		}
		catch
		{
			return false;
		}
	}

	private bool CheckConnection(string URL)
	{
		try
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
			request.Timeout = 5000; //set the timeout to 5 seconds to keep the user from waiting too long for the page to load
			request.Credentials = CredentialCache.DefaultNetworkCredentials;
			
			//Get response  
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			
			if (response.StatusCode == HttpStatusCode.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		catch //Any exception will returns false.
		{
			return false;
		}
	} 
}
