/*
 * Builds the level-selection screen for the current team. Awake removes one child of content.
 * began, invoked shortly after Start, wires the first eight remaining children as level entries,
 * enabling buttons from DataManager.LevelUnlocked and star toggles from earnStars, both indexed by
 * [current_team, level]. Start also shows the saved XP and coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{


    public static LevelManager instance;


    public GameObject[] packs;
    /// <summary>
    /// All the Levels of the Current Pack of Levels
    /// </summary>
    public Button[] levels;
    /// <summary>
    /// Level XP
    /// </summary>
    public Text XP, Coin;

    public GameObject[] stars;
    public GameObject[] levelname;

    public GameObject overlayPrefab;
    public GameObject overlayObj;
    public GameObject content;

    void Awake()
    {
        instance = this;
       
        // Destroy takes effect at the end of the frame, so the children after this one move down
        // an index only by the time began runs in a later frame.
        Destroy(content.transform.GetChild(DataManager.instance.current_team).gameObject);
    }

    void Start()
    {
        // A match scene can load this one while halted at timeScale 0, and that value carries
        // over; resetting it lets the Invoke below fire, since Invoke waits in scaled time.
        Time.timeScale = 1;

        Invoke("began", 0.01f);
        XP.text = "XP: " + DataManager.instance.currentxp;
        Coin.text = DataManager.instance.currentCoins.ToString();
    }

    void began()
    {
        levels = new Button[8];
        stars = new GameObject[8];
        levelname = new GameObject[8];
        //Flush all the levels and
        //Add them in the list according to their serial
        for (int i = 0; i < 8; i++) //Adding First pack
        {
            levels[i] = content.transform.GetChild(i).GetChild(0).GetComponent<Button>();
            levelname[i] = content.transform.GetChild(i).gameObject;
            // Each entry is renamed to its index, so its object name gives the level number.
            levelname[i].gameObject.name = i.ToString();
            stars[i] = content.transform.GetChild(i).GetChild(1).gameObject;

            // Buttons are only ever made interactable here, so a locked level depends on its
            // button starting non-interactable in the scene.
            if (DataManager.instance.LevelUnlocked[DataManager.instance.current_team, i])
            {
                levels[i].interactable = true;
            }

            // Child j of the stars object is the j-th toggle, so an earnStars value of 2 turns on
            // toggles 0 and 1.
            for (int j = 0; j < DataManager.instance.earnStars[DataManager.instance.current_team, i]; j++)
            {
                stars[i].transform.GetChild(j).GetComponent<Toggle>().isOn = true;
            }
        }

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < DataManager.instance.earnStars[DataManager.instance.current_team, i]; j++)
            {
                stars[i].transform.GetChild(j).GetComponent<Toggle>().isOn = true;
            }
        }

        overlayObj = Instantiate(overlayPrefab, Vector2.zero, Quaternion.identity) as GameObject;
        overlayObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        overlayObj.transform.localPosition = new Vector3(0, 0, 0);
    }

        #region BackButton
        /// <summary>
        /// Back is pressed and goes to the Main Menu
        /// </summary>
        void Update()
        {
       

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("MainMenu");
            }
        }
        #endregion
    
}
