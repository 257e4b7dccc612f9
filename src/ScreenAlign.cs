using UnityEngine;

public class ScreenAlign : MonoBehaviour {
	
	public enum AlignHorizone
	{
		None,Left,Right
	}
	public enum AlignVerticle
	{
		None,Top,Bottom
	}
	//screen position
	public AlignVerticle alignVert = AlignVerticle.Top;
	public AlignHorizone alignHori = AlignHorizone.Right;
	private Transform alignDummy;
	private Vector3 scale;
	
	private float originalWidth = 800f; // your scaler's width
	private float originalHeight = 480f; // your scaler's height
	private bool alignAlready =false;
	Vector3 newPos;
	// Use this for initialization
	void Start () {
		float screenRatio =  originalHeight/originalWidth;//your Game's screen ratio  
		float screenWidth = Screen.height/screenRatio;
		float freeWidth = (Screen.width-screenWidth)/2;
		
		//here find the screen's position and fix it in the scene so that devices with different
		//resolutions will have the same aspect ratio
		// first declaration: the actual (vertical,horizonal) position
		// second: the screen position 
		float actualMove = 1f;
		if(alignHori==AlignHorizone.Left)
			actualMove*=-1;
		else if(alignHori==AlignHorizone.None)
			actualMove=0;
		Vector3 screenPos = new Vector3(0,0,0);
		
		Vector3 screenLocation =  Camera.main.WorldToScreenPoint(screenPos);
		Vector3 nscreenPos = Camera.main.ScreenToWorldPoint(new Vector3(screenLocation.x+freeWidth,screenLocation.y,screenLocation.z));
					
		newPos = new Vector3(gameObject.transform.position.x+nscreenPos.x*actualMove, gameObject.transform.position.y, gameObject.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(!alignAlready)
		{
			alignAlready = true;
			gameObject.transform.position = newPos;
		}
	}
}
