/*
 * Trigger zone for balls: each Ball-tagged collider entering it costs the player one health, and
 * one already hit also gets swipe set to 5 and, for most listed types, is destroyed.
 */
using UnityEngine;

public class HumanBallDestroyer : MonoBehaviour {

	public static HumanBallDestroyer instance = null;
	public string Path;
	public Vector3 StartPosition,local_scale;
	
	// Update is called once per frame
	void Update () 
	{

	}
	void OnTriggerEnter2D(Collider2D Target)
	{
		if(Target.tag == "Ball")
		{
			// Ball types with no case here are left alone; TeslaBall gets swipe set but no
			// DestroyBall call.
			if(Target.GetComponent<BallScript>().IsBallHitted)
			{
				switch(Target.GetComponent<BallScript>().ThisBallType)
				{
				case BallType.ChemicalSpill: 
					Target.GetComponent<BallScript>().swipe=5;
					Target.GetComponent<BallScript> ().DestroyBall (); 
					break;
				case BallType.Frozoneite:
					Target.GetComponent<BallScript>().swipe=5; 
					Target.GetComponent<BallScript> ().DestroyBall (); 
					break;
				case BallType.GrenadeBall:
					Target.GetComponent<BallScript>().swipe=5; 
					Target.GetComponent<BallScript> ().DestroyBall (); 
					break;
				case BallType.SeasonHard:
					Target.GetComponent<BallScript>().swipe=5; 
					Target.GetComponent<BallScript> ().DestroyBall (); 
					break;
				case BallType.TeslaBall: 
					Target.GetComponent<BallScript>().swipe=5;  
					break;
				case BallType.ZombieSucker:
					Target.GetComponent<BallScript>().swipe=5; 
					Target.GetComponent<BallScript> ().DestroyBall (); 
					break;
				}
			}
			// This sits outside the hit check, so balls not yet hit also cost health.
			PlayerHitController.instance.ReduceHealth(1.0f);
		}
	}
}
