/*
 * Keeps the game's saved progress and settings in one persistent DataManager component, and other
 * scripts read and change its public fields directly. On Awake it starts the analytics session. On
 * the first launch recorded in PlayerPrefs, it deletes any existing save file. It writes a file of
 * GameData defaults if none exists, then loads that file into the fields. Save copies the fields
 * into a new GameData and serializes it with BinaryFormatter to gameInfo.dat under
 * Application.persistentDataPath, and Load reverses that copy field by field. The field
 * initializers here hold only until Load overwrites them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Analytics;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// PackSelectionManager casts the bat index to this value, so the order follows the bat row.
/// </summary>
public enum BatType
{
    WoodenLord,
    HellFire,
    LigtningStrike,
    NinjaChop,
    WildStorm,
    TecnoKiller
}

public enum PlayerType
{
    Lefty,
    Righty
}



/// <summary>
/// Script from which the rest of the script
/// gets acceess to the saved Data.
/// </summary>
public class DataManager : MonoBehaviour
{


    /// <summary>
    /// Persistent Data which is to be saved between Levels.
    /// </summary>
    #region public vars

    private static DataManager Instance;


    /// <summary>
    /// The first access finds a DataManager already in the scene or, failing that, creates a
    /// GameObject named DataManager with one. AddComponent runs Awake at once on the new active
    /// object, so a created instance has already loaded the save file when the getter returns.
    /// </summary>
    public static DataManager instance {

        //Singleton Function return to other script.
        get {

            if (Instance == null) {
                Instance = FindObjectOfType<DataManager>();

                if (Instance == null) {
                    var go = new GameObject();
                    Instance = go.AddComponent<DataManager>();
                    go.name = "DataManager";
                }

                DontDestroyOnLoad(Instance.gameObject);
            }

            return Instance;
        }

    }


    public PlayerType SavedPlayerType;
    public BatType SavedBatType;
    

    public bool is_Demo_Match { get; set; }

    void Awake()
    {
         // Awake takes over the static slot even if the getter already filled it, so the component
         // placed in the scene wins over a lookup made earlier. Like the getter's, it survives
         // scene loads.
         Instance = this;
         DontDestroyOnLoad(gameObject);

        // Logging is enabled and the analytics session started before the first event is logged on
        // the line after.
        FlurryAndroid.SetLogEnabled(true);
      

        Analytics.Flurry.Instance.StartSession("FLURRY_API_KEY_PLACEHOLDER_1", "FLURRY_API_KEY_PLACEHOLDER_2");

        Analytics.Flurry.Instance.LogEvent("Aplication Started");
        // GetInt returns 0 while the key has never been written, so this branch runs only until
        // the flag is stored. It deletes any save file already present, so the check below writes
        // a fresh default file.
        if (PlayerPrefs.GetInt("firstTime", 0) == 0)
        {
            Debug.Log("First time Exicuted");
            PlayerPrefs.SetInt("firstTime", 1);
            if (File.Exists(Application.persistentDataPath + "/gameInfo.dat"))
            {
                Debug.Log("File Existed and Cleared");
                File.Delete(Application.persistentDataPath + "/gameInfo.dat");
            }
        }

        // With no save present, a GameData built by its constructor is written, so Load below
        // always has a file to read and a new player starts from those defaults, for example 90
        // coins.
        if (!File.Exists(Application.persistentDataPath+"/gameInfo.dat")) {
            Debug.Log("Dat File creation Started");
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath+"/gameInfo.dat");
            GameData data = new GameData();
            bf.Serialize(file, data);
            file.Close();            
            Debug.Log("Dat File Created");
        }

        // Load replaces every persisted field, so Inspector values and field initializers for
        // those fields do not survive Awake.
        Load();
    }
    void Start()
    {
    }

 

    /// <summary>
    /// Any exception from the analytics call is caught and only written to the console, so the
    /// caller carries on normally.
    /// </summary>
    public void FlurryLogEvent(string str)
    {
        try
        {
            Analytics.Flurry.Instance.LogEvent(str);
        }catch(Exception e)
        {
            Debug.Log(e);
        }

    }

    /// <summary>
    /// Sends one event named by Head with a single parameter mapping keys to val; unlike
    /// FlurryLogEvent, no exception is caught here.
    /// </summary>
    public void FlurryLogKeyPairEvent(string keys,string val,string Head)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add(keys, val);


        Analytics.Flurry.Instance.LogEvent(Head,param);        
    }

    /// <summary>
    /// Runs when this object is destroyed, which is not on an ordinary scene change because it
    /// survives scene loads. The event is logged before the session is ended.
    /// </summary>
    public void OnDestroy()
    {
        FlurryLogEvent("OnDestroy Game");
        FlurryAndroid.OnEndSession();
    }
    
    void Update()
    {
    }

 
    /// <summary>
    /// index addresses the 12-slot ZombieUnlock array, so it must be 0 to 11; the change stays in
    /// memory until Save runs.
    /// </summary>
    public void UnlockZombie(int index)
    {
        ZombieUnlock[index] = true;
    }



    /// <summary>
    /// Writes the current state over the existing gameInfo.dat in one Serialize call, which
    /// includes the arrays and every list in ballList.
    /// </summary>
    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file;
        if (!File.Exists(Application.persistentDataPath+"/gameInfo.dat"))
        {
            file = File.Create(Application.persistentDataPath + "/gameInfo.dat");
            return;
        }
        else
            file = File.Open(Application.persistentDataPath +"/gameInfo.dat", FileMode.Open);
        // Every one of GameData's fields is assigned below, so none of its constructor defaults
        // reach the file from Save.
        GameData gamedata = new GameData();
        gamedata.Mute = Mute;
        gamedata.LevelUnlocked = LevelUnlocked;
        gamedata.ZombieUnlock = ZombieUnlock;
        // current_opo_Team_Number, is_Team_Select, Set_Deactivate_Pop and is_Demo_Match are not
        // copied into GameData, so they reset on each launch.
        gamedata.current_level = current_level;
        gamedata.levelcomplete = levelcomplete;
        gamedata.current_opo = current_opo;
        gamedata.current_team = current_team;
        gamedata.current_pack = current_pack;
        gamedata.ballList = ballList;
        gamedata.batUnlocked = batUnlocked;
        gamedata.batUnlock = batUnlock;
        gamedata.tuto = tuto;
        gamedata.currentCoins = currentCoins;
        gamedata.collectedCoins = collectedCoins;
        gamedata.currentxp = currentxp;
        gamedata.SavedBatType = SavedBatType;
        gamedata.unlimited_V = unlimited_V;
        // The high score is stored under the GameData name unlimitedScore; Load maps it back to
        // unlimitedModeHighScore.
        gamedata.unlimitedScore = unlimitedModeHighScore;
        gamedata.highScoreNormalMode = highScoreNormalMode;
        gamedata.earnStars = earnStars;
        gamedata.sound = sound;
        gamedata.music = music;
        gamedata.SavedPlayerType = SavedPlayerType;
        bf.Serialize(file, gamedata);
        file.Close();
    }
    /// <summary>
    /// Reads the whole GameData back and copies each of its fields onto this component, replacing
    /// the arrays and lists with the deserialized ones. When the file is missing nothing changes.
    /// </summary>
    public void Load()
    {
        if (File.Exists(Application.persistentDataPath+"/gameInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/gameInfo.dat", FileMode.Open);
            GameData gamedata = (GameData)bf.Deserialize(file);
            file.Close();            
            Mute = gamedata.Mute;
            ZombieUnlock = gamedata.ZombieUnlock;
            LevelUnlocked = gamedata.LevelUnlocked;     
            current_level = gamedata.current_level;      
            levelcomplete = gamedata.levelcomplete;       
            current_opo = gamedata.current_opo;        
            current_team = gamedata.current_team;      
            current_pack = gamedata.current_pack;      
            ballList = gamedata.ballList;   
            batUnlocked = gamedata.batUnlocked;
            batUnlock = gamedata.batUnlock;
            currentCoins = gamedata.currentCoins;
            collectedCoins = gamedata.collectedCoins;
            currentxp = gamedata.currentxp;
            SavedBatType = gamedata.SavedBatType;
            SavedPlayerType = gamedata.SavedPlayerType;
            unlimited_V = gamedata.unlimited_V;
            unlimitedModeHighScore = gamedata.unlimitedScore;
            highScoreNormalMode = gamedata.highScoreNormalMode;
            earnStars = gamedata.earnStars;
            sound = gamedata.sound;
            music = gamedata.music;
            tuto = gamedata.tuto;
        }
        else
        {
        }
    }

    public int current_pack; //variable to track the storypanel (0-4)
    public int current_level;
    public int current_opo_Team_Number;
    public int current_team;
    public int currentCoins;
    public int currentxp;

    public bool Mute = false;

    public float sound = 1, music = 1;
    public bool unlimited_V;
    public int unlimitedModeHighScore;
    public int highScoreNormalMode;
    public bool tuto = false;
    /// <summary>
    /// Six lists, each starting with the single entry 0, saved and loaded as a whole.
    /// </summary>
    public List<int>[] ballList = new List<int>[]
        {
        new List<int>(){ 0 },
        new List<int>(){ 0 },
        new List<int>(){ 0 },
        new List<int>(){ 0 },
        new List<int>(){ 0 },
        new List<int>(){ 0 }
        };

    /// <summary>
    /// Rows are the nine teams named in the trailing comments and columns the eight levels.
    /// LevelManager reads it as [current_team, level] to enable level buttons. GameData's
    /// constructor starts each row with only column 0 unlocked.
    /// </summary>
    public bool[,] LevelUnlocked = new bool[,]
    {
        {true, true, true,true,true,true,true,true},//BD Pack
        {true, true, true,true,true,true,true,true},//Dk
        {true, true, true,true,true,true,true,true},//Nz
        {true, true, true,true,true,true,true,true},//Aus
        {true, true, true,true,true,true,true,true},//Eng
        {true, true, true,true,true,true,true,true},//SA
        {true, true, true,true,true,true,true,true},//Ind
        {true, true, true,true,true,true,true,true},//Pak
        {true, true, true,true,true,true,true,true},//SL
    };
    /// <summary>
    /// Star count per [team, level], the same 9×8 shape as LevelUnlocked. LevelManager turns on
    /// that many star toggles per level, so a value must not exceed the toggles under that level's
    /// entry.
    /// </summary>
    public int[,] earnStars = new int[9, 8];
    public int[] batUnlocked = new int[] { 2, 2, 2, 2, 2, 2 };
    public float[] levelcomplete = new float[9];
    public bool[] collectedCoins = new bool[9];
    public bool[] batUnlock = new bool[] { true, false, false, false, false, false };
    /// <summary>
    /// Twelve slots, three for each of packs 0 to 3, set by GameManager.UnlockNewZombie and scanned
    /// in order there to pick the loading-screen zombie.
    /// </summary>
    public bool[] ZombieUnlock = new bool[] { true, false, false, false, false, false,false,false,false,false,false,false}; 
    public string current_opo = "bangladesh";
    public bool is_Team_Select = false;

    public bool Set_Deactivate_Pop = false; 

    /// <summary>
    /// This and GetSetBatType read and write the same fields that Save and Load use, so setting
    /// either changes what the next Save writes.
    /// </summary>
    public PlayerType GetSetPlayer
    {
        get
        {
            return SavedPlayerType;
        }

        set
        {
            SavedPlayerType = value;
        }
    }
    public BatType GetSetBatType
    {
        get
        {
            return SavedBatType;
        }

        set
        {
            SavedBatType = value;
        }
    }
    #endregion
}


/// <summary>
/// BinaryFormatter requires this attribute and stores the fields by name, so renaming, removing or
/// retyping one changes how existing gameInfo.dat files load.
/// </summary>
[Serializable]
class GameData
{
    public bool Mute;
    public bool[,] LevelUnlocked;
    public int[,] earnStars;
    public int[] batUnlocked;
    public float[] levelcomplete;
    public bool[] collectedCoins;
    public bool[] ZombieUnlock;
    public int current_pack;
    public int current_level;
    public int current_team;
    public string current_opo;
    public bool[] batUnlock;
    public List<int>[] ballList;
    public int currentCoins;
    public int currentxp;
    public BatType SavedBatType;
    public PlayerType SavedPlayerType;
    public bool unlimited_V;
    public int unlimitedScore;
    public int highScoreNormalMode;
    public float sound;
    public float music;
    public bool tuto;

    /// <summary>
    /// New-game values used when Awake creates the save file. They unlock only column 0 of each
    /// LevelUnlocked row and only the first bat in batUnlock, with batUnlocked 2 for that bat. No
    /// zombie is unlocked, coins start at 90, and sound and music are 1.
    /// </summary>
    public GameData()
    {
        LevelUnlocked = new bool[,]
        {
        {true, false, false,false,false,false,false,false},//BD Pack
        {true, false, false,false,false,false,false,false},//Dk
        {true, false, false,false,false,false,false,false},//Nz
        {true, false,false,false,false,false,false,false},//Aus
        {true, false, false,false,false,false,false,false},//Eng
        {true, false, false,false,false,false,false,false},//SA
        {true, false, false,false,false,false,false,false},//Ind
        {true, false, false,false,false,false,false,false},//Pak
        {true, false, false,false,false,false,false,false},//SL
        };
        earnStars = new int[9, 8];
        batUnlocked = new int[6] {2,0,0,0,0,0};
        levelcomplete = new float[9];
        collectedCoins = new bool[9];
        ZombieUnlock = new bool[12] { false, false, false, false, false, false, false, false, false, false, false, false };

        current_opo = "bangladesh";
        batUnlock = new bool[6] { true, false, false, false, false, false };
        ballList = new List<int>[6]
            {
                new List<int>(){ 0 },
                new List<int>(){ 0 },
                new List<int>(){ 0 },
                new List<int>(){ 0 },
                new List<int>(){ 0 },
                new List<int>(){ 0 }
            };
        currentCoins = 90;
        sound = 1;
        music = 1;
    }

}
