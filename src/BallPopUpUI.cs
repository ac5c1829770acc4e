using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pack screen's ball pop-up: a ball button opens it showing that ball.
/// </summary>
public class BallPopUpUI : MonoBehaviour
{
    public static BallPopUpUI instance;
    public GameObject PopUp;
    public Image BallImage;
    public Sprite[] BallSprites;

    void Awake()
    {
        instance = this;
    }

    public void ChangeImg(int index)
    {
        PopUp.SetActive(true);
        BallImage.sprite = BallSprites[index];
    }
}
