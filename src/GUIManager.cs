/*
 * Drives the in-game interface: the pre-match flag panel, the won, game-over and pause panels, the
 * score texts and a frame-counted star reveal. GameManager.CallState calls ShowState after it has
 * applied a state, and StartGame hides the flag panel. Scores come from GameManager.instance and
 * saved values from DataManager.instance. Update polls Bowler.ins and ZombieManager.instance every
 * frame, so both must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Analytics;

public class GUIManager : MonoBehaviour {

    public static GUIManager instance;
    public GameObject Game_WonPanel, Game_OverPanel, Game_pause;

    public GameObject Story_Panel;
    public Text storyText;

    public GameObject PauseButton;

    public Transform ScoreBoard;
    public Text finalScore;

   public Text ballsdis;
    public Text ScoreFail;
    public Text ScoreText, StayTime;
    public int count2;
    public int timer = 0;
    public bool showstars = false;
    public RuntimeAnimatorController starFillBlast;
    public RuntimeAnimatorController story_panel_Up;
    public Animator[] starsAnim;
    public Slider DirectionSlider;
    public bool SwitchControl;
    public int starAnimSpeedInverse;
    public string[] flag_set;
    public Sprite[] flags_Sprite;
    public GameObject Demo_Unlimited_Match;
    public bool gameStarted = false;
    private string OPP_FLAG_NAME;

    /// <summary>
    /// Showing the pause button and the flag panel here makes both visible from the first frame,
    /// until StartGame hides the panel.
    /// </summary>
    void Awake()
    {
        PauseButton.SetActive(true);
        ShowAlert();
        instance = this;
        showstars = false;
        count2 = 0;
    }
    /// <summary>
    /// Child 1 of the panel gets the opponent flag, loaded from Resources at Flags/ plus
    /// current_opo in lower case, for example Flags/bangladesh. Child 2 gets the player's flag from
    /// flags_Sprite at index current_team, so that array needs an entry for every team index in
    /// use.
    /// </summary>
    void ShowAlert()
    {
        OPP_FLAG_NAME = "Flags/" + DataManager.instance.current_opo.ToLower();
        var teamflag = Resources.Load<Sprite>(OPP_FLAG_NAME);
        var usteamflag = flags_Sprite[DataManager.instance.current_team];
        Demo_Unlimited_Match.transform.GetChild(1).GetComponent<Image>().sprite = teamflag;
        Demo_Unlimited_Match.transform.GetChild(2).GetComponent<Image>().sprite = usteamflag;

        Demo_Unlimited_Match.SetActive(true);
    }

    void Start()
    {
        count2 = 0;
    }
    /// <summary>
    /// Only Paused, GameWon and GameOver change the interface; InGame and StoryState fall through
    /// with no change here.
    /// </summary>
    public void ShowState(GameState state)
    {
        switch (state)
        {

            case GameState.Paused:

                PauseButton.SetActive(false);
                destroy.ins.notes.gameObject.SetActive(false);
                break;

            case GameState.GameWon:
                // Requires a BlurOptimized component on the main camera.
                Camera.main.GetComponent<BlurOptimized>().enabled = true;

                Game_WonPanel.SetActive(true);
                PauseButton.SetActive(false);
                break;

            case GameState.GameOver:

                Camera.main.GetComponent<BlurOptimized>().enabled = true;

                // In unlimited mode no game-over panel is shown here; the high score is kept and
                // the pause button is hidden.
                if (!DataManager.instance.unlimited_V)
                {
                    Game_OverPanel.SetActive(true);
                }

                else
                {
                    SetHighScoreUnlimited();
                    // Saving here keeps the new unlimited high score, since CallState saves
                    // nothing on game over.
                    DataManager.instance.Save();
                }
                PauseButton.SetActive(false);

                break;
        }
    }
    /// <summary>
    /// Only raises the stored high score; an equal or lower score leaves it unchanged.
    /// </summary>
    void SetHighScoreUnlimited()
    {
        if (GameManager.instance.SetGetCurrentScore > DataManager.instance.unlimitedModeHighScore)
        {
            DataManager.instance.unlimitedModeHighScore = GameManager.instance.SetGetCurrentScore;
        }
    }
    public void SetHighScore()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from Bowler.ins, so the text follows ballcount without anyone
        // pushing updates.
        ballsdis.text = Bowler.ins.ballcount.ToString();

        // Stars are revealed one at a time by counting Update calls rather than time, so this
        // keeps working while Time.timeScale is 0 after a win. Example: with cstars 3 and count2
        // 0, showstars is set. The 20th following frame reveals star 0, and that same frame's
        // check below rearms it for stars 1 and 2.
        if (showstars)
        {
            timer++;
            if (timer >= 20)
            {
                ShowStarAnimation();
                print(ZombieManager.instance.cstars);
                timer = 0;
                showstars = false;

            }
        }
        if (count2 < ZombieManager.instance.cstars)
            showstars = true;

    }

    /// <summary>
    /// Assigning starFillBlast plays that star's fill animation; count2 is the next star index and
    /// must stay below starsAnim.Length.
    /// </summary>
    public void ShowStarAnimation()
    {
        starsAnim[count2].runtimeAnimatorController = starFillBlast;
        count2++;
    }
    public void SetGuiScore()
    {
        ScoreText.text = GameManager.instance.SetGetCurrentScore.ToString();
    }

    public void SetScoreAndCoins()
    {
        finalScore.text = "Your Score : " + GameManager.instance.SetGetCurrentScore.ToString();
    }
    public void SetFailedScore()
    {
        if (DataManager.instance.tuto)
        {
            ScoreFail.text = "Restart Tutorial ?";
        }
        else
        {
            ScoreFail.text = "Your Score : " + GameManager.instance.SetGetCurrentScore.ToString();
        }
    }

    public void StartGame()
    {
        gameStarted = true;
        Demo_Unlimited_Match.SetActive(false);
    }
}
