/*
 * Turns a touched 2D object about its z axis to follow the finger. Update raycasts each new touch
 * against layer 8. On a hit, it stores the hit transform in a shared field and starts a coroutine
 * bound to that finger's id, which turns the stored transform toward the finger each frame until
 * the finger lifts.
 */
using UnityEngine;
using System.Collections;

public class RotatingControl : MonoBehaviour {


	private RaycastHit2D Hit;
	/// <summary>
	/// 256 is 1 &lt;&lt; 8, so only layer 8 is tested.
	/// </summary>
	private int layerMask =256;
	public int maxTouch = 2;

	bool IsDragaging=false;
	public float PhaseRadian=180;
	[Range(0, 31)] 
	public bool DoReverse ;
	Transform GearControl;
	int fingerID = -1;

	Vector2 originalPosition;

	void Start ()
	{
		Input.multiTouchEnabled = true;

	}//start
	

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			int currentFingerId = touch.fingerId;
			Vector2 pos=touch.position;

			if (touch.phase == TouchPhase.Began) {
				 Hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (pos), Vector2.zero, Mathf.Infinity,layerMask);

				if (Hit.collider != null) 
				{
					GUIManager.instance.SwitchControl = true;

					IsDragaging=true;

					GearControl=Hit.transform;

					StartCoroutine(DragObject(currentFingerId));
				}




			}
		}
	}//update

	public void LookAtTouch2D(Vector2 theTarget,Transform GearControls, float theSpeed,float StartPhase)
	{
		
		Vector2 diff = theTarget - new Vector2(GearControls.position.x, GearControls.position.y);
		
		// A finger straight above gives 90 degrees; subtracting PhaseRadian of 180 gives -90.
		float rotateDegrees = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;


		rotateDegrees -= StartPhase;

		Quaternion q = Quaternion.AngleAxis(rotateDegrees, Vector3.forward);
		
		GearControls.localRotation = Quaternion.Slerp(GearControls.rotation, q,Time.deltaTime * theSpeed);

		// The Euler z angle reads from 0 to 360, so 300 clamps to 270 and 10 clamps to 90.
		GearControls.localEulerAngles = new Vector3(0, 0,Mathf.Clamp(GearControls.localEulerAngles.z,90,270));
		
	}

	
	IEnumerator DragObject(int Id) {
		while (true) {
			bool touchExists = false;
			
			foreach (Touch touch in Input.touches) {
				if(touch.fingerId != Id)
					continue;
				
				touchExists = true;
				Vector2 moveTowards  =Camera.main.ScreenToWorldPoint (touch.position);

				LookAtTouch2D(moveTowards,GearControl,17,PhaseRadian);

				yield return new WaitForEndOfFrame ();
			}
			
			if (touchExists == true)
				yield return null;
			else
				break;
		}
		
		IsDragaging = false;
		
	}
	

	

}//class
