/*
 * Chooses which ball the bowler holds and passes it to the first idle ball object when a throw is
 * requested. Awake builds the pick pool from DataManager's ball counts, sets up the left- or
 * right-handed bowler, and caches its animators and hand sprite. Start then calls AnimateBowler
 * once a second. Each call draws a random ball from the pool, spends one of its count or drops it
 * when it has run out, and shows it in the bowler's hand. ThrowBall later launches the type stored
 * by the latest pick, so the thrown ball matches the one shown. HitBall and DisableSprite act on
 * ball objects passed in by other code.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// BallManager indexes its sprite array by this value, so the order follows that array.
/// </summary>
public enum BallType
{
    /// <summary>
    /// SeasonHard has no count and is never removed from the pool. Each later member's stock sits
    /// in ballCount and in DataManager's ballList at its enum value minus one, so TeslaBall (4)
    /// uses index 3.
    /// </summary>
    SeasonHard,
    ZombieSucker,
    GrenadeBall,
    ChemicalSpill,
    TeslaBall,
    Frozoneite
}

public class BallManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach this manager.
    /// </summary>
    public static BallManager instance;
    /// <summary>
    /// When true, Awake takes CurrentPlayer from DataManager instead of the value set in the
    /// Inspector.
    /// </summary>
    public bool SynkDataManager;
    /// <summary>
    /// The pool that AnimateBowler draws from. Awake seeds it with SeasonHard and adds each power
    /// ball that has stock. RemovePurchasedBall drops a spent ball by its sprite name.
    /// </summary>
    public List<Sprite> purchesedBalls;
    public GameObject LeftControl,RightControl;
    public GameObject LeftyBowler, RightyBowler, Player;
    public GameObject[] LeftyObjects, RightyObjects;
    /// <summary>
    /// Indexed by (int)BallType once Awake rebuilds it, so its order must match the enum.
    /// </summary>
    Sprite[] BallSpriteArry = new Sprite[6];
    Animator BowlerAnimator, ShadowAnimator;
    SpriteRenderer HandBall;
    
    Vector3[] HitSpline = new Vector3[4];
    public PlayerType CurrentPlayer;
    public Sprite SeasonHard,ZombieSucker,GrenadeBall,ChemicalSpill,TeslaBall,Frozoneite;
    /// <summary>
    /// Remaining stock of each power ball, copied from the first entry of each ballList row. Index
    /// 0 is ZombieSucker.
    /// </summary>
    public int [] ballCount;
    BallType ShootBallType;
    /// <summary>
    /// Ball objects reused in array order. ThrowBall takes the first one that is not yet thrown.
    /// </summary>
    public BallScript[] BallControl;
    public Transform[] LeftAnchors,RightAnchors,ThrowAnchors;
    Vector3[] ThrowSpline;
    bool[] isBallThrown;
    bool[] isBallHitted;
    int[] BallHitPoints;
   
    void Awake()
    {
        // Built here rather than in the field initializer, because a field initializer cannot read
        // the instance sprite fields.
        BallSpriteArry= new Sprite []{ SeasonHard, ZombieSucker, GrenadeBall, ChemicalSpill, TeslaBall, Frozoneite };
        purchesedBalls.Add(SeasonHard);
        // DataManager.instance must already exist, so its Awake has to run before this one.
        ballCount = new int[DataManager.instance.ballList.Length];
        for (int i = 0; i < DataManager.instance.ballList.Length; i++)
        {
            ballCount[i] = DataManager.instance.ballList[i][0];
            if (DataManager.instance.ballList[i][0] > 0)
            {
                // Row i of ballList is the power ball after SeasonHard, hence i+1. With
                // ballList[2][0] = 4, ChemicalSpill joins the pool and ballCount[2] becomes 4.
                // ballList can therefore have at most five rows.
                purchesedBalls.Add(BallSpriteArry[i+1]);
            }
        }

        if (SynkDataManager)
        {
            CurrentPlayer = DataManager.instance.GetSetPlayer;
        }
        // Both controls start hidden so that only the matching side is switched on below.
        LeftControl.SetActive(false);
        RightControl.SetActive(false);
        instance = this;
        if (CurrentPlayer == PlayerType.Lefty)
        {
            ThrowAnchors = LeftAnchors;
            RightyBowler.SetActive(false);
            LeftyBowler.SetActive(true);
            // The lefty layout keeps the player unmirrored. The righty branch flips it on x with a
            // scale of -1.
            Player.transform.localScale = new Vector3(1, 1, 1);
            LeftControl.SetActive(true);
            foreach(GameObject g in RightyObjects)
            {
                g.SetActive(false);
            }
            foreach (GameObject g in LeftyObjects)
            {
                g.SetActive(true);
            }
            BowlerAnimator = LeftyBowler.GetComponent<Animator>();
            // The bowler's first child must carry the shadow Animator and its second child the
            // hand-ball SpriteRenderer.
            ShadowAnimator = LeftyBowler.transform.GetChild(0).GetComponent<Animator>();
            HandBall = LeftyBowler.transform.GetChild(1).GetComponent<SpriteRenderer>();
        }
        else
        {
            ThrowAnchors = RightAnchors;
            RightyBowler.SetActive(true);
            LeftyBowler.SetActive(false);
            Player.transform.localScale = new Vector3(-1, 1, 1);
            RightControl.SetActive(true);
            foreach (GameObject g in LeftyObjects)
            {
                g.SetActive(false);
            }
            foreach (GameObject g in RightyObjects)
            {
                g.SetActive(true);
            }
            BowlerAnimator =RightyBowler.GetComponent<Animator>();
            ShadowAnimator = RightyBowler.transform.GetChild(0).GetComponent<Animator>();
            HandBall = RightyBowler.transform.GetChild(1).GetComponent<SpriteRenderer>();
        }
    }
	// Use this for initialization
	void Start ()
    {
        foreach (BallScript b in BallControl)
        {
            // Hides the SpriteRenderer on the first child of every ball before play starts.
            b.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        }
        isBallThrown = new bool[BallControl.Length];
        BowlerAnimator.SetInteger("AnimState",1);
        // AnimateBowler first runs after one second and then every second, so a new ball is picked
        // each second whether or not one was thrown.
        InvokeRepeating("AnimateBowler",1,1);
	}
    
    // Update is called once per frame
    void Update ()
    {
       
        if (Input.GetKeyDown("r"))
        {
            // Pressing R reloads the loaded scene, which runs Awake again and rebuilds the pool
            // from DataManager.
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    public void AnimateBowler()
    {
        // Random.Range with ints excludes its upper bound, so it picks a valid pool index: 0 to 2
        // when there are three sprites.
        int X =Random.Range(0,purchesedBalls.Count);
        ShootBallType = checkNameAndReply(purchesedBalls[X].name);
        // When the chosen ball has run out, it is removed from the pool and this pick throws the
        // plain SeasonHard ball.
        checkAvailablePowerBalls(ShootBallType);
        // AnimState is 2 while ZombieManager waits for a new layer and 1 otherwise. ThrowBall
        // checks the same flag.
        if (ZombieManager.instance.waitngForNewLayer == false)
        {
            BowlerAnimator.SetInteger("AnimState", 1);
        }
        else
        {
            BowlerAnimator.SetInteger("AnimState", 2);
        }
        // Uses the type as left by checkAvailablePowerBalls, so a spent ball is shown as
        // SeasonHard.
        HandBall.sprite = BallSpriteArry[(int)ShootBallType] ; 
    }
    /// <summary>
    /// Maps a sprite name to its type. Any name not listed here falls back to SeasonHard.
    /// </summary>
    BallType checkNameAndReply(string name)
    {
        BallType returnType = BallType.SeasonHard;

        switch (name)
        {
            case "SeasonHard":
                returnType = BallType.SeasonHard;
                break;
            case "ZombieSucker":
                returnType = BallType.ZombieSucker;
                break;
            case "GrenadeBall":
                returnType = BallType.GrenadeBall;
                break;
            case "ChemicalSpill":
                returnType = BallType.ChemicalSpill;
                break;
            case "TeslaBall":
                returnType = BallType.TeslaBall;
                break;
            case "Frozoneite":
                returnType = BallType.Frozoneite;
                break;
        }
        return returnType;
    }
    /// <summary>
    /// A ball's count is spent when it is picked, and the ball is only removed on the pick after
    /// its count reaches zero. With a count of 1, the first pick throws it and leaves 0; the next
    /// pick of that ball removes it and throws SeasonHard.
    /// </summary>
    void checkAvailablePowerBalls(BallType ballName)
    {
        switch (ballName)
        {
            // SeasonHard has no count and is never spent.
            case BallType.SeasonHard:
                break;
            case BallType.ZombieSucker:
                if (ballCount[0] > 0)
                {
                    ballCount[0]--;
                }
                else
                {
                    RemovePurchasedBall("ZombieSucker");
                }
                break;
            case BallType.GrenadeBall:
                if (ballCount[1] > 0)
                {
                    ballCount[1]--;
                }
                else
                {
                    RemovePurchasedBall("GrenadeBall");
                }
                break;
            case BallType.ChemicalSpill:
                if (ballCount[2] > 0)
                {
                    ballCount[2]--;
                }
                else
                {
                    RemovePurchasedBall("ChemicalSpill");
                }
                break;
            case BallType.TeslaBall:
                if (ballCount[3] > 0)
                {
                    ballCount[3]--;
                }
                else
                {
                    RemovePurchasedBall("TeslaBall");
                }
                break;
            case BallType.Frozoneite:
                if (ballCount[4] > 0)
                {
                    ballCount[4]--;
                }
                else
                {
                    RemovePurchasedBall("Frozoneite");
                }
                break;
        }
    }
    /// <summary>
    /// Matches by sprite name, the same names that checkNameAndReply reads.
    /// </summary>
    void RemovePurchasedBall(string name)
    {
        print(name);
        // The ball that ran out is not thrown; the plain ball goes instead.
        ShootBallType = BallType.SeasonHard;
        for(int i = 0; i < purchesedBalls.Count; i++)
        {
            if (purchesedBalls[i].name == name)
            {
                purchesedBalls.RemoveAt(i);
            }
        }
    }
    
    /// <summary>
    /// Does nothing while ZombieManager waits for a new layer, or when every ball is already
    /// thrown.
    /// </summary>
    public void ThrowBall()
    {
        if (ZombieManager.instance.waitngForNewLayer == false)
        {
        
        
            for (int i = 0; i < BallControl.Length; i++)
            {
                if (BallControl[i].IsBallThrown==false)
                {
                    BallControl[i].ThrowBall(ShootBallType);
                    return;
                }
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Returns the type from the latest AnimateBowler pick.
    /// </summary>
    public BallType GetShootballType
    {
        get
        {
            return ShootBallType;
        }
    }

    /// <summary>
    /// Only HellFire acts: it shoots the ball again with 5 and the ball's own type. Other bats, and
    /// objects without a BallScript, are left alone.
    /// </summary>
    public void HitBall(BatType HitBatType, GameObject ball)
    {
        switch (HitBatType)
        {
            case BatType.HellFire:
                if (ball.GetComponent<BallScript>() != null)
                {
                    BallType Bt = ball.GetComponent<BallScript>().ThisBallType;
                    ball.GetComponent<BallScript>().ShootBall(5,Bt);
                }
                break;
            case BatType.LigtningStrike:
                break;
            case BatType.NinjaChop:
                break;
            case BatType.TecnoKiller:
                break;
            case BatType.WildStorm:
                break;
            case BatType.WoodenLord:
                break;
        }
    }
    /// <summary>
    /// The TrailRenderer is optional, but the object must have a SpriteRenderer.
    /// </summary>
    public void DisableSprite(GameObject Ball)
    {
        if (Ball.GetComponent<TrailRenderer>() != null)
        {
            Ball.GetComponent<TrailRenderer>().enabled = false;
        }
        Ball.GetComponent<SpriteRenderer>().enabled = false;
    }
}
