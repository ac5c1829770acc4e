/*
 * Runs one batting match: Awake resets the match flags and shows the batsman for the chosen hand,
 * and Start sets the team label and the run target. Each frame, Update turns a one-finger swipe,
 * or the z key, into a clamped hit direction for the ball in play. A trigger on this object
 * removes balls that reach it and counts a wicket for each obstacle that enters. scoreV and
 * healthover are only read here; Update compares them and wicket with the target and starts
 * GameWon or GameLoss, whose coroutines show the result panel and then freeze time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class destroy : MonoBehaviour {
    /// <summary>
    /// Set in Awake. The tutorial script reaches this component through it, and this class also
    /// reads its own fields through it.
    /// </summary>
    public static destroy ins;
    public Text check_text;
    /// <summary>
    /// Cleared together with onehit_bool when a ball reaches the trigger; neither is read in this
    /// class.
    /// </summary>
    public bool destroy_ball;
    public GameObject newBallPrefab;
    /// <summary>
    /// The ball in play, if any. A swipe release switches its Ball_Manager from thrown to hit.
    /// </summary>
    public GameObject newBallIns;
    /// <summary>
    /// World-space swipe points from the first touch; direction is end minus start, clamped before
    /// it is handed to the ball.
    /// </summary>
    public Vector2 start;
    public Vector2 end;
    public Vector2 direction;
    Vector2 ball_start_postion;
    GameObject batsmen;
    public GameObject righty;
    public GameObject lefty;
    public GameObject panel;
    public GameObject[] zombies;
    public GameObject two, four , six;
    public Text score_text;
    public Text target_text;
    /// <summary>
    /// score is what score_text shows during play, while scoreV drives the win check and the result
    /// texts; neither is changed in this class.
    /// </summary>
    public int score;
    public int scoreV;
    public bool onehit_bool;
    /// <summary>
    /// Set true on every accepted release or z press and never reset here.
    /// </summary>
    public bool hitted;
    /// <summary>
    /// won is set only when the win coroutine ends, gameover as soon as GameLoss runs; stopall is
    /// set by both and not read in this class.
    /// </summary>
    public bool won;
    public bool gameover;
    public bool healthover;
    public bool stopall;
    public int target_run;
    /// <summary>
    /// One per obstacle entering the trigger; ten ends the match in Update.
    /// </summary>
    public int wicket;
    public Transform[] pt1;
    public Vector3[] path;
	public Transform pitch , wk;
    /// <summary>
    /// Field initialisers run when the component is created, so this holds the currentxp of that
    /// moment, not of share time.
    /// </summary>
    string subject = "Zombie Cricket Awesome Game Beat my Score " + DataManager.instance.currentxp;
    string body = "Play Zombie Cricket  https://play.google.com/store/apps/details?id=com.renrolin.cricketzombie";
    public GameObject Touchtrail;
    public Image swipedim, instr, instr1, instr2, instr3, instr4,notes;
    public Text aim;
    public GameObject tutzom;
	public GameObject[] pointer;
	public string myteam;
	public Sprite myflag;
    /// <summary>
    /// Set by GameWon and GameLoss so the win check in Update runs once.
    /// </summary>
    public bool stop_zombie;
    /// <summary>
    /// Pointer index for swipe feedback: 0 for a lefty, 1 for a righty, and 0 when neither hand
    /// matches.
    /// </summary>
    int CUR_POINT;
	/// <summary>
	/// Unity runs every Awake in a scene before any Start, so ins and these reset flags are ready
	/// before other scripts' Start methods read them.
	/// </summary>
	void Awake()
    {
        ins = this;
        hitted = false;
        healthover = false;
        stopall = false;
        wicket = 0;
        won = false;
        gameover = false;
        if (DataManager.instance.GetSetPlayer == PlayerType.Lefty)
        {
            lefty.SetActive(true);
			CUR_POINT = 0;
        }
        else if (DataManager.instance.GetSetPlayer == PlayerType.Righty)
        {
			CUR_POINT = 1;
            righty.SetActive(true);
        }
        // Switches the shared background source to the in-game clip and restarts it.
        SoundManager._instance.bgSound.clip = SoundManager._instance.inGame;
        SoundManager._instance.bgSound.Play();
    }

    // Use this for initialization
    void Start () {
		// Loads the opponent flag from Resources under Flags/ with the lower-cased opponent name;
		// Resources.Load returns null if no sprite matches.
		myflag = Resources.Load<Sprite>("Flags/" + DataManager.instance.current_opo.ToLower());   
        print(DataManager.instance.batUnlocked[1]);
        // FindWithTag only finds active objects, so this runs after Awake has activated one of the
        // batsman objects.
        batsmen = GameObject.FindWithTag("Player");
		wk = GameObject.FindWithTag ("wk").transform;
        // timeScale is global and survives a scene reload, and both result coroutines leave it at
        // 0, so a replay must set it back here.
        Time.timeScale = 1;

        // Team index 0 to 8 picks a short label with a trailing space for the score text; any
        // other value leaves myteam as it was.
        if(DataManager.instance.current_team == 0)
        {
            myteam = "BAN ";
        }
        else if (DataManager.instance.current_team == 1)
        {
            myteam = "SRI ";
        }
        else if (DataManager.instance.current_team == 2)
        {
            myteam = "ENG ";
        }
        else if (DataManager.instance.current_team == 3)
        {
            myteam = "NZ ";
        }
        else if (DataManager.instance.current_team == 4)
        {
            myteam = "WI ";
        }
        else if (DataManager.instance.current_team == 5)
        {
            myteam = "SA ";
        }
        else if (DataManager.instance.current_team == 6)
        {
            myteam = "PAK ";
        }
        else if (DataManager.instance.current_team == 7)
        {
            myteam = "AUS ";
        }
        else if (DataManager.instance.current_team == 8)
        {
            myteam = "IND ";
        }

		DataManager.instance.FlurryLogEvent("User Team is " + myteam + "Match Started with "+  DataManager.instance.current_opo.ToLower());

        if (DataManager.instance.is_Demo_Match)
        {
            // Random.Range with ints excludes the upper bound, so a demo target is 15 to 49.
            ins.target_run = Random.Range(15,50);
        }
        else
        {
            // Levels 0 to 7 map to targets 20, 30, 40, 50, 60, 70, 75 and 80; other levels keep
            // the Inspector value.
            if (DataManager.instance.current_level == 0)
            {
                target_run = 20;
            }
            if (DataManager.instance.current_level == 1)
            {
                target_run = 30;
            }
            if (DataManager.instance.current_level == 2)
            {
                target_run = 40;
            }
            if (DataManager.instance.current_level == 3)
            {
                target_run = 50;
            }
            if (DataManager.instance.current_level == 4)
            {
                target_run = 60;
            }
            if (DataManager.instance.current_level == 5)
            {
                target_run = 70;
            }
            if (DataManager.instance.current_level == 6)
            {
                target_run = 75;
            }
            if (DataManager.instance.current_level == 7)
            {
                target_run = 80;
            }
        }

        target_text.text = "Target : " + ins.target_run;
        // For example team 0 with score 12 and 3 wickets shows "BAN 12/3".
        ins.score_text.text = myteam +ins.score +"/"+wicket;

       target_text.text = "Target : " + ins.target_run;
    }
	
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Ball")
        {
            coll.GetComponent<Ball_Manager>().Destroy();
            destroy_ball = false;
            onehit_bool = false;
        }
        if (coll.tag == "box")
        {
            // The obstacle is told to finish, shrunk and hidden, and its LeanTween animations are
            // cancelled so no tween keeps moving the hidden object.
            coll.gameObject.GetComponent<obs_moveDown>().GhostDestroy();
            coll.gameObject.transform.localScale = new Vector2(0.5f, 0.5f);
            coll.gameObject.SetActive(false);
            LeanTween.cancel(coll.gameObject);

            wicket += 1;

            // While the tutorial has not been completed, each wicket brings back the note panel
            // with the score highlight.
            if (!DataManager.instance.tuto)
            {
                notes.gameObject.SetActive(true);
                instr3.gameObject.SetActive(true);
              
            }

            ins.score_text.text = myteam +ins.score +"/"+wicket;
        }


    }
    // Update is called once per frame
    void Update () {
        // Keeps the tutorial note hidden after a loss has begun.
        if (gameover)
        {
            notes.gameObject.SetActive(false);
        }
        // Once scoreV reaches the target, target_run is lowered by the per-level table, e.g. level
        // 0 shows 15 after a target of 20; level 6 stays 75 and level 7 rises to 85. won only
        // becomes true ten seconds later in GameWonDance, so stop_zombie, set by GameWon, keeps
        // this block from repeating until then.
        if (scoreV >= target_run && !won && !stop_zombie)
        {
            if (DataManager.instance.current_level == 0)
            {
                target_run = 15;
            }
            if (DataManager.instance.current_level == 1)
            {
                target_run = 25;
            }
            if (DataManager.instance.current_level == 2)
            {
                target_run = 35;
            }
            if (DataManager.instance.current_level == 3)
            {
                target_run = 45;
            }
            if (DataManager.instance.current_level == 4)
            {
                target_run = 55;
            }
            if (DataManager.instance.current_level == 5)
            {
                target_run = 65;
            }
            if (DataManager.instance.current_level == 6)
            {
                target_run = 75;
            }
            if (DataManager.instance.current_level == 7)
            {
                target_run = 85;
            }
            GameWon();
        }
        // A loss needs ten wickets or no health, and is ignored once won is set. During the
        // ten-second win delay won is still false, so a loss can still start. gameover, set by
        // GameLoss, starts it only once.
        if (wicket >= 10 || healthover)
        {
            if (!won && !gameover)
            {
                GameLoss();
            }
        }


        // Only the first touch is used; other fingers are ignored.
        if (Input.touchCount > 0)
        {
           
            Touch touch = Input.touches[0];
            // A new swipe records its start point and shows and animates the pointer for the
            // current hand.
            if (touch.phase == TouchPhase.Began)
            {
                start = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));
				pointer[CUR_POINT].transform.GetChild(0).GetComponent<Animator> ().SetBool ("active", true);
				pointer[CUR_POINT].gameObject.SetActive (true);

            }
            if (touch.phase == TouchPhase.Moved)
            {
                // While dragging, the trail follows the finger and the pointer turns toward the
                // drag offset from the start point.
                Vector2 s = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));
                Touchtrail.transform.position = s;
                Vector2 diff = s - start;
				// Adding and then subtracting the pointer position leaves just (diff.x, diff.y,
				// 0). Atan2 measures from +x and 90 is taken off so the pointer's up axis faces
				// the swipe: a straight-up drag (0, 1) gives 90 - 90 = 0, a rightward drag (1, 0)
				// gives -90.
				Vector3 diff1 = new Vector3 ( pointer[CUR_POINT].transform.position.x + diff.x,  pointer[CUR_POINT].transform.position.y + diff.y, 0)- pointer[CUR_POINT].transform.position;
				float angle = Mathf.Atan2(diff1.y, diff1.x) * Mathf.Rad2Deg;
				int offset = 90;
				pointer[CUR_POINT].transform.rotation = Quaternion.AngleAxis(angle - offset, Vector3.forward);

            }
            // Releasing stops the pointer animation whether or not the ball can be hit.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
				pointer[CUR_POINT].transform.GetChild(0).GetComponent<Animator> ().SetBool ("active", false);
                
            }
            // The hit itself is accepted only while PlayerTurn reports the ball as hittable.
            if (PlayerTurn.ins.hittableball)
            {
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    hitted = true;
                    end = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));
                    batsmen.GetComponent<Animator>().SetBool("hit", true);
                    SoundManager.instance.shootBall();

                    direction = end - start;
					// The pointer is turned to the swipe before clamping, so it can show a steeper
					// angle than the hit the ball receives.
					Vector3 diff1 = new Vector3 (pointer[CUR_POINT].transform.position.x + direction.x, pointer [CUR_POINT].transform.position.y + direction.y, 0)- pointer[CUR_POINT].transform.position;
					float angle = Mathf.Atan2(diff1.y, diff1.x) * Mathf.Rad2Deg;
					int offset = 90;
					pointer[CUR_POINT].transform.rotation = Quaternion.AngleAxis(angle - offset, Vector3.forward);

                    // Clamp for a left-handed swing: x is kept at or above -2 and y at or below
                    // 2.3. For example (-3, 4) becomes (-2, 2.3) and (1, 5) becomes (1, 2.3).
                    // A righty's x is capped at 2 instead, as on the keyboard path.
                    if (DataManager.instance.GetSetPlayer == PlayerType.Righty)
                    {
                        // For example a righty swipe of (3, 4) becomes (2, 2.3).
                        if (direction.x > 2) direction = new Vector2(2, direction.y);
                        if (direction.y > 2.3) direction = new Vector2(direction.x, 2.3f);
                    }
                    else if (direction.y > 2.3 || direction.x < -2)
                    {
                        if (direction.x < -2 && direction.y < 2.3)
                        {
                            direction = new Vector2(-2, direction.y);
                        }
                        else if (direction.x > -2 && direction.y > 2.3)
                        {
                            direction = new Vector2(direction.x, 2.3f);
                        }
                        else if (direction.x < -2 && direction.y > 2.3)
                        {
                            direction = new Vector2(-2, 2.3f);
                        }
                        else
                        {
                            direction = new Vector2(direction.x, direction.y);
                        }
                    }
                    // Displays the final hit vector on screen.
                    check_text.text = direction.ToString();
					// Hands the hit to the ball: it stops following its throw and takes the hit
					// path.
					if (newBallIns!=null  && hitted)
                    {
                        newBallIns.GetComponent<Ball_Manager>().throwball = false;
                        newBallIns.GetComponent<Ball_Manager>().hitball = true;
                    }
                    // During the tutorial the first hit removes the swipe hint and sets normal
                    // time again.
                    if (!DataManager.instance.tuto)
                    {
                        swipedim.gameObject.SetActive(false);
                        Time.timeScale = 1; ;
                    }
                }
            }
        }
       
        // Keyboard hit: it reuses the start and end of the last touch, so it repeats that swipe;
        // with no earlier touch both are zero and direction is (0, 0).
        if (Input.GetKeyDown("z")  && PlayerTurn.ins.hittableball )
        {
            check_text.text = "touched";
            hitted = true;
            SoundManager.instance.shootBall();
            direction = end - start;
            

            // Lefty keeps x at or above -2, righty at or below 2, and both cap y at 2.3; for
            // example a righty (5, 1) becomes (2, 1).
            if (DataManager.instance.GetSetPlayer == PlayerType.Lefty)
            {
                if (direction.y > 2.3 || direction.x < -2)
                {
                    if (direction.x < -2 && direction.y < 2.3)
                    {
                        direction = new Vector2(-2, direction.y);
                    }
                    else if (direction.x > -2 && direction.y > 2.3)
                    {
                        direction = new Vector2(direction.x, 2.3f);
                    }
                    else if (direction.x < -2 && direction.y > 2.3)
                    {
                        direction = new Vector2(-2, 2.3f);
                    }
                    else
                    {
                        direction = new Vector2(direction.x, direction.y);
                    }

                }

            }
            else if (DataManager.instance.GetSetPlayer == PlayerType.Righty)
            {
                if (direction.y > 2.3 || direction.x > 2)
                {
                    if (direction.x > 2 && direction.y < 2.3)
                    {
                        direction = new Vector2(2, direction.y);
                    }
                    else if (direction.x < 2 && direction.y > 2.3)
                    {
                        direction = new Vector2(direction.x, 2.3f);
                    }
                    else if (direction.x > 2 && direction.y > 2.3)
                    {
                        direction = new Vector2(2, 2.3f);
                    }
                    else
                    {
                        direction = new Vector2(direction.x, direction.y);
                    }

                }
            }

			// Unlike the touch path, the pointer here turns to the clamped direction.
			Vector3 diff1 = new Vector3 (pointer[CUR_POINT].transform.position.x + direction.x, pointer [CUR_POINT].transform.position.y + direction.y, 0)- pointer[CUR_POINT].transform.position;
			float angle = Mathf.Atan2(diff1.y, diff1.x) * Mathf.Rad2Deg;
			int offset = 90;
			pointer[CUR_POINT].transform.rotation = Quaternion.AngleAxis(angle - offset, Vector3.forward);

			if (newBallIns!=null  && hitted)
            {
                newBallIns.GetComponent<Ball_Manager>().throwball = false;
                newBallIns.GetComponent<Ball_Manager>().hitball = true;
                // Here the hit animation plays only when a ball exists, while the touch path plays
                // it on every accepted release.
                batsmen.GetComponent<Animator>().SetBool("hit", true);
            }
        }
        
    }

    public void Restart()
    {
		// Reloads the current scene; Start then sets timeScale back to 1.
		Application.LoadLevel (Application.loadedLevel);
    }

    /// <summary>
    /// Starts the win sequence. stop_zombie stops Update from calling this again, while won stays
    /// false until the coroutine ends.
    /// </summary>
    public void GameWon()
    {
        SoundManager.instance.audience();
        stopall = true;
        stop_zombie = true;
        batsmen.GetComponent<Animator>().SetBool("won", true);
        StartCoroutine("GameWonDance");
    }

    /// <summary>
    /// gameover is set at once, so the loss check in Update starts this only once.
    /// </summary>
    public void GameLoss()
    {
        stopall = true;
        stop_zombie = true;
        gameover = true;
        batsmen.GetComponent<Animator>().SetBool("loss", true);
        StartCoroutine("GameLossDance");
    }

    IEnumerator GameLossDance()
    {
        // WaitForSeconds uses scaled time, which is why timeScale is set to 0 only as the last
        // step.
        yield return new WaitForSeconds(5f);
        GUIManager.instance.ShowState(GameState.GameOver);
		ZombieManager.instance.Result ();
        // For example "BAN 45/10    Target : 50".
        GUIManager.instance.ScoreFail.text = myteam +ins.scoreV+"/"+ wicket+"    Target : "+ins.target_run;
		obs_moveDown.ins.isdying=true;
        Touchtrail.GetComponent<TrailRenderer>().enabled = false;
        Time.timeScale = 0;
    }

    public IEnumerator GameWonDance()
    {
        // After ten seconds won becomes true, and from then on the loss check in Update is
        // skipped.
        yield return new WaitForSeconds(10f);
        SoundManager.instance.Win();
        won = true;
		// Shows target_run as Update lowered it when the target was reached.
		target_text.text = "Target : " + ins.target_run;
		ZombieManager.instance.Result ();
        GUIManager.instance.ShowState(GameState.GameWon);
        // For example "BAN : 52/4    Target : 45".
        GUIManager.instance.finalScore.text = myteam +": "+ins.scoreV + "/" + wicket + "    Target : " + ins.target_run;
        obs_moveDown.ins.isdying = true;
        Time.timeScale = 0;
        Touchtrail.GetComponent<TrailRenderer>().enabled = false;
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent carrying the subject and body as plain text and starts
    /// it from Unity's current activity, which lets the user choose an app to share through. The
    /// AndroidJavaClass calls work only in an Android build.
    /// </summary>
    public void shareText()
    {
        DataManager.instance.FlurryLogEvent("User Sharing App Link");
        Debug.Log("Share Text");
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
