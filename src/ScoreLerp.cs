using UnityEngine;

public class ScoreLerp : MonoBehaviour
{

    GameObject ThisScore;
    // Use this for initialization
    void Start()
    {
        // Moves to the scoreboard position over one second, then destroys itself.
        LeanTween.moveLocal(gameObject, GUIManager.instance.ScoreBoard.position, 1).setEase(LeanTweenType.easeInOutExpo).setDestroyOnComplete(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
