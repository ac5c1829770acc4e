using UnityEngine;

/// <summary>
/// The player in power-ball mode: swings at a thrown ball in reach and loses health to zombies,
/// bystanders and spit.
/// </summary>
public class PlayerHitController : MonoBehaviour
{
    public static PlayerHitController instance;
    public float MaxHealth = 100;
    public float Health;
    BallScript BallInReach;
    bool isGameOver;

    void Awake()
    {
        instance = this;
        Health = MaxHealth;
    }

    /// <summary>
    /// Swings; a thrown ball in reach is shot back, handed to the bat and the bat sound plays.
    /// </summary>
    public void PlayerHit()
    {
        GetComponent<Animator>().SetBool("hit", true);
        if (BallInReach != null && BallInReach.IsBallThrown && !BallInReach.IsBallHitted)
        {
            BallInReach.ShootBall(1, BallInReach.ThisBallType);
            BallManager.instance.HitBall(DataManager.instance.GetSetBatType, BallInReach.gameObject);
            SoundManager.instance.shootBall();
        }
    }

    /// <summary>
    /// The swing clip's end event lowers the flag, so the next swing plays the clip again.
    /// </summary>
    public void SwingStop()
    {
        GetComponent<Animator>().SetBool("hit", false);
    }

    void OnTriggerEnter2D(Collider2D Target)
    {
        if (Target.tag == "Ball")
        {
            BallInReach = Target.GetComponent<BallScript>();
        }
    }

    void OnTriggerExit2D(Collider2D Target)
    {
        if (Target.tag == "Ball" && Target.GetComponent<BallScript>() == BallInReach)
        {
            BallInReach = null;
        }
    }

    /// <summary>
    /// The health bar shows the share left; at zero the game is over, once.
    /// </summary>
    public void ReduceHealth(float Rate)
    {
        Health -= Rate;
        CustomSlider.ins.SetSliderValue(Mathf.Max(Health, 0) / MaxHealth);
        if (Health <= 0 && !isGameOver)
        {
            isGameOver = true;
            GameManager.instance.CallState(GameState.GameOver);
        }
    }
}
