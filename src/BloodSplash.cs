/*
 * Fades a UI Image splash to transparent, then destroys it and decrements
 * ZombieManager.instance.bloodSplashCount. Start first snaps it to its parent's origin at unit
 * scale and starts the fade coroutine by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BloodSplash : MonoBehaviour
{

    Image spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<Image>();
        transform.localScale = new Vector3(1, 1, 1);
        transform.localPosition = new Vector3(0,0,0);
        StartCoroutine("DestroYDelayed");
    }
    void Update()
    {

    }

    IEnumerator DestroYDelayed()
    {
        while (spriteRenderer.color.a > 0.01f)
        {
            // Each frame alpha moves 5 × smoothDeltaTime of the way to 0 and RGB is reset to
            // white. At 60 fps that is about 8% per frame, so alpha 1 drops below 0.01 in roughly
            // 53 frames.
            spriteRenderer.color = new Color(1, 1, 1, Mathf.Lerp(spriteRenderer.color.a, 0, Time.smoothDeltaTime * 5f));
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
        ZombieManager.instance.bloodSplashCount--;
        StopCoroutine("DestroYDelayed");
    }
}
