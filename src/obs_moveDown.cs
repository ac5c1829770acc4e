using UnityEngine;

/// <summary>
/// A pooled zombie of Zombie_Manager: walks down toward the base, dies to a hit ball for runs by
/// its height, and attacks the batsman once a second while touching him.
/// </summary>
public class obs_moveDown : MonoBehaviour {
	public static obs_moveDown ins;
	public bool isdying;
	public float speed;
	bool attacking;

	void Awake()
	{
		ins = this;
	}

	/// <summary>
	/// Starts a fresh walk from the scale just set: the zombie grows to twice that over ten seconds.
	/// </summary>
	public void Scal()
	{
		isdying = false;
		GhostDestroy();
		LeanTween.cancel(gameObject);
		LeanTween.scale(gameObject, transform.localScale * 2, 10f);
	}

	void Update()
	{
		if (isdying || attacking || destroy.ins.stopall)
		{
			return;
		}
		transform.position = transform.position + new Vector3(0, -speed * Time.deltaTime, 0);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.tag == "Ball" && coll.GetComponent<Ball_Manager>().hitball && !isdying)
		{
			// Runs by height, as ZombieHealth scores: 6, 4, 2 or 1.
			int runs = 1;
			if (transform.position.y >= 1.5f)
			{
				runs = 6;
			}
			else if (transform.position.y >= 0)
			{
				runs = 4;
			}
			else if (transform.position.y >= -1.5f)
			{
				runs = 2;
			}
			isdying = true;
			destroy.ins.score += runs;
			destroy.ins.scoreV += runs;
			destroy.ins.score_text.text = destroy.ins.myteam + destroy.ins.score + "/" + destroy.ins.wicket;
			SoundManager.instance.zombieKill();
			coll.GetComponent<Ball_Manager>().Destroy();
			GhostDestroy();
			LeanTween.cancel(gameObject);
			gameObject.SetActive(false);
		}
		if (coll.tag == "Player" && !attacking)
		{
			attacking = true;
			InvokeRepeating("Attack", 0, 1);
		}
	}

	void Attack()
	{
		batsmen_controller.ins.health();
		Zombie_Manager.ins.blood();
		if (batsmen_controller.ins.healthbar.fillAmount <= 0)
		{
			destroy.ins.healthover = true;
		}
	}

	/// <summary>
	/// Stops the attack; destroy calls it when the zombie reaches the base.
	/// </summary>
	public void GhostDestroy()
	{
		attacking = false;
		CancelInvoke("Attack");
	}
}
