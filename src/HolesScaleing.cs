/*
 * Pulses an object's size, easing its scale each frame toward a target taken from a sine wave over
 * time.
 */
using UnityEngine;

public class HolesScaleing : MonoBehaviour {

	public float Amplitude = 1f;
	public float Smooth = 1f;
	public float Frequency = 1f;
	public float phaseShift;
	private Vector3 StartScale;
	private Transform thisTransform;
	private float calculateScale;


	// Use this for initialization
	void Start () {
		thisTransform = transform;
		StartScale = thisTransform.localScale;
	
	}
	
	// Update is called once per frame
	void Update () {

		// (sin+1)*0.5 maps the wave to 0..1, so with StartScale.x 1 and Amplitude 1 the target
		// swings between 1 and 2.
		calculateScale = StartScale.x + Amplitude * ((Mathf.Sin(Time.time * Frequency + phaseShift) + 1f) * 0.5f);
		thisTransform.localScale = new Vector3(Mathf.Lerp(thisTransform.localScale.y,calculateScale,Time.deltaTime * Smooth),Mathf.Lerp(thisTransform.localScale.y,calculateScale,Time.deltaTime * Smooth),0);
	}
}
