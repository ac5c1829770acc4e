using UnityEngine;

/// <summary>
/// This component does nothing yet; the zombie health bar is driven by ZombieHealth.
/// </summary>
public class HealthBar : MonoBehaviour 
{
 	// Use this for initialization
	void Start () 
	{
	   
	}
	
	// Update is called once per frame
	void Update () 
	{
	   
	}
}
