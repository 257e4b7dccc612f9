/*
 * Controls a worm that reports to the object tagged GameController when it leaves play. Escaping
 * and dying both lower the worm count by one, spawn a marker at its position, call callWormGone
 * and destroy the worm.
 */
using UnityEngine;

public class WormController : MonoBehaviour {
	
	public GameObject ScoreObj;
	public GameObject MissObj;
    public float speed;
	public float flyAwaySpeed = 0;
	private GameController gameController;
	private float DEFAULT_SPEED = 30f;
	// Use this for initialization
	void Start () {
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( flyAwaySpeed != 0 ) {
			Debug.Log(" fly away with speed " + flyAwaySpeed );
			// flyAwaySpeed only switches movement on; each frame moves a fixed 0.08 units along
			// local up.
			transform.position += transform.up * 0.080000006f;
		}
	}

	void OnTriggerStay2D(Collider2D col) {
		if( col.tag == "insight_mask") {
            gameObject.layer = LayerMask.NameToLayer("enemy_insight");
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if( col.tag == "insight_mask") {
            gameObject.layer = LayerMask.NameToLayer("enemy_outsight");
		}
	}

	public void IncSpeed(){
		// Sets 120 no matter what the current speed is.
		speed = DEFAULT_SPEED * 4;
	}

    public void EndEscape()
    {
		Debug.Log (" call end escape ");
		gameController.decreaseWorm (1);
		if (MissObj != null) {
			Instantiate (MissObj, this.gameObject.transform.position, ScoreObj.transform.rotation);
		}

		gameController.callWormGone ();
		// Destroy takes effect after this frame, so the calls above still see a live object.
		Destroy (gameObject);  
    }

	public void EndDeath()
	{
		gameController.decreaseWorm (1);
		Instantiate (ScoreObj, this.gameObject.transform.position, ScoreObj.transform.rotation);
		
		gameController.callWormGone ();
		Destroy (gameObject);  
	}
}
