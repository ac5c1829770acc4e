using UnityEngine;

/// <summary>
/// One of BallManager's balls in power-ball mode: thrown along the bowler's anchors to the player,
/// shot back up the field when hit, and put away with or without its power-up effect.
/// </summary>
public class BallScript : MonoBehaviour
{
    public bool IsBallThrown;
    public bool IsBallHitted;
    public BallType ThisBallType;
    public int swipe;
    public float ThrowTime = 2f;

    /// <summary>
    /// Sends the ball from the first anchor through the others to the player; a ball that gets
    /// there unhit is put away.
    /// </summary>
    public void ThrowBall(BallType type)
    {
        ThisBallType = type;
        IsBallThrown = true;
        IsBallHitted = false;
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<TrailRenderer>().enabled = true;
        transform.position = BallManager.instance.ThrowAnchors[0].position;
        LeanTween.moveSpline(gameObject, Path(BallManager.instance.ThrowAnchors, false), ThrowTime).setOnComplete(DestroyBallFromBall);
    }

    /// <summary>
    /// A hit: the ball keeps the swipe and type and flies back up the anchors, leaving its effect
    /// where it lands.
    /// </summary>
    public void ShootBall(int Swipe, BallType type)
    {
        swipe = Swipe;
        ThisBallType = type;
        IsBallHitted = true;
        LeanTween.cancel(gameObject);
        LeanTween.moveSpline(gameObject, Path(BallManager.instance.ThrowAnchors, true), ThrowTime).setOnComplete(DestroyBall);
    }

    /// <summary>
    /// The spline runs from here (or the first anchor) through the anchors, with each end
    /// repeated as its control point.
    /// </summary>
    Vector3[] Path(Transform[] anchors, bool back)
    {
        Vector3[] path = new Vector3[anchors.Length + 2];
        for (int i = 0; i < anchors.Length; i++)
        {
            path[i + 1] = anchors[back ? anchors.Length - 1 - i : i].position;
        }
        if (back)
        {
            path[1] = transform.position;
        }
        path[0] = path[1];
        path[path.Length - 1] = path[path.Length - 2];
        return path;
    }

    /// <summary>
    /// A grenade, chemical spill or tesla ball leaves its effect here, then the ball is put away.
    /// </summary>
    public void DestroyBall()
    {
        Transform effect = null;
        switch (ThisBallType)
        {
            case BallType.GrenadeBall:
                effect = ZombieManager.instance.GranadeFab;
                break;
            case BallType.ChemicalSpill:
                effect = ZombieManager.instance.ChemicalSpill;
                break;
            case BallType.TeslaBall:
                effect = ZombieManager.instance.TeslaBall;
                break;
        }
        if (effect != null)
        {
            Transform clone = Instantiate(effect, transform.position, Quaternion.identity) as Transform;
            clone.SetParent(ZombieManager.instance.PowerUpParent);
        }
        DestroyBallFromBall();
    }

    public void DestroyBallFromBall()
    {
        LeanTween.cancel(gameObject);
        IsBallThrown = false;
        IsBallHitted = false;
        BallManager.instance.DisableSprite(gameObject);
    }
}
