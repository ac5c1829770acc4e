/*
 * Tracks a zombie's health and, on the first drop to zero or below, runs its death once: it
 * cancels the lean, awards a score by height, plays the dead animation and the kill sound.
 * OnTriggerEnter2D turns ball hits into ReduceHealth calls and ZombieMovement effects chosen by
 * ball type. Spills start radiation, and tesla coils start a shock that OnTriggerExit2D stops.
 * ZombieDead is shared by the trigger and damage paths and is exposed through IsZombieDead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieHealth : MonoBehaviour 
{
 	public float ZombieMaxHealth;
	public float HitRate;
	public Slider HealthSlider;
	private float CurrentHealth;
	private bool ZombieDead;
	
	void Awake()
	{
 		CurrentHealth = ZombieMaxHealth ;
	}
	
	// Use this for initialization
	void Start ()
	{
		LerpColour ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void LerpColour()
	{
		
	}

	void OnTriggerEnter2D(Collider2D Target)
	{
 		if (Target.gameObject.tag == "LiquidSpill")
		{
 			this.GetComponent<ZombieMovement>().StartRadiation(3.0f);		
		}

		if (Target.gameObject.tag == "TeslaCoil")
		{
 			this.GetComponent<ZombieMovement>().StartShock(true);
		}

		// Only balls flagged as hit do damage, and only while alive; spills and coils above still
		// act on a dead zombie.
		if (Target.tag == "Ball" && Target.GetComponent<BallScript>().IsBallHitted && !ZombieDead)
		{
 			switch(Target.GetComponent<BallScript>().ThisBallType)
			{
 				case BallType.ChemicalSpill:
				{
 					ReduceHealth(HitRate);
					this.GetComponent<ZombieMovement>().StartRadiation(3.0f);
					Target.GetComponent<BallScript>().swipe=5;
					Target.GetComponent<BallScript>().DestroyBall();
				}
				break;
				case BallType.Frozoneite:
				{
 					this.GetComponent<ZombieMovement>().FreezZombie();
					ReduceHealth(HitRate);
					Target.GetComponent<BallScript>().DestroyBall();
					Target.GetComponent<BallScript>().swipe=5;
				}
				break;
				case BallType.GrenadeBall:
				{
 					// Deals the full max health, so one grenade kills from any health at or below
 					// max.
 					ReduceHealth(ZombieMaxHealth);
					Target.GetComponent<BallScript>().DestroyBall();
					Target.GetComponent<BallScript>().swipe=5;
				}
				break;
				case BallType.SeasonHard:
				{
 					ReduceHealth(HitRate);
					Target.GetComponent<BallScript>().DestroyBall();
					Target.GetComponent<BallScript>().swipe=5;
				}
				break;
				case BallType.TeslaBall:
				{
 					// The ball is neither destroyed nor given swipe, so it stays in play.
 					ReduceHealth(HitRate);
				}
				break;
				case BallType.ZombieSucker:
				{
 					this.GetComponent<ZombieMovement>().StartSucker();
					ReduceHealth(HitRate);	
					Target.GetComponent<BallScript>().DestroyBall();
					Target.GetComponent<BallScript>().swipe=5;
				}
				break;
 			}
		}
	}


	void OnTriggerExit2D(Collider2D Target)
	{
 		if (Target.gameObject.tag == "TeslaCoil")
		{
 			this.GetComponent<ZombieMovement>().StartShock(false);
		}
	}
	
	/// <summary>
	/// Bands by height: y 0.7 gives 4, y -2 gives 1, and y 1.5 or more gives 6.
	/// </summary>
	void PlayScoreMove () 
	{
 		//Score can be 6+4+2+1
		if(this.transform.position.y >= 1.5)
		{
 			ZombieManager.instance.LerpScore (this.transform.position,6);
		}
		else if (this.transform.position.y < 1.5 && this.transform.position.y >= 0)
		{
 			ZombieManager.instance.LerpScore (this.transform.position,4);
		}
		else if (this.transform.position.y < 0 && this.transform.position.y >= -1.5)
		{
 			ZombieManager.instance.LerpScore (this.transform.position,2);
		}
		else if (this.transform.position.y < -1.5)
		{
 			ZombieManager.instance.LerpScore (this.transform.position,1);
		}
	}
	public void ReduceHealth (float Rate) 
	{
 		CurrentHealth -= Rate;
		// The flag keeps the death effects to one run; later calls still lower CurrentHealth
		// further.
		if (CurrentHealth <= 0 && !ZombieDead)          
		{
 			this.GetComponent<ZombieMovement>().CancelLean();           
			PlayScoreMove ();
			this.GetComponent<ZombieMovement>().ShowDeadAnim ();
			ZombieDead = true;
			SoundManager.instance.zombieKill();
			
		}		
		if (HealthSlider != null)
		{
 			// Shows health as a fraction of max, for example 30 of 100 gives 0.3.
 			HealthSlider.value = CurrentHealth/ZombieMaxHealth;
			this.GetComponent<ZombieMovement>().ActivateBarForWhile ();
			if(CurrentHealth <= 0)
			{
 				HealthSlider.gameObject.SetActive(false);
			}
		}	
	}	
	
	public bool IsZombieDead
	{
 		get{return ZombieDead; }
	}
}
