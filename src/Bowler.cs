using UnityEngine;

/// <summary>
/// The bowler: its throw animation event (bowler_controller.do_throw) sends the one ball from
/// here. ballcount is the balls left in this match; the scene sets the start.
/// </summary>
public class Bowler : MonoBehaviour {
	public static Bowler ins;
	public int ballcount;

	void Awake()
	{
		ins = this;
	}

	public void Throwball()
	{
		if (destroy.ins.stopall)
		{
			return;
		}
		// Ball count zero means the level is failed.
		if (ballcount <= 0)
		{
			destroy.ins.GameLoss();
			return;
		}
		if (destroy.ins.newBallIns == null)
		{
			destroy.ins.newBallIns = Instantiate(destroy.ins.newBallPrefab) as GameObject;
		}
		GameObject ball = destroy.ins.newBallIns;
		ball.transform.position = transform.position;
		Ball_Manager manager = ball.GetComponent<Ball_Manager>();
		manager.throwball = true;
		manager.hitball = false;
		manager.deflect = false;
		ball.SetActive(true);
		ballcount--;
	}
}
