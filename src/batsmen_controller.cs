/*
 * Picks the batsman's animator controller in Awake from the bat that DataManager marks as 2, and
 * exposes itself through ins. health shrinks healthbar, and SwingStop clears the Animator bool
 * hit. isWonAnimationPlayed hands off to destroy.ins.GameWonDance.
 */
using UnityEngine;
using UnityEngine.UI;

public class batsmen_controller : MonoBehaviour {

	public Image healthbar;
	
	public static batsmen_controller ins;

	void Awake()
	{
	   ins = this;
		Debug.Log("DataManager.instance.batUnlocked[0]" + DataManager.instance.batUnlocked[0]);
		Debug.Log("DataManager.instance.batUnlocked[2]" + DataManager.instance.batUnlocked[2]);
		Debug.Log("DataManager.instance.batUnlocked[3]" + DataManager.instance.batUnlocked[3]);
		// An empty array keeps the Animator's current controller. The checks run in order, so if
		// several bats are 2 the last one wins. Bats 0 to 5 use controllers 0, 1, 3, 4, 5 and 2 in
		// that order.
		if(animator.Length != 0)
		{
			if(DataManager.instance.batUnlocked[0] == 2)
			{
				GetComponent<Animator>().runtimeAnimatorController = animator[0];
			}
			if(DataManager.instance.batUnlocked[1] == 2)
			{
			    Debug.Log("DataManager.instance.batUnlocked [2]" + DataManager.instance.batUnlocked[2]);
				GetComponent<Animator>().runtimeAnimatorController = animator[1];
			}
			if(DataManager.instance.batUnlocked[2] == 2)
			{
				GetComponent<Animator>().runtimeAnimatorController = animator[3];
			}
			if(DataManager.instance.batUnlocked[3] == 2)
			{
				GetComponent<Animator>().runtimeAnimatorController = animator[4];
			}
			if(DataManager.instance.batUnlocked[4] == 2)
			{
				GetComponent<Animator>().runtimeAnimatorController = animator[5];
			}
			if(DataManager.instance.batUnlocked[5] == 2)
			{
				GetComponent<Animator>().runtimeAnimatorController = animator[2];
			}
		}
	}
	public RuntimeAnimatorController[] animator;
	
	
	
	public void SwingStop()
	{
		gameObject.GetComponent<Animator>().SetBool("hit", false);
	}
	public void health()
	{
		if(!destroy.ins.won)
		{
			// Each call removes 0.07 of the fill. Since fillAmount stays within 0 to 1, the 15th
			// call from full reaches zero.
			healthbar.fillAmount -= .07f;
		}
	}
	public bool isWonAnimationPlayed()
    {
		destroy.ins.GameWonDance();
		return true;
	}
	
	public void Update()
	{
	}

   
}
