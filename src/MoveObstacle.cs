/*
 * Sends this object from its parent's position toward the player along a spline while it grows
 * from half to full size, then reacts to what it touches. A ball stops it and the player receives
 * a hit. SetState returns it to the parent, hidden and reset, ready for the next SetPath.
 */
using UnityEngine;

public class MoveObstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void SetPath()
	{
		this.gameObject.SetActive (true);
		this.transform.localScale=new Vector3(0.5f,0.5f,1);
		Vector3 Target=ZombieManager.instance.PlayerTransform.position+new Vector3(0,0.1f,0);
		// The zero vectors at both ends are LeanTween's spline control points, so travel runs from
		// the parent's position to just above the player in 2 seconds.
		Vector3[] Curve={Vector3.zero,transform.parent.position,Target,Vector3.zero
		};
		LeanTween.moveSpline(this.gameObject, Curve, 2).setEase(LeanTweenType.linear);
		LeanTween.scale (this.gameObject, new Vector3 (1, 1, 1), 2).setEase (LeanTweenType.easeInOutQuad);
	}
	void OnTriggerEnter2D(Collider2D Target)
	{
		if (Target.tag == "Ball") {
			Target.GetComponent<BallScript>().DestroyBallFromBall();
			LeanTween.cancel (this.gameObject);
			gameObject.GetComponent<Animator>().SetInteger("State",1);
			Target.GetComponent<BallScript>().swipe=5;
		}
		if (Target.tag == "Player") {
			// Disabling the collider first keeps one trip from hitting the player more than once.
			gameObject.GetComponent<CircleCollider2D>().enabled=(false);
			transform.parent.GetComponent<ZombieMovement>().HitPlayer();
			gameObject.GetComponent<Animator>().SetInteger("State",1);
		}
	}
	public void SetState()
	{
		transform.position=transform.parent.position;
		gameObject.GetComponent<CircleCollider2D>().enabled=(true);
		gameObject.GetComponent<Animator>().SetInteger("State",0);
		gameObject.SetActive(false);
	}
}
