using UnityEngine;


/// <summary>
/// Only OnlyX and XYboth move the object; the other values keep it where it is.
/// </summary>
public enum FollowType
{
	OnlyX = 0,
	OnlyY = 1,
	OnlyZ = 2,
	XYboth = 3,
	XZboth = 4,
	YZboth = 5,
	XYZall = 6
} 

public class FollowPosition : MonoBehaviour {

	public FollowType followType;
	/// <summary>
	/// FollowAfterGameOver and SmoothAfterGameOver are never read in this class.
	/// </summary>
	public Transform TargetFollow,FollowAfterGameOver;
	public Vector3 OffSet;
	private Transform thisTransform;

	public float Smooth =3.0f , SmoothAfterGameOver = 25.0f;

	// Use this for initialization
	void Start () 
	{
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(followType)
		{
		case FollowType.OnlyX :
			// This lerps a fraction Time.deltaTime * Smooth of the gap each frame; at 60 fps and
			// Smooth 3, about 5% of the gap. Only x follows, so y and z stay where they are.
			thisTransform.position = Vector3.Lerp(thisTransform.position,new Vector3(TargetFollow.position.x + OffSet.x,thisTransform.position.y,thisTransform.position.z),Time.deltaTime * Smooth);
			break;
		case FollowType.OnlyY:
			break;
		case FollowType.OnlyZ:
			break;
		case FollowType.XYboth:
			thisTransform.position = Vector3.Lerp(thisTransform.position,new Vector3(TargetFollow.position.x + OffSet.x,TargetFollow.position.y + OffSet.y,thisTransform.position.z),Time.deltaTime * Smooth);
			break;
		case FollowType.XZboth:
			break;
		case FollowType.YZboth:
			break;
		case FollowType.XYZall:
			break;
		}
	}

}
