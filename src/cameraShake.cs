using UnityEngine;
using System.Collections;

public class cameraShake : MonoBehaviour    //this script will shake the camera around like if the zombie was hommering it, this will enhance the game play, creating juice
{
	public static cameraShake instance;
	//time of shake
	public float duration = 1f;
	//amplitude of shake.
	public float magnitude = 0.04f; 
	// Use this for initialization
	void Awake () 
	{
 		instance = this;
	}
	
	public void ShakeItBaby (int Type ) 
	{
 		switch (Type)
		{
 		case 1:
 			// Values outside 1 to 4 start no shake. The coroutine is started by name, so renaming
 			// Shake breaks every case silently.
 			StartCoroutine ("Shake", 0.03f);
 			break;
		case 2:
			StartCoroutine ("Shake", 0.04f);
			break;
		case 3:
			StartCoroutine ("Shake", 0.07f);
			break;
		case 4:
			StartCoroutine ("Shake", 0.09f);
			break;
 		}
	}
	private IEnumerator Shake (float Magnitude ) 
	{
 		//data to tell the coroutine
		float elapsed = 0.0f;
 		Vector3 originalCamPos = Camera.main.transform.position;
 		while (elapsed < duration) 
		{
 			elapsed += Time.unscaledDeltaTime;          
			//calculate the intensity and the position to shake
 			float percentComplete = elapsed / duration;         
 			// The damper stays 1 for the first three quarters of the duration and then falls
 			// linearly to 0, e.g. at 0.875 of the way it is 0.5.
 			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
 			// map value to [-1, 1]
 			float x = Random.value * 2.0f - 1.0f;
 			float y = Random.value * 2.0f - 1.0f;
 			x *= Magnitude * damper;
 			y *= Magnitude * damper;
			//apply the shake here
 			Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);
 			yield return null;
 		}	
 		// Restores the position saved at the start; two overlapping shakes can restore a position
 		// that was already offset.
 		Camera.main.transform.position = originalCamPos;
	}
}
