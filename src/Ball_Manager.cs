/*
 * Moves one ball sprite each physics step according to three flags, checked in priority order:
 * throwball, then hitball, then deflect. While thrown, the ball glides toward destroy.ins.pitch,
 * and after a trigger tagged "Pitch" sets bounce it glides toward destroy.ins.wk instead. Once
 * hit, it turns on physics and its trail, is pushed along a direction derived from
 * destroy.ins.direction, and a LeanTween shrinks it. Every enable schedules Destroy after 1.6
 * seconds, which deactivates the ball and resets its per-flight state.
 */
using UnityEngine;

public class Ball_Manager : MonoBehaviour {
    public bool throwball = true;
    public bool hitball;
    public bool deflect;
    public Vector3[] path;
    LTSpline spline;
    public AnimationCurve customAnimationCurve;
    /// <summary>
    /// Set in Awake, so when several balls exist it refers to whichever one woke last.
    /// </summary>
    public static Ball_Manager ins;
    public bool bounce;
    Vector2 direction;
    /// <summary>
    /// True once Hitball has fixed the base direction for this flight; Destroy clears it so the
    /// next flight computes the direction again.
    /// </summary>
    bool getdir;
    /// <summary>
    /// Horizontal part of the push Deflect applies every step; the vertical part is fixed at 0.5,
    /// and both are scaled by 800.
    /// </summary>
    public float deflectp;


    void Awake()
    {
        ins = this;
        throwball = true;
        hitball = false;
        bounce = false;
        getdir = false;
    }



    void Start () {
	
	}
	

	void FixedUpdate () {

        // The else chain gives throwball priority over the other two flags; with no flag set,
        // nothing moves the ball here.
        if (throwball)
        {
            Throwball();
            this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
        else if (hitball)
        {
            Hitball();
            this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = -3;

        }
        else if (deflect)
        {
            Deflect();
        }
        

    }


    public void Throwball()
    {
        // Moves at 6 units per second, since Time.deltaTime inside FixedUpdate is the fixed step.
        if (!bounce)
            transform.position = Vector3.MoveTowards(transform.position, destroy.ins.pitch.position, 6 * Time.deltaTime);
        else
            transform.position = Vector3.MoveTowards(transform.position, destroy.ins.wk.position, 6 * Time.deltaTime);

        this.gameObject.transform.localScale = new Vector2(0.14f, 0.14f);
        spline = new LTSpline(path);
    }
    public void Hitball()
    {

        // Trail renderer
        
        this.gameObject.GetComponent<TrailRenderer>().enabled = true;

        this.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        
        // Base direction, computed once per flight: y/14 pulls x toward zero, so (0.5, 0.7)
        // becomes (0.45, 0.7) and (-0.5, 0.7) becomes (-0.45, 0.7).
        if (!this.gameObject.GetComponent<Ball_Manager>().getdir)
        {
            direction = destroy.ins.direction;
            if (destroy.ins.direction.x < 0 )
            {
                direction = new Vector2(destroy.ins.direction.x + (destroy.ins.direction.y / 14), destroy.ins.direction.y);
            }
            else if (destroy.ins.direction.x >= 0 )
            {
                direction = new Vector2(destroy.ins.direction.x - (destroy.ins.direction.y / 14), destroy.ins.direction.y);
            }
            this.gameObject.GetComponent<Ball_Manager>().getdir = true;
        }

       

        // This drift accumulates every step. With x 0.5 and y 0.7, x grows by 0.004 per step; with
        // x -0.5 and y 0.7, x falls by 0.004 and y drops by 0.001.
        if (destroy.ins.direction.x<0)
        {
            direction.x -= ((destroy.ins.direction.y / 300) - (destroy.ins.direction.x / 300));

            direction.y += destroy.ins.direction.x / 500;
        }
        else if (destroy.ins.direction.x > 0)
        {
            direction.x += (destroy.ins.direction.y / 300) + (destroy.ins.direction.x / 300);
        }
        else if (destroy.ins.direction.x == 0)
        {
            direction.y +=  (destroy.ins.direction.x / 500);
        }
        
        this.gameObject.GetComponent<Rigidbody2D>().AddForce(direction*400);

        // After the force is queued, the current velocity is reversed and cut to 90% on every
        // step.
        this.gameObject.GetComponent<Rigidbody2D>().velocity = this.gameObject.GetComponent<Rigidbody2D>().velocity * -0.9f;
        if (hitball)
        {
            // Restarted on every step while hit, with duration 1.7 - y/2.5; for example, y 0.7
            // gives 1.42 seconds.
            LeanTween.scale(this.gameObject, new Vector2(0, 0), (1.7f - (destroy.ins.direction.y / 2.5f))).setEase(LeanTweenType.linear);
        }
    }

    public void Deflect()
    {



        this.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2 (deflectp, 0.5f)*800);

        this.gameObject.GetComponent<Rigidbody2D>().velocity = this.gameObject.GetComponent<Rigidbody2D>().velocity * -0.9f;
    }

    void OnEnable()
    {        
        // Invoke finds the method by name, so the method must keep the name Destroy.
        Invoke("Destroy", 1.6f);        
    }

    /// <summary>
    /// Deactivating the object also runs OnDisable, which cancels the invokes and tweens too.
    /// </summary>
    public void Destroy()
    {
        this.gameObject.SetActive(false);
        LeanTween.cancel(this.gameObject);
        this.gameObject.GetComponent<Ball_Manager>().getdir = false;
        this.gameObject.GetComponent<TrailRenderer>().enabled = false;
        bounce = false;
        CancelInvoke();




    }
    void OnDisable()
    {
        CancelInvoke();
        LeanTween.cancel(this.gameObject);
    }


    /// <summary>
    /// Once set, bounce redirects Throwball to the wk target, and only Destroy clears it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Pitch")
        {
            bounce = true;
        }
    }



}
