/*
 * Drives the main menu: it sets the tutorial-dependent "Play" label, mirrors the chosen team's
 * flag on the quick-match button, keeps the handedness toggle in sync with DataManager and starts
 * matches against a random opponent. Persistent state lives in DataManager, which the handlers
 * write and save. SoundManager reads this class's sliders through instance. The Ok button's label
 * text is the switch that Update checks every frame to show or hide the two quick-play buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public static MainMenuManager instance;

    public GameObject LoadingScreen;
    public GameObject SettingsPanel;
    public Button Ok;
    public Slider LoadingSlider;
    public Slider musicControl;
    public Slider sfxControl;
    public Toggle handSelection;

    public GameObject Onspot_Button, unlimited_Button;
    public Sprite[] flags;
    public string[] flag_Text;
    public bool[] team_Opponent = { true, true, true, true, true, true, true, true, true };
    public Button[] allButtons;

    /// <summary>
    /// Holds the last index picked by GetTeam.
    /// </summary>
    private int Current_Team;
    public int[] team_array;


    void Awake()
    {
        // Set in Awake, so SoundManager's Update, which reads the sliders through this reference,
        // finds it from the first frame.
        instance = this;
        Application.runInBackground = true;

        // When tuto is set, the Ok label becomes "Play", which Update then uses to show the
        // quick-play buttons.
        if (DataManager.instance.tuto)
        {
            Ok.transform.GetChild(0).GetComponent<Text>().text = "Play";
        }
    }

    void Start()
    {
        Time.timeScale = 1;
        LoadingScreen.SetActive(false);
        // Forces the first zombie unlocked and saves it each time the menu starts.
        DataManager.instance.ZombieUnlock[0] = true;
        DataManager.instance.Save();
        SoundManager.instance.Play();

        for (int i = 0; i < allButtons.Length; i++)
        {
            // Every button in allButtons gets a click sound in addition to its own handlers.
            allButtons[i].onClick.AddListener(delegate()
            {
                SoundManager.instance.buttonClick();
            });
        }


        // Here an on toggle means right-handed, and ChangeStyle uses the same convention when the
        // toggle changes.
        if (DataManager.instance.GetSetPlayer == PlayerType.Lefty)
        {
            handSelection.isOn = false;
            handSelection.GetComponentInChildren<Text>().text = "Left handed";
        }
        else
        {
            handSelection.isOn = true;
            handSelection.GetComponentInChildren<Text>().text = "Right handed";
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // This runs every frame while tuto is set. Only a current_team from 0 to 8 updates the
        // button; any other value leaves the flag and name as they were.
        if (DataManager.instance.tuto)
        {
            switch (DataManager.instance.current_team)
            {
                case 0:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[0];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[0];
                    break;

                case 1:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[1];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[1];
                    break;

                case 2:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[2];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[2];
                    break;

                case 3:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[3];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[3];
                    break;

                case 4:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[4];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[4];
                    break;

                case 5:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[5];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[5];
                    break;

                case 6:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[6];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[6];
                    break;

                case 7:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[7];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[7];
                    break;

                case 8:
                    Onspot_Button.transform.GetChild(0).GetComponent<Image>().sprite = flags[8];
                    Onspot_Button.transform.GetChild(1).GetComponent<Text>().text = flag_Text[8];
                    break;

                default:
                    break;
            }
        }

        // Compares against the exact label text set in Awake, so changing that text in only one
        // place hides both quick-play buttons.
        if (Ok.transform.GetChild(0).GetComponent<Text>().text == "Play")
        {
            Onspot_Button.SetActive(true);
            unlimited_Button.SetActive(true);
        }
        else
        {
            Onspot_Button.SetActive(false);
            unlimited_Button.SetActive(false);
        }

    }

    public void ChangeStyle()
    {
        if (!handSelection.isOn)
        {
            DataManager.instance.GetSetPlayer = PlayerType.Lefty;
            this.handSelection.GetComponentInChildren<Text>().text = "Left handed";
        }
        else
        {
            DataManager.instance.GetSetPlayer = PlayerType.Righty;
            this.handSelection.GetComponentInChildren<Text>().text = "Right handed";
        }

        DataManager.instance.Save();
    }

    /// <summary>
    /// Displays loading screen and loads the scene asynchronously.
    /// </summary>
    public IEnumerator DisplayLoading(string Scene)
    {

        // Must run through StartCoroutine. The slider follows Async.progress each frame until the
        // scene finishes loading and replaces this one.
        LoadingScreen.SetActive(true);
        LoadingSlider.value = 0;
        AsyncOperation Async = Application.LoadLevelAsync(Scene);
        while (!Async.isDone)
        {
            LoadingSlider.value = Async.progress;
            yield return null;
        }
    }

    public void SubmitSliderSetting()
    {
        // Only logs the music slider's current value.
        Debug.Log(musicControl.value);

    }

    public void OnTheSpotPlay()
    {
        // The opponent's display name and team number come from the same index, so flag_Text needs
        // at least nine entries.
        int Team = GetTeam();
        DataManager.instance.current_opo = flag_Text[Team];
        DataManager.instance.current_opo_Team_Number = Team;
        DataManager.instance.is_Demo_Match = true;

        DataManager.instance.FlurryLogEvent("Play Randomly Opponent Match");
        Application.LoadLevel("gameplay");
        Debug.Log(DataManager.instance.current_opo);
    }

    public int GetTeam()
    {
        // Random.Range with integers excludes the upper bound, so picks run from 0 to 8. A pick
        // equal to the player's team rerolls by recursion: with current_team 4 and a roll of 4, it
        // tries again until it gets any other index.
        Current_Team = Random.Range(0, 9);
        if (Current_Team == DataManager.instance.current_team)
        {
            return GetTeam();
        }
        else
            return Current_Team;
    }
}
