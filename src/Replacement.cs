/*
 * Provides empty public handlers except IncrementScale. Each IncrementScale call grows this object
 * by 0.03 on x and y and, while the parent's ZombieHealth reports the zombie alive, takes 0.8
 * health from it.
 */
using UnityEngine;

public class Replacement : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}

    public void PauseLean()
    {
       
    }

    public void PlayLean()
    {
      
    }

    public void HitPlayer()
    {
      
    }

    public void ThrowBall()
    {
       
    }

    public void Destroy()
    {
        
    }

    public void IncrementScale()
    {
        gameObject.transform.localScale = gameObject.transform.localScale + new Vector3 (0.03f, 0.03f, 0);
        if (!transform.parent.GetComponent<ZombieHealth> ().IsZombieDead) {
			transform.parent.GetComponent<ZombieHealth> ().ReduceHealth (0.8f);
		}
    }
}
