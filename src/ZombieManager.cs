using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieManager : MonoBehaviour 
{
 	public static ZombieManager instance;
	public Transform PlayerTransform;					//this is player
	//zombie variables
	public Transform Boss;								//this allows us to initialize the zombie inside unity
	public Transform splitPrefab;						//zombie splitting prefab.
	public Transform SpitGO;							//zombie spits projectile.
	public Transform GranadeFab;						//grenade prefab
	public Transform ChemicalSpill;						//chemical spill prefab.
	public Transform TeslaBall; 						//tesla ball
	//kill score particles
	public Transform Score1;							//killscore for 1.
	public Transform Score2;							//killscore for 2.
	public Transform Score4;							//killscore for 4.
	public Transform Score6;							//killscore for 6.
 	//Walker zombie data from the unity editor
	public Transform[] Walker = new Transform [2];		//array
	//Runner zombie data from the unity editor()
	public Transform[] Runner = new Transform[2];		//array
	//Jumper zombie data from the unity editor
	public Transform[] Jumper = new Transform[2];		//array
	//Crawler zombie data from unity
	public Transform[] Crawler = new Transform[2];		//array
	//Ghost Zombie data from the unity editor
	public Transform[] Ghost = new Transform[2];		//array
	//limpy data for the unity editor.
	public Transform[] Limpy = new Transform[2];		//array
 	//int
	public static int NoOfZombiesPerWave = 5;									
	public static float Delay_Per_Zombie_Inst = 1.5f;									
	public static int NoOfWaves ;									
	public static int Delay_Per_Wave = 3;									
	public int totalNoOfWaves ;								
	//the screen when the player gets hit
	public GameObject ScreenBlood ;						
	public object [] para ;
	public object [] generate_Zombie_Wave ;
	//gameObject
	public Transform ScoreParent ;					//particle parents
	public Transform PowerUpParent; 			//power ups particle parent
	//rect
	public RectTransform BloodFabs ;						//blood particle parent
	//store the unlockZombieId
	private int [] unlockZombieId;								
	//transform
	private Transform ThisTransform ;
	//list of unlockable zombies
	public List<int> CurrUnlockZombie = new List<int>();
	public int oneStar;
	public int twoStar;
	public int threeStar;
	//current star
	public int cstars;
	public bool startDelay;
	public int timerCounter;
	//bloodsplash count
	public int bloodSplashCount;
	public int StayTimmer ;
	public int NoOfWaveDone;
	public int NoOfWavesCompleted;
	//zombie unlocking
	private bool [] ZombieUnlock = new bool [12] {true , false , false , false , false , false , false , false , false , false , false , false } ;
	//zombie star rating after the level has completed
	public int stars = 3;
	public bool waitngForNewLayer;
	
	void Awake () 
	{
 		// Starts from the stars already saved for this team and level, so Result keeps the better
 		// of the old and new ratings.
 		stars = DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level];
		
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
 		// Only the unlimited mode brings its zombies in waves; a level match keeps Zombie_Manager's.
 		if (DataManager.instance.unlimited_V)
 		{
 			for (int i = 0; i < DataManager.instance.ZombieUnlock.Length; i++)
 			{
 				if (DataManager.instance.ZombieUnlock[i])
 					CurrUnlockZombie.Add (i);
 			}
 			StartCoroutine ("GenerateWave");
 		}
	}

	/// <summary>
	/// One wave after another: after Delay_Per_Wave seconds GenrateHuman gets the wave's number, then
	/// NoOfZombiesPerWave unlocked zombies come into the container Delay_Per_Zombie_Inst apart, with the
	/// boss after every totalNoOfWaves-th wave. The wave ends when the container is empty.
	/// </summary>
	IEnumerator GenerateWave ()
	{
		Transform[][] zombies = { Walker, Runner, Jumper, Crawler, Ghost, Limpy };
		while (true)
		{
			waitngForNewLayer = true;
			yield return new WaitForSeconds (Delay_Per_Wave);
			HumanManager.instance.GenrateHuman (NoOfWaveDone);
			NoOfWaveDone ++;
			for (int i = 0; i < NoOfZombiesPerWave; i++)
			{
				if (i > 0)
					yield return new WaitForSeconds (Delay_Per_Zombie_Inst);
				// Unlock slot s is prefab s % 2 of the (s / 2)-th type.
				int slot = CurrUnlockZombie [Random.Range (0, CurrUnlockZombie.Count)];
				Transform zombie = Instantiate (zombies [slot / 2] [slot % 2]) as Transform;
				zombie.SetParent (HumanManager.instance.zombieContainer);
			}
			// The boss is the scene's own; once it has died it does not come back.
			if (NoOfWaveDone % totalNoOfWaves == 0 && Boss != null)
				Boss.gameObject.SetActive (true);
			waitngForNewLayer = false;
			while (HumanManager.instance.zombieContainer.childCount > 0)
				yield return null;
			NoOfWavesCompleted ++;
		}
	}
	
	//when the zombie dies
	public void LerpScore (Vector3 Position  , int Score ) 
	{
 		switch (Score)
		{
 		case 1:
 			GameManager.instance.SetGetCurrentScore  ++ ;
 			Transform ScoreClone = Instantiate (Score1 , Position , Quaternion.identity) as Transform;
 			ScoreClone.parent = ScoreParent ;
 			break;
		case 2:
			GameManager.instance.SetGetCurrentScore += 2 ;  
			ScoreClone = Instantiate (Score2 , Position , Quaternion.identity) as Transform;
			ScoreClone.parent = ScoreParent ;
			break;
		case 4:
			GameManager.instance.SetGetCurrentScore +=4 ;
 			ScoreClone = Instantiate (Score4 , Position , Quaternion.identity) as Transform;
 			ScoreClone.parent = ScoreParent ;
 			break;
		case 6:
			GameManager.instance.SetGetCurrentScore +=6 ; 
			ScoreClone = Instantiate (Score6 , Position , Quaternion.identity) as Transform;
			ScoreClone.parent = ScoreParent ;
			SoundManager.instance.audience();
			break;
 		}
 		// The GUI score is refreshed one second later, after the score popup has had time to
 		// appear.
 		GUIManager.instance.Invoke ("SetGuiScore" , 1.0f);
	}

	//creating blood splashes when the player gets hit
	public void PutBlood ()
	{
 		bloodSplashCount ++ ;
 		Vector3 Position = new Vector3 (0 , 0 , 0);				//vector3 values for the particle position
 		// Every hit adds another splash under ScreenBlood; bloodSplashCount only counts them.
 		RectTransform BloodClone = Instantiate (BloodFabs , Position , Quaternion.identity) as RectTransform;				//allows the blood particle to be cloned when needed
 		BloodClone.SetParent(ScreenBlood.transform);
 		ScreenBlood.SetActive(true);
	}

	// Update is called once per frame
	void Update () 
	{
	   
	} 
	//when the level ends these star rank level and any other necessary scoring to be added
	public void Result()
	{
 		// Experience, stars, unlocks and the save are applied only on a win.
 		if(destroy.ins.won){

			// The experience reward is 50 times (level + 1), e.g. level 3 gives 200; levels past 7
			// get none.
			if(DataManager.instance.current_level == 0)
			{
 				DataManager.instance.currentxp += 50;
			}
			if(DataManager.instance.current_level == 1)
			{
				DataManager.instance.currentxp += 100;
			}
			if(DataManager.instance.current_level == 2)
			{
				DataManager.instance.currentxp += 150;
			}
			if(DataManager.instance.current_level == 3)
			{
				DataManager.instance.currentxp += 200;
			}
			if(DataManager.instance.current_level == 4)
			{
				DataManager.instance.currentxp += 250;
			}
			if(DataManager.instance.current_level == 5)
			{
				DataManager.instance.currentxp += 300;
			}
			if(DataManager.instance.current_level == 6)
			{
				DataManager.instance.currentxp += 350;
			}
			if(DataManager.instance.current_level == 7)
			{
				DataManager.instance.currentxp += 400;
			}
		// With 15 or more balls, under 3 wickets earns 3 stars, up to 6 earns 2, up to 9 earns 1;
		// more than 9 keeps the earlier value.
		if(Bowler.ins.ballcount >= 15){
			if(destroy.ins.wicket < 3){
				stars = 3;
				// cstars is this run's rating, while stars is only raised above the saved value
				// and never lowered.
				cstars = 3;
					
			}
			else if(destroy.ins.wicket <= 6){
				cstars =2;
				if(DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] <= 1)
					stars = 2;

			}
			else if(destroy.ins.wicket <= 9){
				cstars = 1;
				if(DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] <= 0)
					stars = 1;

			}

		}
		
		else if(Bowler.ins.ballcount >= 10){
			// With 10 to 14 balls the best possible rating is 2 stars.
			if(destroy.ins.wicket <= 6){
				cstars =2;
				if(DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] <= 1)
					stars = 2;

			}
			else if(destroy.ins.wicket <= 9){
				cstars = 1;
				if(DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] <= 0)
					stars = 1;

			}

		}

		else if(Bowler.ins.ballcount <= 10){
			// A ballcount of exactly 10 is already handled by the branch above, so this branch
			// only sees fewer than 10.
			if(DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] <= 0)
				stars = 1;
			cstars = 1;

					

				}
				



 			DataManager.instance.earnStars[DataManager.instance.current_team,DataManager.instance.current_level] = stars;
 			int level =DataManager.instance.current_level;
 			// Progress only moves forward, so replaying an earlier level never lowers
 			// levelcomplete.
 			if(level >= DataManager.instance.levelcomplete[DataManager.instance.current_team] - 1 )
			{
 				DataManager.instance.levelcomplete[DataManager.instance.current_team] = level + 1 ;
			}
			// There are 8 levels per team (0 to 7), so finishing the last one unlocks nothing.
			if(level + 1 < 8){
				level ++;
				DataManager.instance.LevelUnlocked[DataManager.instance.current_team,level] = true;
			}

 			DataManager.instance.Save();
		}


		// stars includes the saved rating, so only a win shows stars and a loss always gets
		// SetFailedScore.
		if(stars > 0 && destroy.ins.won){

			if(destroy.ins.won){
				GUIManager.instance.showstars = true;

			}

 			

		
		}

		else
			GUIManager.instance.SetFailedScore();




	}







}
