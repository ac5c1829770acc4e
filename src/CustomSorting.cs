/*
 * Keeps a sprite's draw order tied to its screen height, rerunning the sorting coroutine every 0.1
 * s while the object is active. Depending on ForBallType it either fades the sprite out and
 * destroys it, or for TeslaBall sets the animator's AnimState after 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomSorting : MonoBehaviour
{

    SpriteRenderer spriteRenderer;
    public int PersSortOrder;
    public BallType ForBallType;
    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        StartCoroutine("SortingOrders");
        switch (ForBallType)
        {
            case BallType.ChemicalSpill:
                StartCoroutine("DestroyDelay");
                break;
            case BallType.Frozoneite:
                StartCoroutine("DestroyDelay");
                break;
            case BallType.GrenadeBall:
                StartCoroutine("DestroyDelay");
                break;
            case BallType.SeasonHard:
                StartCoroutine("DestroyDelay");
                break;
            case BallType.TeslaBall:
                Invoke("DeactivateTesla", 5);
                break;
            case BallType.ZombieSucker:
                StartCoroutine("DestroyDelay");
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator SortingOrders()
    {
        // The cast applies to y before negation, so a lower sprite gets a higher order and draws
        // in front. A bottom edge at screen y 300.7 with PersSortOrder 5 gives -300 + 5 = -295.
        int SortOrder = (int)Camera.main.WorldToScreenPoint(spriteRenderer.bounds.min).y * (-1) + PersSortOrder;
        spriteRenderer.sortingOrder = SortOrder;
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(SortingOrders());
    }
    void DeactivateTesla()
    {
        GetComponent<Animator>().SetInteger("AnimState",1);
    }
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
    IEnumerator DestroyDelay()
    {

        while (spriteRenderer.color.a > 0.1f)
        {
            // With the 0.1 factor, alpha moves only about 0.17% of the way per 60 fps frame, so
            // falling from 1 to 0.1 takes about 1380 frames, roughly 23 seconds. RGB is reset to
            // white each frame.
            spriteRenderer.color = new Color(1, 1, 1, Mathf.Lerp(spriteRenderer.color.a, 0, Time.smoothDeltaTime * 0.1f));
            yield return new WaitForEndOfFrame();
        }
        DestroyObject();
    }
}
