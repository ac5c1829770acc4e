/*
 * Runs a match scene's state machine and level progression. Start opens with the story pages for
 * the first level of pack 0, with a halted story state for the first level of other packs, or with
 * play at once. CallState applies each state by freezing or resuming time and sound through
 * HaltStop. On a win it advances the level or pack, unlocks zombies and saves through DataManager,
 * then hands the same state to GUIManager.ShowState. DisplayLoading later shows the zombie chosen
 * on the win while the next scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public enum GameState
{
    InGame,
    Paused,
    GameWon,
    GameOver,
    StoryState
}

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Script From the Gameobject Which Contains all the Other Scripts
    /// All the Calling to the Script will Start from this Script.
    /// </summary>

    public static GameManager instance;
    private int CurrentScore;
    private int currentCoins;
    public bool Halt = false;
    public int pageIndex;

    public Button nextPageButton;
    public Button bacButton;
    public Image storyPage;

    public Sprite[] storySprites;
    public GameObject storyCanvas;


    public GameObject LoadingScreen;
    public Slider LoadingSlider;
    public GameObject LoadingProp;
    public Text ZombieInfo;
    public int zombieCount;
    private Animator loadProp;

    void Awake()
    {
        // Set in Awake so other scripts can use it in their Start; GUIManager.instance, which
        // CallState needs, is also set in an Awake, and all of these run before any Start.
        instance = this;
        SoundManager.instance.Play();
    }

    private GameState CurrentState;
    public bool lastLevel = false;


    // Use this for initialization
    void Start()
    {
        loadProp = LoadingProp.GetComponent<Animator>();

        // Runs only for pack 0, level 0 outside unlimited mode. It loads the sprites ZombieStory/0
        // to ZombieStory/4 from Resources, halts the game and shows page 0. The back button is
        // hidden because there is no earlier page.
        if (DataManager.instance.current_pack == 0 && DataManager.instance.current_level == 0 && !DataManager.instance.unlimited_V)
        {
            storySprites = new Sprite[5];
            for (int i = 0; i < storySprites.Length; i++)
            {
                storySprites[i] = Resources.Load("ZombieStory/" + i, typeof(Sprite)) as Sprite;
            }
            CallState(GameState.StoryState);
            storyCanvas.SetActive(true);
            storyPage.sprite = storySprites[0];
            pageIndex = 0;
            bacButton.gameObject.SetActive(false);
        }

        else if (DataManager.instance.current_level == 0 && !DataManager.instance.unlimited_V)
        {
            CallState(GameState.StoryState);
        }
        else
        {
            // Every other level, and every level in unlimited mode, starts playing at once with
            // the story canvas hidden.
            CallState(GameState.InGame);
            storyCanvas.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back key, leaves for the main menu from any state,
        // including while halted.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }


    /// <summary>
    /// Starting of the game after the animation is completed.
    /// </summary>
    ///
    public void StartGameAfterAnimation()
    {
        SoundManager.instance.buttonClick();
        // lastLevel is set only by unlockNextPack, so once a pack's last level is won this returns
        // to level selection instead of resuming play.
        if (!lastLevel)
            CallState(GameState.InGame);
        else
            Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// Function to differentiate State of the Scene 
    /// All the Scene Calls will be at this function
    /// </summary>
    /// <param name="state"></param>
    public void CallState(GameState state)
    {
        switch (state)
        {
            case GameState.InGame:
                HaltStop(false);
                break;

            case GameState.Paused:
                HaltStop(true);
                break;

            case GameState.GameWon:
                // current_level 0 to 13 goes through unlockNextLevel; 14 or higher treats the pack
                // as finished and moves on. Both save before the halt freezes time.
                if (DataManager.instance.current_level<14)
                {
                    unlockNextLevel();
                }
                else
                {
                    unlockNextPack();
                }
                HaltStop(true);
            break;

            case GameState.GameOver:
                SoundManager.instance.popUp();
                HaltStop(true);
                break;

            case GameState.StoryState:
                HaltStop(true);
                break;
        }

        // The state is recorded and passed to GUIManager only after the work above, so the won
        // panel appears with the unlocks and score already saved.
        CurrentState = state;
        GUIManager.instance.ShowState(state);
    }


    /// <summary>
    /// Stopping the execution
    /// based on the bool value recieved
    /// </summary>
    /// <param name="Activate"></param>
    public void HaltStop(bool Activate)
    {
        // Time.timeScale 0 stops physics, time-scaled motion and Invoke or WaitForSeconds delays
        // while Update keeps running; 1 restores normal speed. The background sound's mute follows
        // the same flag.
        Halt = Activate;

        if (Activate)
        {
            Time.timeScale = 0f;
            SoundManager.instance.bgSound.mute = true;
        }

        else
        {
            Time.timeScale = 1f;
            SoundManager.instance.bgSound.mute = false;
        }
    }

    /// <summary>
    /// Return To current Score while others scripts calls this
    /// </summary>

    public int SetGetCurrentScore {
        get {
            return CurrentScore;
        }

        set {
            CurrentScore = value;
            }
        }


    public int CurrentCoins
    {
        get
        {
            return currentCoins;
        }

        set
        {
            currentCoins = value;
        }
    }
    public void unlockNextLevel()
    {
        // index is capped at 14 and stored after the won level's zombie is unlocked, so the next
        // level is the current one from here on.
        int index = DataManager.instance.current_level;
        // Example: winning level 5 stores 6; at 14 the index would stay 14, though CallState sends
        // level 14 to unlockNextPack instead.
        if (index + 1 < 15)
        {
            index++;
        }
        UnlockNewZombie(DataManager.instance.current_pack, DataManager.instance.current_level);
        DataManager.instance.current_level = index;
        // The normal-mode high score is a running total: each win adds the round's score.
        DataManager.instance.highScoreNormalMode += SetGetCurrentScore;
        DataManager.instance.currentCoins = CurrentScore;
        GUIManager.instance.SetScoreAndCoins();
        DataManager.instance.Save();

        // Sets zombieCount to one less than the first locked slot, giving the last unlocked
        // zombie. If slot 0 is locked it becomes -1. If every slot is unlocked it is the last slot.
        zombieCount = DataManager.instance.ZombieUnlock.Length - 1;
        // Example: slots 0 and 1 unlocked and slot 2 locked gives zombieCount 1, which
        // DisplayLoading uses for the loading-screen text and animation.
        for(int i =0;i< DataManager.instance.ZombieUnlock.Length;i++)
        {
            if(!DataManager.instance.ZombieUnlock[i])
            {
                zombieCount = i-1;
                break;
            }
        }
    }

    /// <summary>
    /// Finishes a pack. lastLevel makes the next StartGameAfterAnimation return to level selection.
    /// The level resets to 0, and the pack advances but stops at 4. Unlike unlockNextLevel, it
    /// leaves the saved coins and the final-score text unchanged.
    /// </summary>
    public void unlockNextPack()
    {
        lastLevel = true;
        DataManager.instance.current_level = 0;
        if (DataManager.instance.current_pack<4)
        {
            DataManager.instance.current_pack += 1;
        }
        // Runs after pack and level have changed, so it unlocks the new pack's level-0 zombie, for
        // example slot 6 after finishing pack 1. Pack 4 has no case in UnlockNewZombie and unlocks
        // nothing.
        UnlockNewZombie(DataManager.instance.current_pack, DataManager.instance.current_level);
        DataManager.instance.highScoreNormalMode+= SetGetCurrentScore;

        DataManager.instance.Save();
        zombieCount = DataManager.instance.ZombieUnlock.Length - 1;
        for (int i = 0; i < DataManager.instance.ZombieUnlock.Length; i++)
        {
            if (!DataManager.instance.ZombieUnlock[i])
            {
                zombieCount = i - 1;
                break;
            }
        }
    }


    #region Level Transfer Functions

    public void GoToNextLevel()
    {
    }
    #endregion

    /// <summary>
    /// Go to Next Page of the Story.
    /// </summary>
    public void GoToNextPage()
    {
        // With five story sprites the pages are 0 to 4. Moving onto page 4 relabels the button
        // Play. Pressing it there hides the canvas and swaps the story panel's animator to
        // story_panel_Up instead of advancing.
        if (pageIndex < storySprites.Length - 1)
        {
            bacButton.gameObject.SetActive(true);
            pageIndex++;
            SoundManager.instance.buttonClick();
            storyPage.sprite = storySprites[pageIndex];
            if (pageIndex == storySprites.Length - 1)
            {
                nextPageButton.transform.GetChild(0).GetComponent<Text>().text = "Play";
            }
        }
        else
        {
            storyCanvas.SetActive(false);
            GUIManager.instance.Story_Panel.GetComponent<Animator>().runtimeAnimatorController = GUIManager.instance.story_panel_Up;
        }
    }

    /// <summary>
    /// Hit for going to previous page.
    /// </summary>
    public void GoBackPage()
    {
        // Any step back restores the Next label, and reaching page 0 hides the back button again.
        if (pageIndex > 0)
        {
            pageIndex--;
            SoundManager.instance.buttonClick();
            nextPageButton.transform.GetChild(0).GetComponent<Text>().text = "Next";
            storyPage.sprite = storySprites[pageIndex];
            if (pageIndex == 0)
            {
                bacButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps a pack and level to a zombie slot. Pack 0 unlocks slots 0, 1 and 2 at levels 0, 3 and
    /// 7. Packs 1 to 3 unlock slots 3×pack to 3×pack+2 at levels 0, 5 and 10, so pack 2 level 5
    /// gives slot 7. Other combinations change nothing.
    /// </summary>
    void UnlockNewZombie(int pack,int level)
    {
        switch (pack)
        {
            case 0:
                {
                    switch (level)
                    {
                        case 0:
                            if (!DataManager.instance.ZombieUnlock[0])
                            {
                                DataManager.instance.ZombieUnlock[0] = true;
                            }
                            break;
                        case 3:
                            if (!DataManager.instance.ZombieUnlock[1])
                            {
                                DataManager.instance.ZombieUnlock[1] = true;
                            }
                            break;
                        case 7:
                            if (!DataManager.instance.ZombieUnlock[2])
                            {
                                DataManager.instance.ZombieUnlock[2] = true;
                            }
                            break;
                    }
                }
                break;
            case 1:
                {
                    switch (level)
                    {
                        case 0:
                            if (!DataManager.instance.ZombieUnlock[3])
                            {
                                DataManager.instance.ZombieUnlock[3] = true;
                            }
                            break;
                        case 5:
                            if (!DataManager.instance.ZombieUnlock[4])
                            {
                                DataManager.instance.ZombieUnlock[4] = true;
                            }
                            break;
                        case 10:
                            if (!DataManager.instance.ZombieUnlock[5])
                            {
                                DataManager.instance.ZombieUnlock[5] = true;
                            }
                            break;
                    }
                }
                break;

            case 2:
                {
                    switch (level)
                    {
                        case 0:
                            if (!DataManager.instance.ZombieUnlock[6])
                            {
                                DataManager.instance.ZombieUnlock[6] = true;
                            }
                            break;
                        case 5:
                            if (!DataManager.instance.ZombieUnlock[7])
                            {
                                DataManager.instance.ZombieUnlock[7] = true;
                            }
                            break;
                        case 10:
                            if (!DataManager.instance.ZombieUnlock[8])
                            {
                                DataManager.instance.ZombieUnlock[8] = true;
                            }
                            break;
                    }
                }
                break;
            case 3:
                {
                    switch (level)
                    {
                        case 0:
                            if (!DataManager.instance.ZombieUnlock[9])
                            {
                                DataManager.instance.ZombieUnlock[9] = true;
                            }
                            break;
                        case 5:
                            if (!DataManager.instance.ZombieUnlock[10])
                            {
                                DataManager.instance.ZombieUnlock[10] = true;
                            }
                            break;
                        case 10:
                            if (!DataManager.instance.ZombieUnlock[11])
                            {
                                DataManager.instance.ZombieUnlock[11] = true;
                            }
                            break;
                    }
                }
                break;

        }

    }

    /// <summary>
    /// Coroutine for the loading screen. Time scale goes back to 1 first because WaitForSeconds
    /// counts scaled time and would never end while halted. It shows zombieCount's text and
    /// animation and waits three seconds. It then loads Scene asynchronously, moving the slider
    /// with the load progress each frame.
    /// </summary>
    public IEnumerator DisplayLoading(string Scene)
    {
        Time.timeScale = 1f;
        SetString(zombieCount);
        LoadingScreen.SetActive(true);
        loadProp.SetInteger("ZombieCount", zombieCount);
        LoadingSlider.value = 0;
        yield return new WaitForSeconds(3);
        AsyncOperation Async = Application.LoadLevelAsync(Scene);
        while(!Async.isDone)
        {
            LoadingSlider.value = Async.progress;
            yield return null;
        }
    }
    /// <summary>
    /// Values of zombieCount outside 0 to 12, such as -1 when slot 0 is still locked, keep the text
    /// assigned before the switch.
    /// </summary>
    void SetString(int zombieCount)
    {
        ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TONGUE WHILE CHASING FOR HUMAN BRAINS";
        switch (zombieCount)
        {
            case 0:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNGE WHILE CHASING FOR HUMAN BRAINS";
                break;
            case 1:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 2:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 3:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 4:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 5:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 6:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 7:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 8:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 9:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 10:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 11:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
            case 12:
                ZombieInfo.text = "THIS IS A WALKER ZOMBIE HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
                break;
        }
    }
}
