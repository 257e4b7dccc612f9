/*
 * Drives the player scorpion: each frame it writes its position into the fog-of-war material,
 * turns touch, mouse or Jump input on ButtonA into attacks, and mirrors isMoved into the move
 * animation. Worm and ladybug encounters run as a timed state machine: a trigger entry stamps the
 * contact time, an attack within TIME_ATK_WORM or TIME_ATK_LB marks the hit as on time, and a
 * later trigger enter or stay either kills the prey or lets it escape once the window has passed.
 * Snake sides and spider calls apply bite points through the health HUD and can open the lose
 * screen. Webs slow the joystick, and touching border_win at full health opens a result screen.
 * Start subscribes to the GameController's OnWormGone event to reset worm state, and OnDestroy
 * removes that handler.
 */
using UnityEngine;

//Class that represents the player's scorp unit
public class ScorpMove : MonoBehaviour {

    /// <summary>
    /// Builds the fog shader property name, so Number 1 writes "_Player1_Pos".
    /// </summary>
    public int Number =1;
    public Transform FogOfWarPlane;

    /// <summary>
    /// Minimum number of seconds between two attacks that KilledEnemies accepts.
    /// </summary>
    public float TIME_ATK_COOLDOWN;

    //Time for attack on worm
    public float TIME_ATK_WORM;
    /// <summary>
    /// Minimum number of seconds between two snake bites during one contact.
    /// </summary>
    public float TIME_RUN_SNAKE;
    //Time for attack on ladybug
    public float TIME_ATK_LB;
    /// <summary>
    /// Seconds after a worm or ladybug contact after which Update clears that encounter, so the
    /// next touch counts as a fresh contact.
    /// </summary>
    public float TIME_RELOAD;
    public float TIME_ONWEB;
    /// <summary>
    /// After a bite in OnTriggerStay2D, new snake contacts and bites are ignored for this many
    /// seconds.
    /// </summary>
    public float TIME_SNAKE_RECOVER;
    /// <summary>
    /// Start replaces this with the joystick's x speed when the joystick is found; web slowdown and
    /// restore both work from it.
    /// </summary>
    private float DefaultSpeed = 2f;

    //The animator for this unit
    private Animator anim;

	//Moving related
	//Retrieve the platform info for dif device control
	private RuntimePlatform platform = Application.platform;
	/// <summary>
	/// Nothing in this class assigns it; Update copies it into the "move" animator bool every
	/// frame.
	/// </summary>
	public  bool isMoved;

    //Time elapsed since the player unit first contacted worm object
	private float timeCollideWorm;
    //If checks if unit has contact with any worm
    private bool isCollided;
    //If the player has killed the worm object when it contacts the scorp
    private bool isAtkOnTime;
    //If the worm has died or escaped
    private bool isWormDeath;
    //Logic equal to ladybug's
    private float timeCollideLB;
    private bool isCollidedLB;
    private bool isAtkOnTimeLB;
    private bool isLBDie;

	//Health hud for the unit
	public GameObject GUI_Health;
	/// <summary>
	/// Stays null when GUI_Health is unset, yet snake bites, spider bites and the border_win check
	/// all read it, so those paths need the HUD.
	/// </summary>
	private health HP_bar;

	//Attack
	//Particle animation when attacking other objects
	public GameObject ScorePlus1;
	public GameObject BiteAnim;

	/// <summary>
	/// Returns the 2D part of the transform position; assignments are ignored.
	/// </summary>
	public Vector2 pos {
		get { return new Vector2 (transform.position.x, transform.position.y); }

		set {}
	}

	//Score point, death point
	public float EatWorm_pt;
	public float EatLB_pt;
	/// <summary>
	/// Cast to int before being passed to incHP, so any fractional part is truncated, e.g. -2.7
	/// becomes -2.
	/// </summary>
	public float SnakeBite_pt;
	public float SpiderBite_pt;

    /// <summary>
    /// Set on snake entry and cleared on exit; bites only happen while it is set.
    /// </summary>
    private bool isCollidedSnake;
    /// <summary>
    /// Time of the snake contact or of the last bite, and 0 after exit.
    /// </summary>
    private float timeCollideSnake;
    private float timeSnakeRecover;
    private bool isRunOnTime;

    private GameController gameController;
    private SceneManager sceneManager;
    private EasyJoystick easyJoystick;

    private bool isOnWeb;
    private float TimeOnWeb;
    /// <summary>
    /// Time of the last accepted attack; Start stamps it, so no attack counts during the first
    /// TIME_ATK_COOLDOWN seconds.
    /// </summary>
    private float TimeAtkCooldown;
    private GameObject BtnA;

    private AdmobMIRETRA_Interstitial interstitialAd;

	void Start () {

        //Retrieve the Admob interstitial only on Android
        if (platform == RuntimePlatform.Android)
        {
            // On Android this needs an object with exactly this name in the scene.
            interstitialAd = ((AdmobMIRETRA_Interstitial)GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial"));
        }

        //Retreive game controller script
        GameObject tp_gameController = GameObject.FindGameObjectWithTag("GameController");
        if (tp_gameController != null)
        {
            gameController = tp_gameController.GetComponent<GameController>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }


        //Add worm status reset callback function on worm removed
        GameController.OnWormGone += ResetWormStatus;

        //Retrive Animator component
		anim = GetComponent<Animator>();

        //if HUD is attached in prefab
		if (GUI_Health != null) {
			HP_bar = GUI_Health.GetComponent<health> ();
		}

        //Retreive SceneManager script
        GameObject tp_sceneManager = GameObject.FindGameObjectWithTag("SceneManager");
        if (tp_sceneManager != null)
        {
            sceneManager = tp_sceneManager.GetComponent<SceneManager>();
        }
        if (sceneManager == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }

        GameObject tp_easyjoystick = GameObject.Find("Move_Turn_Joystick");
        if (tp_easyjoystick != null)
        {
            easyJoystick = tp_easyjoystick.GetComponent<EasyJoystick>();
            // Both joystick axes are later restored to this horizontal value.
            DefaultSpeed = easyJoystick.speed.x;
        }

        BtnA = GameObject.Find("ButtonA");

        TimeAtkCooldown = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        //Reset btnA value
        if (BtnA != null)
        {
            // Cleared at the top of each frame so that only checkTouch or the Jump check later in
            // the same frame can show the button as held.
            BtnA.GetComponent<Animator>().SetBool("hold", false);
        }

        // Projects the scorp to the screen and casts a camera ray through that point; the 3D hit
        // point within 1000 units becomes this player's position in the fog material.
        Vector3 lightPos = Camera.mainCamera.WorldToScreenPoint(transform.position);
        Ray ray = Camera.mainCamera.ScreenPointToRay(lightPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000))
        {
            Debug.DrawLine(lightPos,hit.point);
            FogOfWarPlane.GetComponent<Renderer> ().material.SetVector("_Player"+Number.ToString()+"_Pos",hit.point);
        }
		// On these platforms only the Began and Ended phases of each touch are handled. Other
		// platforms call checkTouch every frame while the left button is down and call endTouch
		// when it is released.
		if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.WP8Player) {
			if (Input.touchCount > 0) {
				for (int i=0; i<Input.touchCount; i++){
					if(Input.GetTouch(i).phase == TouchPhase.Began){
						checkTouch(Input.GetTouch(i).position);
					}else if(Input.GetTouch(i).phase == TouchPhase.Ended){
						Debug.Log(" end touch ");
						endTouch(Input.GetTouch(i).position);
					}
				}
			}
		} else {
			if(Input.GetMouseButton(0)){
				checkTouch(Input.mousePosition);
			}

			if(Input.GetMouseButtonUp(0)){
				endTouch(Input.mousePosition);
			}
				
		}
		//Update moving
		if (isMoved == true) {
			anim.SetBool("move",true);
		} else {
			anim.SetBool("move",false);
		}

        //For android, check to see if the attack is performed when pressed the A button
        if (Input.GetButton("Jump") && BtnA != null)
        {
            BtnA.GetComponent<Animator>().SetBool("hold", true);
        }
        if (Input.GetButtonUp("Jump"))
        {
            // Releasing Jump counts as an attack press, just as releasing a touch over ButtonA
            // does.
            KilledEnemies();
        }

        //checkw web spling time, if it's on the web for more than a while, move speed is back to normal
        if (isOnWeb && Time.time - TimeOnWeb > TIME_ONWEB)
        {
            isOnWeb = false;
            easyJoystick.speed.x = DefaultSpeed;
            easyJoystick.speed.y = DefaultSpeed;
            isOnWeb = true;
            TimeOnWeb = Time.time;
        }

        //Reset worm status
        if (isCollided && (Time.time - timeCollideWorm) > TIME_RELOAD)
        {
            isCollided = false;
            isAtkOnTime = false;
            isWormDeath = false;
        }

        if (isCollidedLB && (Time.time - timeCollideLB) > TIME_RELOAD)
        {
            Debug.Log(" reload lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));
            isCollidedLB = false;
            isAtkOnTimeLB = false;
            isLBDie = false;
        }
        
	}

	/// <summary>
	/// Converts the screen point to world space and checks which 2D collider lies under it; only
	/// the collider named ButtonA reacts, and only the x and y values are used.
	/// </summary>
	void checkTouch (Vector3 pos) {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit != null && hit.transform.gameObject.name == "ButtonA")
        {
            hit.transform.gameObject.GetComponent<Animator>().SetBool("hold",true);
        }
	}
	
	/// <summary>
	/// Releasing over ButtonA clears its hold state and attacks; a release anywhere else does not
	/// attack.
	/// </summary>
	void endTouch (Vector3 pos) {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit != null && hit.transform.gameObject.name == "ButtonA")
        {
            hit.transform.gameObject.GetComponent<Animator>().SetBool("hold", false);
            KilledEnemies();
        }
	}
	
	//Attack enemy animaiton
    private void KilledEnemies()
    {

       // Example: with a cooldown of 0.5 and the last attack at 4.0, a press at 4.3 is ignored,
       // while a press at 4.6 is accepted and stamps 4.6.
       float TimeAtkDelta = Time.time - TimeAtkCooldown;
        if (TimeAtkDelta > TIME_ATK_COOLDOWN)
        {
            TimeAtkCooldown = Time.time;


            //This is the attack animation, not related to kill anything
            anim.SetTrigger("attack");
            // This only marks the worm attack as on time; the kill itself happens in the next
            // trigger enter or stay callback. After an exit timeCollideWorm is 0, so the
            // difference equals the time since play started.
            if ((Time.time - timeCollideWorm) < TIME_ATK_WORM && !isAtkOnTime && !isWormDeath)
            {
                isAtkOnTime = true;
            }

            //For lady bug
            if ((Time.time - timeCollideLB) < TIME_ATK_LB && !isAtkOnTimeLB && !isLBDie)
            {
                isAtkOnTimeLB = true;
            }
        }
    }


    //Code that enables physical collision
	void OnCollisionEnter2D (Collision2D col) {
	}

	void OnCollisionStay2D (Collision2D col) {
	}

	void OnCollisionExit2D (Collision2D col) {
	}

    /// <summary>
    /// Web, worm, ladybug, snake and border_win are checked independently, so one collider can
    /// match more than one block.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Web")
        {
            // Slows movement to a tenth of normal, e.g. DefaultSpeed 2 becomes 0.2, and stamps the
            // time Update uses to lift the slowdown.
            easyJoystick.speed.x = DefaultSpeed / 10;
            easyJoystick.speed.y = DefaultSpeed / 10;
            isOnWeb = true;
            TimeOnWeb = Time.time;
        }
        // The first touch starts the attack window and sets "meet" on the worm; later entries fall
        // through to the kill or escape checks below.
        if (col.gameObject.tag == "Worm" && isCollided==false)
        {
            timeCollideWorm = Time.time;
            isCollided = true;
            isAtkOnTime = false;
            isWormDeath = false;
            col.gameObject.GetComponent<Animator>().SetBool("meet", true);
            Debug.Log(" collided worm " + isCollided + " " + isAtkOnTime + " time " + (Time.time - timeCollideWorm));
        }
        else if ((Time.time - timeCollideWorm) <= TIME_ATK_WORM && col.gameObject.tag == "Worm" && isCollided && isAtkOnTime)
        {

            // Reached on a re-entry inside the window after an on-time attack: the worm dies,
            // isWormDeath blocks any further outcome, and energy_up stays on until EndEnergyUp
            // clears it.
            col.gameObject.GetComponent<Animator>().SetBool("meet",false);
            col.gameObject.GetComponent<Animator>().SetTrigger("death");
            isAtkOnTime = false;
            isWormDeath = true;
            anim.SetBool("energy_up",true);
            
            Debug.Log(" kill worm " + isCollided + " " + isAtkOnTime + " time " + (Time.time - timeCollideWorm));
        }
        else if ((Time.time - timeCollideWorm) > TIME_ATK_WORM && col.gameObject.tag == "Worm" && isCollided && !isWormDeath)
        {
            // The window passed without a kill: the worm's collider becomes a trigger, the worm
            // plays its escape, and the encounter is closed until reload or exit.
            col.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
            col.gameObject.GetComponent<Animator>().SetBool("meet", false);
            col.gameObject.GetComponent<Animator>().SetTrigger("escape");
            isWormDeath = true;

            Debug.Log(" escape worm " + isCollided + " " + isAtkOnTime + " time " + (Time.time - timeCollideWorm));
           
        }

        //For ladybug reload
        if (col.gameObject.tag == "LadyBug" && isCollidedLB == false)
        {
            // Works like the worm logic, but without the "meet" animation.
            timeCollideLB = Time.time;
            isCollidedLB = true;
            isAtkOnTimeLB = false;
            isLBDie = false;
            Debug.Log(" collided lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));
        }
        else if ((Time.time - timeCollideLB) <= TIME_ATK_LB && col.gameObject.tag == "LadyBug" && isCollidedLB && isAtkOnTimeLB)
        {

            col.gameObject.GetComponent<Animator>().SetTrigger("die");
            isAtkOnTimeLB = false;
            isLBDie = true;
            anim.SetBool("energy_up", true);

            Debug.Log(" kill lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));
			
        }
        else if ((Time.time - timeCollideLB) > TIME_ATK_LB && col.gameObject.tag == "LadyBug" && isCollidedLB && !isLBDie)
        {
            col.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            col.gameObject.GetComponent<Animator>().SetTrigger("fly_away");
            isLBDie = true;
            Debug.Log(" fly lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));

        }

        // Example: with TIME_SNAKE_RECOVER 2 and a bite at t=5, a snake entry at t=6 is not
        // registered.
        if (col.gameObject.tag == "Snake" && !isCollidedSnake && (Time.time - timeSnakeRecover) > TIME_SNAKE_RECOVER)
        {
            timeCollideSnake = Time.time;
            isCollidedSnake = true;
        }


        // When the block above has just stamped timeCollideSnake the difference is 0, so a first
        // contact never bites here; only a re-entry during a contact that is still registered can
        // bite.
        if ((Time.time - timeCollideSnake) > TIME_RUN_SNAKE && isCollidedSnake && col.gameObject.tag == "Snake")
        {
            timeCollideSnake = Time.time;

            // Requires the side collider to have a parent that holds the snake's Animator. The
            // direction codes are top 0, right 1, bottom 2 and left 3; any other name keeps -1 and
            // still triggers the attack on this path.
            Animator pAnim = col.gameObject.transform.parent.GetComponent<Animator>();
            int direction = -1;
            if (col.gameObject.name == "Snake_side_b")
            {
                direction = 2;
            }
            else if (col.gameObject.name == "Snake_side_l")
            {
                direction = 3;
            }
            else if (col.gameObject.name == "Snake_side_r")
            {
                direction = 1;
            }
            else if (col.gameObject.name == "Snake_side_t")
            {
                direction = 0;
            }
            pAnim.SetTrigger("attack");
            pAnim.SetInteger("direct", direction);
            //Push scorp
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-transform.up.normalized.x * 20, -transform.up.normalized.y * 20));
            Instantiate(BiteAnim, transform.position, transform.rotation);
            // Health at or below 0 after the bite plays the lose screen found under the name
            // LoseAnim.
            HP_bar.incHP((int)SnakeBite_pt);
            if (HP_bar.CurHealth <= 0)
            {

                GameObject lose = GameObject.Find("LoseAnim");
                lose.GetComponent<ResultScreen>().failCall();
            }

        }


        // Winning requires full health. Level 40 shows the congratulation animation; otherwise the
        // choice between winCall and winNoUnlockCall depends on whether the score equals the
        // current level.
        if (col.gameObject.name == "border_win" && HP_bar.CurHealth == HP_bar.MaxHealth)
        {
            if (sceneManager.GetCurLevel() == 40)
            {
                GameObject congrat = GameObject.Find("CongratAnim");
                congrat.GetComponent<Animator>().SetTrigger("show");
            }

            else if (sceneManager.getScore() == sceneManager.GetCurLevel())
            {
                GameObject win = GameObject.Find("WinAnim");
                win.GetComponent<ResultScreen>().winCall();
            }
            else
            {
                GameObject win = GameObject.Find("WinAnim");
                win.GetComponent<ResultScreen>().winNoUnlockCall();
            }
        }
        

    }

    /// <summary>
    /// Repeats the kill and escape checks on every step of a continuing contact, so prey is
    /// resolved without leaving and re-entering. The escape check comes first here, while
    /// OnTriggerEnter2D checks the kill first.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if ((Time.time - timeCollideWorm) > TIME_ATK_WORM && col.gameObject.tag == "Worm" && isCollided && !isWormDeath)
        {
            col.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
            col.gameObject.GetComponent<Animator>().SetBool("meet", false);
            col.gameObject.GetComponent<Animator>().SetTrigger("escape");
            isWormDeath = true;

            Debug.Log(" escape worm " + isCollided + " " + isAtkOnTime + " time " + (Time.time - timeCollideWorm));

        }
        else if ((Time.time - timeCollideWorm) <= TIME_ATK_WORM && col.gameObject.tag == "Worm" && isCollided && isAtkOnTime)
        {

            col.gameObject.GetComponent<Animator>().SetBool("meet", false);
            col.gameObject.GetComponent<Animator>().SetTrigger("death");
            isAtkOnTime = false;
            isWormDeath = true;
            anim.SetBool("energy_up", true);
          
            Debug.Log(" kill worm " + isCollided + " " + isAtkOnTime + " time " + (Time.time - timeCollideWorm));
        }

        //For ladybug reload
        if ((Time.time - timeCollideLB) <= TIME_ATK_LB && col.gameObject.tag == "LadyBug" && isCollidedLB && isAtkOnTimeLB)
        {

            col.gameObject.GetComponent<Animator>().SetTrigger("die");
            isAtkOnTimeLB = false;
            isLBDie = true;
            anim.SetBool("energy_up", true);

            Debug.Log(" kill lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));
			
        }
        else if ((Time.time - timeCollideLB) > TIME_ATK_LB && col.gameObject.tag == "LadyBug" && isCollidedLB && !isLBDie)
        {
            col.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            col.gameObject.GetComponent<Animator>().SetTrigger("fly_away");
            isLBDie = true;
            Debug.Log(" fly lady bug " + isCollidedLB + " " + isAtkOnTimeLB + " time " + (Time.time - timeCollideLB));
        }

        // Both timers have to elapse, and both are stamped on a bite, so bites are spaced by the
        // larger of the two. Example: with a run time of 1 and a recovery of 2, a bite at t=5
        // allows the next one only after t=7.
        if ((Time.time - timeCollideSnake) > TIME_RUN_SNAKE && isCollidedSnake && col.gameObject.tag == "Snake" && Time.time-timeSnakeRecover > TIME_SNAKE_RECOVER)
        {
            timeCollideSnake = Time.time;
            // timeCollideSnake is already stamped, so a collider without a parent still delays the
            // next attempt even though it never bites.
            if (col.gameObject.transform.parent == null)
            {
                return;
            }
            timeSnakeRecover = Time.time;

            Animator pAnim = col.gameObject.transform.parent.GetComponent<Animator>();
            int direction = -1;
            if (col.gameObject.name == "Snake_side_b")
            {
                direction = 2;
            }
            else if (col.gameObject.name == "Snake_side_l")
            {
                direction = 3;
            }
            else if (col.gameObject.name == "Snake_side_r")
            {
                direction = 1;
            }
            else if (col.gameObject.name == "Snake_side_t")
            {
                direction = 0;
            }
            // Unlike the entry path, an unknown side name skips the bite entirely.
            if (direction == -1)
            {
                return;
            }
            pAnim.SetTrigger("attack");
            pAnim.SetInteger("direct", direction);
            //Push scorp
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-transform.up.normalized.x * 20, -transform.up.normalized.y * 20));
            Instantiate(BiteAnim, transform.position, transform.rotation);
            HP_bar.incHP((int)SnakeBite_pt);
            if (HP_bar.CurHealth <= 0)
            {

                GameObject lose = GameObject.Find("LoseAnim");
                lose.GetComponent<ResultScreen>().failCall();
            }

        }
    }

    /// <summary>
    /// Leaving a creature clears its encounter. Zeroing the contact time makes the next timing
    /// comparison use the whole time since play started.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        Debug.Log("KKKKKKKcollide exit " + col.gameObject.name + " time " + Time.time);
        if (col.gameObject.tag == "Worm")
        {
            isCollided = false;
            isAtkOnTime = false;
            timeCollideWorm = 0;
            isWormDeath = false;
            col.gameObject.GetComponent<Animator>().SetBool("meet", false);
        }

        if (col.gameObject.tag == "LadyBug")
        {
            isCollidedLB = false;
            isAtkOnTimeLB = false;
            timeCollideLB = 0;
            isLBDie = false;
        }

        if (col.gameObject.tag == "Snake")
        {
            isCollidedSnake = false;
            isRunOnTime = false;
            timeCollideSnake = 0;
        }

        if (col.gameObject.tag == "Web")
        {
            // Leaving the web lifts the slowdown at once, whether or not TIME_ONWEB has passed.
            easyJoystick.speed.x = DefaultSpeed;
            easyJoystick.speed.y = DefaultSpeed;
            isOnWeb = false;
        }
    }

    public void EndEnergyUp()
    {
        // Clears the flag that each worm or ladybug kill sets; nothing in this class calls this
        // method.
        anim.SetBool("energy_up", false);
    }

    //Reset worm status
    private void ResetWormStatus()
    {
        // Resets the same worm flags as a worm exit but leaves the worm's Animator alone; it runs
        // when GameController raises OnWormGone.
        isCollided = false;
        isAtkOnTime = false;
        timeCollideWorm = 0;
        isWormDeath = false;
    }

    void OnDestroy()
    {
        // The event is reached through the type, so it outlives this object; removing the handler
        // stops calls into a destroyed scorp.
        GameController.OnWormGone -= ResetWormStatus;
    }

	public void decHealthSpiderAtk()
	{
		// Applies spider bite points the same way as snake bites, including the lose-screen check
		// at zero health.
		HP_bar.incHP ((int)SpiderBite_pt);
		if(HP_bar.CurHealth <=0){
            GameObject lose = GameObject.Find("LoseAnim");
            lose.GetComponent<ResultScreen>().failCall();
		}
	}
}
