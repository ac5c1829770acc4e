using UnityEngine;

public class RotateWithSlider : MonoBehaviour {

	public float Amplitude = 1.0f;
	public float Frequency = 1.0f;
	public float Smooth = 1.0f;
	Transform thisTransform;
	public float phaseShift;
	private float Calculation;


	Vector3 StartRotation;


	// Use this for initialization
	void Start () {
		// Caches the transform and keeps the starting angles.
		thisTransform = transform;
		StartRotation = thisTransform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Eases only the z angle toward Calculation, a sine around the starting angle, each frame,
		// scaled by Smooth; x and y are kept as they are.
		Calculation = StartRotation.z + (Amplitude * Mathf.Sin((Time.time * Frequency) + phaseShift));
		thisTransform.localEulerAngles=new Vector3 (thisTransform.localEulerAngles.x, thisTransform.localEulerAngles.y, Mathf.Lerp (thisTransform.localEulerAngles.z, Calculation, Time.deltaTime*Smooth));
	}
}
