/*
 * Chooses which worm waypoint groups are active in the loaded scene and opens new groups as worms
 * are lost. Awake finds the groups by name, activates one at random, caches ScorpMove and
 * SceneManager, and passes on a level number parsed from the scene name. Update copies the
 * scorpion position into posInSight slot 0, so it depends on Awake having found scorpMove.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public int WayPointNum;
	public int LevelOfScene;

    private GameController gamecontroller;

    private string curScene = string.Empty;
    private string curSceneNum = string.Empty;
    private string nameMapFolder = "Map";
    private string nameCollideObj = "CollisionObj";
    private string nameWormGroup = "WPGroup";
    private string nameSnakeGroup = "WPGroupSnake";

	private GameObject[] currentWPGroup;
	/// <summary>
	/// Flags are indexed by 1-based group number, and 1 marks a group that has already been
	/// activated.
	/// </summary>
	private int[] WayPointHad = new int[20];
	private int currentWorm = 7;
	private int MAX_WORM = 7;

	public int WormLeftWhenNewLease = 3;
    private int WormDisappear;

	public Vector2[] posInSight = new Vector2[20];
	public int posInSightLen;

    private GameObject sceneManagerObj;
    private SceneManager sceneManager;

    private ScorpMove scorpMove;

	public delegate void WormGoneAction();
	public static event WormGoneAction OnWormGone;

	void Awake(){
		curScene = Application.loadedLevelName;
		
		string numText = curScene.Substring(9);
		
		currentWPGroup = new GameObject[WayPointNum];
		
		// numWay ranges from 1 to WayPointNum, which matches the numeric suffix of the group
		// names.
		int numWay = Random.Range (0, WayPointNum) + 1; 
		
		for (int i = 1; i <= WayPointNum; i++) {
			GameObject go = GameObject.Find(nameWormGroup + numText + "_" + i);
			currentWPGroup[i-1] = go;
			WayPointHad[numWay] = 1;
			
			if(i != numWay)
			{
				GameObject.Find(nameWormGroup + numText + "_" + i).SetActive(false);
			}
			else
			{
				GameObject.Find(nameWormGroup + numText + "_" + i).SetActive(true);	
			}
		}
		
		GameObject scorp = GameObject.FindGameObjectWithTag("scorpion");
		
		if (scorp != null) {
			scorpMove = scorp.GetComponent<ScorpMove>();
		}
		
		if (scorpMove == null) {
			Debug.Log ("Cannot find 'ScorpMove' script");
		}
		
		posInSightLen = 1;
		
		sceneManagerObj = GameObject.FindGameObjectWithTag("SceneManager");
		
		if (sceneManagerObj != null) {
			sceneManager = sceneManagerObj.GetComponent<SceneManager>();
		}
		
		if (sceneManager == null) {
			Debug.Log ("Cannot find 'SceneManager' script"); 
			return;
		}
		
		// The level number is the single digit at index 11, or two digits when the name has at
		// least 13 characters.
		int curSceneNum = int.Parse(curScene.Substring(11,1));
		if(curScene.Length >= 13)
		{
			curSceneNum = int.Parse(curScene.Substring(11,2));
		}
		
		sceneManager.SetCurLevel (curSceneNum);

        Debug.Log("Can Save " + curSceneNum + " length " + curScene.Length);
	}
	
	public void decreaseWorm(int val) {
		currentWorm -= val;
		WormDisappear++;
		// A fresh group is picked on every WormLeftWhenNewLease-th loss. With the default of 3,
		// that is the third loss.
		if (WormDisappear >= WormLeftWhenNewLease) {
			int numWay = Random.Range (0, WayPointNum) + 1;
			
			Debug.Log ("way point num " + WayPointHad[numWay]);
			
			int k = 0;
			// Re-rolls up to 20 times for a group that is not yet flagged. If every try lands on a
			// used group, nothing is activated and the loss count is kept.
			for(; WayPointHad[numWay] != 0 && k < 20 ; k++)
			{
				numWay = Random.Range (0, WayPointNum) + 1;
				
				Debug.Log ("way point num " + WayPointHad[numWay] + " rand num " + numWay);
			}

			if( k >= 20 )
				return;

			WayPointHad[numWay] = 1;
			WormDisappear = 0;
			currentWorm += MAX_WORM;
			currentWPGroup[numWay - 1].SetActive(true);
		}
	}

	public void callWormGone()
	{
		if (OnWormGone != null)
		{
			OnWormGone();
		}
	}

	void Update()
	{
		posInSight [0].x = scorpMove.pos.x;
		posInSight [0].y = scorpMove.pos.y;
	}
}
