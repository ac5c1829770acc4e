/*
 * Makes the object sway along local x, or along local y when doVerticle is set, by easing it each
 * physics step toward a sine wave around its starting local position.
 */
using UnityEngine;

public class holesMovement : MonoBehaviour {

	private Transform thisTransform;

	public float Amplitude = 1.0f;
	public float Frequency = 1.0f;
	public float phaseShift;
	public float Smooth;
    public bool doVerticle;

	float cmpnt;

	Vector3 StartPosition;
		
	void Start () {
		thisTransform = transform;
        StartPosition = thisTransform.localPosition;
    }

	void FixedUpdate () {

        if (doVerticle) {
            // The target is the start plus Amplitude·sin(time·Frequency + phaseShift). Lerp then
            // covers Time.deltaTime·Smooth of the gap and snaps to the target once that reaches 1.
            cmpnt = StartPosition.y + (Amplitude * Mathf.Sin((Time.time * Frequency) + phaseShift));
            thisTransform.localPosition =  new Vector2(thisTransform.localPosition.x, (Mathf.Lerp (thisTransform.localPosition.y, cmpnt, Time.deltaTime * Smooth)));
        } else {
            cmpnt = StartPosition.x + (Amplitude * Mathf.Sin((Time.time * Frequency) + phaseShift));
            thisTransform.localPosition =  new Vector2 ((Mathf.Lerp (thisTransform.localPosition.x, cmpnt, Time.deltaTime * Smooth)), thisTransform.localPosition.y);
        }
		
	}

}
