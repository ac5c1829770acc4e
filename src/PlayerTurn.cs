using UnityEngine;

/// <summary>
/// The zone in front of the batsman. destroy lets a swipe hit only while a ball is inside it.
/// </summary>
public class PlayerTurn : MonoBehaviour {
	public static PlayerTurn ins;
	public bool hittableball;

	void Awake()
	{
		ins = this;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.tag == "Ball")
		{
			hittableball = true;
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.tag == "Ball")
		{
			hittableball = false;
		}
	}
}
