/*
 * Keeps two object pools: enemies chosen by DataManager.instance.current_level, and blood splat
 * images under canvas. Start builds both pools with every object inactive. Once
 * GUIManager.instance.gameStarted turns true, Update schedules generatezombie to run after one
 * second and then every five seconds. Each run reuses one inactive enemy and places it near this
 * object. Other scripts reach blood through the static ins to show a free splat, so Start must
 * have built the lists before that happens.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
public class Zombie_Manager : MonoBehaviour {
	
	/// <summary>
	/// Stays 0 until spawning is scheduled, then becomes 1 so that InvokeRepeating is registered
	/// only once.
	/// </summary>
	int Spwn_count;
	/// <summary>
	/// Set in Awake so other scripts can call blood through it.
	/// </summary>
	public static Zombie_Manager ins;
	/// <summary>
	/// Loop count for the enemy pools. The level branches assign prefabs only to indices 0 to 5, or
	/// 0 to 7 on level 7, which loops pooledamount + 2 times. Raising this value adds no enemies,
	/// and lowering it drops the later slots.
	/// </summary>
	public int pooledamount= 6;		//poolled amounts
	/// <summary>
	/// Number of blood splat copies; while all of them are active, blood shows nothing more.
	/// </summary>
	public int pooledamountblood= 5;		//poolled blood
	
	public GameObject newBallIns;
	public GameObject walk;
	public GameObject run;
	public GameObject tel;
	public GameObject zigzag;
	public GameObject zigzagtel;
	public GameObject bossrun;
	public GameObject bosswalk;
	public GameObject bossshield;
	public GameObject bosszigzag;
	public GameObject bosstel;
	/// <summary>
	/// Rebuilt in Start. Its order is the spawn order, since generatezombie takes the lowest
	/// inactive index first.
	/// </summary>
	public List<GameObject> Zombies;
	public GameObject bowler;
	public int zombierandom;
	
	
	public GameObject newblood;
	
	public GameObject newbloodPrefab;
	List <GameObject> bloods;
	public Transform canvas;
	
	void Awake(){ins= this;}
	
	// Use this for initialization
	void Start () {
		
		
		// Each splat is parented to canvas and asks for sibling index i + 6. Its offsets give it
		// an 80 by 200 rect around its anchors.
		bloods= new List<GameObject>();
		for ( int i = 0; i < pooledamountblood; i++)
		{
			GameObject bloo= Instantiate(newbloodPrefab) as GameObject;
			bloo.transform.SetParent(canvas);
			bloo.transform.SetSiblingIndex(i + 6);
			bloo.GetComponent<RectTransform>().localScale = new Vector2(1f,1f);
			bloo.GetComponent<RectTransform>().offsetMin = new Vector2(-40f, -100f);
			bloo.GetComponent<RectTransform>().offsetMax = new Vector2(40f, 100f);
			bloo.SetActive(false);
			bloods.Add(bloo);
		}
		
		
		// Level 0 fills the pool only when DataManager.instance.tuto is true. Level 0 without it,
		// or any level outside 0 to 7, leaves Zombies empty, and generatezombie then spawns
		// nothing.
		Zombies = new List<GameObject>();
		if(DataManager.instance.current_level == 0)
		{
			if(DataManager.instance.tuto)
			{
				for ( int i = 0; i < pooledamount; i++)
				{
					// Even indices get walk and odd ones zigzag, so the default six alternate
					// walk, zigzag, walk, and so on.
					if(i == 0 || i == 2 || i==4)
					{
						GameObject Zombieb= Instantiate(walk) as GameObject;
						Zombieb.SetActive(false);
						Zombies.Add(Zombieb);
					}
					else if(i == 1 || i == 3 || i==5)
					{
						GameObject Zombieb= Instantiate(zigzag) as GameObject;
						Zombieb.SetActive(false);
						Zombies.Add(Zombieb);
						// Shows the zigzag's first child and puts destroy.ins.myflag, sized 15 by
						// 15, on that child's second child.
						Zombieb.transform.GetChild(0).gameObject.SetActive(true);
						Zombieb.transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = destroy.ins.myflag;
						Zombieb.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector3(15,15);
					}
				}
			}
			
		}
		else if(DataManager.instance.current_level == 1)
		{
			for ( int i = 0; i < pooledamount; i++)
			{
				// Index modulo 3 picks the prefab, so six slots give walk, zigzag, run, walk,
				// zigzag, run.
				if(i == 0 || i==3)
				{
					GameObject Zombieb= Instantiate(walk) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 1 || i==4)
				{
					GameObject Zombieb= Instantiate(zigzag) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 2 || i==5)
				{
					GameObject Zombieb= Instantiate(run) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 2)
		{
			// Same three-way pattern as level 1, with tel in place of walk.
			for ( int i = 0; i < pooledamount; i++)
			{
				if(i == 0 || i==3)
				{
					GameObject Zombieb= Instantiate(tel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 1 || i==4)
				{
					GameObject Zombieb= Instantiate(zigzag) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 2 || i==5)
				{
					GameObject Zombieb= Instantiate(run) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 3)
		{
			for ( int i = 0; i < pooledamount; i++)
			{
				if(i == 0 || i==3)
				{
					GameObject Zombieb= Instantiate(walk) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 1|| i==4)
				{
					GameObject Zombieb= Instantiate(zigzagtel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 2|| i==5)
				{
					GameObject Zombieb= Instantiate(run) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 4)
		{
			for ( int i = 0; i < pooledamount; i++)
			{
				if(i == 0 || i==2 || i == 4)
				{
					GameObject Zombieb= Instantiate(bosswalk) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 1 || i==3 || i == 5)
				{
					GameObject Zombieb= Instantiate(run) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 5)
		{
			for ( int i = 0; i < pooledamount; i++)
			{
				if(i == 0 || i==3)
				{
					GameObject Zombieb= Instantiate(bossrun) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
					
					// Turns on the second child of the first child and sets the flag sprite on its
					// first child's Image. bossshield and bosszigzag below need the same
					// hierarchy, or GetChild throws.
					Zombieb.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					Zombieb.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = destroy.ins.myflag;
				}
				else if(i == 1 || i==4)
				{
					GameObject Zombieb= Instantiate(bosstel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 2 || i==5)
				{
					GameObject Zombieb= Instantiate(walk) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 6)
		{
			for ( int i = 0; i < pooledamount; i++)
			{
				if(i == 0 || i==3)
				{
					GameObject Zombieb= Instantiate(bossshield) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
					Zombieb.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					Zombieb.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = destroy.ins.myflag;
				}
				else if(i == 1 || i==4)
				{
					GameObject Zombieb= Instantiate(bosszigzag) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 2 || i==5)
				{
					GameObject Zombieb= Instantiate(tel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
		else if(DataManager.instance.current_level == 7)
		{
			// Eight passes with the default count, cycling bossshield, bosszigzag, bosstel,
			// zigzagtel twice.
			for ( int i = 0; i < pooledamount + 2; i++)
			{
				if(i == 0 || i==4)
				{
					GameObject Zombieb= Instantiate(bossshield) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
					Zombieb.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					Zombieb.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = destroy.ins.myflag;
				}
				else if(i == 1 || i==5)
				{
					GameObject Zombieb= Instantiate(bosszigzag) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
					Zombieb.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					Zombieb.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = destroy.ins.myflag;
				}
				else if(i == 2 || i==6)
				{
					GameObject Zombieb= Instantiate(bosstel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
				else if(i == 3 || i==7)
				{
					GameObject Zombieb= Instantiate(zigzagtel) as GameObject;
					Zombieb.SetActive(false);
					Zombies.Add(Zombieb);
				}
			}
		}
	}
	
	
	void Update () {
		if(GUIManager.instance.gameStarted == true)
		{
			// Without this one-pass guard, InvokeRepeating would be added again on every frame.
			if(Spwn_count == 0)
			{
				InvokeRepeating("generatezombie", 1, 5);
				Spwn_count = 1;
			}
		
		}
   
	}
	
	
	/// <summary>
	/// Activates at most one pooled enemy per call: the first one not active in the hierarchy. If
	/// every enemy is already active, the call does nothing.
	/// </summary>
	void generatezombie()
	{
		for (int i = 0; i < Zombies.Count; i++)
		{
			if(!Zombies[i].activeInHierarchy)
			{
				// x is drawn between this object's x minus 2.4 and plus 2.5, so at x = 0 that is
				// -2.4 to 2.5. y, z and rotation are copied from this object.
				Zombies[i].transform.position = new Vector3(UnityEngine.Random.Range(transform.position.x - 2.4f,transform.position.x+2.5f),transform.position.y,transform.position.z);
				Zombies[i].transform.rotation = transform.rotation;
				Zombies[i].SetActive(true);
				// Turns the collider back on, so one left disabled from an earlier use is active
				// again.
				Zombies[i].GetComponent<Collider2D>().enabled = true;
				// Clone names come from the prefab name. Prefabs with "Boss" in their name spawn
				// at 0.25 scale, and all others at 0.5.
				if(Zombies[i].name.Contains("Boss"))
				{
					Zombies[i].transform.localScale = new Vector2(0.25f,0.25f);
				}
				else
				{
					Zombies[i].transform.localScale = new Vector2(0.5f,0.5f);
				}
				// Every pooled prefab needs an obs_moveDown component, since the call goes
				// straight through GetComponent.
				Zombies[i].GetComponent<obs_moveDown>().Scal();
				// While destroy.ins.stopall is set, the spawn is undone in the same call.
				if(destroy.ins.stopall)
				{
					Zombies[i].SetActive(false);
				}
				
				break;
			}
		}
		
		
	}
	
	/// <summary>
	/// Shows the first inactive splat and sets its Animator bool disp. bloodsplat.StopA clears disp
	/// and deactivates the splat, which hands it back to this pool. Nothing is shown once
	/// destroy.ins.won is set or all splats are busy.
	/// </summary>
	public void blood()
	{
	   for (int i = 0; i < bloods.Count; i++)
		{
			if(!bloods[i].activeInHierarchy && !destroy.ins.won)
			{
			   
			    bloods[i].SetActive(true);
				bloods[i].GetComponent<Animator>().SetBool("disp",true);
				break;
			
			}
		}
	}
}
