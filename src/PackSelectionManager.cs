/*
 * Runs the pack and bat selection screen. It reads unlock flags, coins and ball counts from
 * DataManager, sells bats through a confirm dialog, stores the chosen bat and handedness, and
 * loads a level after unlocking the zombie tied to it. Purchases and choices are written back to
 * DataManager and saved at once. Timed pop-ups go through the SetActiveFalse coroutine, started by
 * name, which shows an object for one second. Bat buy buttons are offset by one from bat indexes:
 * batBuyButton[i - 1] belongs to batUnlock[i].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PackSelectionManager : MonoBehaviour
{
    public static PackSelectionManager instance;
    public Transform batselectionTrans;
    public Text insuficientCoinsMsgForBalls, insuficientCoinsMsgForBats, confirmationText, coins;
    public Text[] ballCounts;
    public Button NextButton, yes;
    public Toggle LeftBatsMan;
    public GameObject LoadingScreen, LoadingProp;
    public Slider LoadingSlider;
    public DragSnapper BatSelection;
    /// <summary>
    /// Index of the last unlocked zombie. It is set in Start and passed to the loading animation.
    /// </summary>
    public int zombieCount;
    public GameObject[] batBuyButton;
    /// <summary>
    /// Bat type in use when this screen opened or most recently bought. SetBats falls back to it
    /// when the snapped bat is locked.
    /// </summary>
    public BatType LastPlayedBatType;
    /// <summary>
    /// True while SetActiveFalse is showing an object. Failed purchases check it so that only one
    /// message timer runs.
    /// </summary>
    bool isRunningSetActiveFalse;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // On the first visit the key is created and the selector's animator is left running. On
        // later visits the animator is disabled and the selector is placed directly at x -350.
        if (!PlayerPrefs.HasKey("BatStyle"))
        {
            PlayerPrefs.SetInt("BatStyle", 1);
        }
        else
        {
            batselectionTrans.parent.GetComponent<Animator>().enabled = false;
            Vector3 SelectedBat = batselectionTrans.localPosition;
            SelectedBat.x = -350;
            batselectionTrans.localPosition = SelectedBat;
        }

        // zombieCount becomes the index of the last unlocked zombie before the first locked one.
        // Example: {true, true, false, ...} gives 1. If every zombie is unlocked, zombieCount
        // is the last slot.
        zombieCount = DataManager.instance.ZombieUnlock.Length - 1;
        // If ZombieUnlock[0] is false, the loop sets zombieCount to -1.
        for (int i = 0; i < DataManager.instance.ZombieUnlock.Length; i++)
        {
            if (!DataManager.instance.ZombieUnlock[i])
            {
                zombieCount = i - 1;
                break;
            }
        }
        LoadingScreen.SetActive(false);
        NextButton.gameObject.SetActive(false);

        // Starts at 1 because bat 0 has no buy button. Each bat that is already unlocked gets a
        // click sound and has its buy button hidden.
        for (int i = 1; i < DataManager.instance.batUnlock.Length; i++)
        {
            if (DataManager.instance.batUnlock[i])
            {
                batBuyButton[i - 1].GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    SoundManager.instance.buttonClick();
                });
                batBuyButton[i - 1].SetActive(false);
            }
        }

        LastPlayedBatType = DataManager.instance.GetSetBatType;
        coins.text = "" + DataManager.instance.currentCoins;
        ShowBallCount();
        // The bats' insufficient-coins panel is the message text's parent and starts hidden.
        insuficientCoinsMsgForBats.gameObject.transform.parent.transform.gameObject.SetActive(false);

    }

    public void FalseFadeObject(GameObject obj)
    {
        // Shows obj for one second through the shared timer coroutine.
        StartCoroutine("SetActiveFalse", obj);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape returns to MainMenu directly, without the loading screen.
            Application.LoadLevel("MainMenu");
        }
    }

    IEnumerator SetActiveFalse(GameObject obj)
    {
        obj.SetActive(true);
        isRunningSetActiveFalse = true;
        yield return new WaitForSeconds(1f);
        // An object named "Fade" also brings back the coins panel that ButtonClicked hid.
        if (obj.name == "Fade")
        {
            coins.gameObject.transform.parent.gameObject.SetActive(true);   
        }
        isRunningSetActiveFalse = false;
        obj.SetActive(false);
        StopCoroutine("SetActiveFalse");
    }

    public void ButtonClicked(string name)
    {
        SoundManager.instance.buttonClick();
        SoundManager.instance.popUp();
        coins.gameObject.transform.parent.gameObject.SetActive(false);
        // name must parse as an integer, the ball image index; int.Parse throws on any other text.
        BallPopUpUI.instance.ChangeImg(int.Parse(name));
    }

    /// <summary>
    /// this method get ball count from datamanager and shows it.
    /// </summary>
    public void ShowBallCount()
    {
        // Also plays a click, including when Start calls this on arrival.
        SoundManager.instance.buttonClick();
        for (int i = 0; i < ballCounts.Length; i++)
        {
            // Shows the first element of each ballList entry, so ballList needs at least as many
            // entries as ballCounts.
            ballCounts[i].text = "" + DataManager.instance.ballList[i][0];
        }
    }

    public void BatBuyButtonClicked(string name)
    {
        SoundManager.instance.buttonClick();
        // name is one above the bat index. For example, "3" gives index 2, which
        // CheckCoinsToBuyBat prices at 450; with 500 coins the bat unlocks, becomes the selected
        // type and 50 coins remain.
        int batIndex = int.Parse(name) -1;
        int CoinsToBuyBat = CheckCoinsToBuyBat(batIndex);
        // A price of 0, from index 0 or any index without a price, passes this check whenever
        // coins are zero or more.
        if (CoinsToBuyBat <= DataManager.instance.currentCoins) 
        {
            DataManager.instance.currentCoins -= CoinsToBuyBat;
            DataManager.instance.batUnlock[batIndex] = true;
            print("I am here" + (BatType)batIndex);
            // The index is cast straight to BatType, while SetBats maps indexes 0 to 5 to named
            // types. Both agree only if BatType lists those types in that order.
            DataManager.instance.GetSetBatType = (BatType)batIndex;
            LastPlayedBatType = DataManager.instance.GetSetBatType;

            // Rehides the buy button of every unlocked bat, including the one just bought.
            for (int i = 1; i < DataManager.instance.batUnlock.Length; i++)
            {
                if (DataManager.instance.batUnlock[i])
                {
                    batBuyButton[i - 1].SetActive(false);
                }
            }
            // Saves coins, the unlock and the selection together, then refreshes the coin label.
            DataManager.instance.Save();
            coins.text = "" + DataManager.instance.currentCoins;
        }
        else
        {
            insuficientCoinsMsgForBats.text = "Insufficient Coins";
            if (!isRunningSetActiveFalse)//protecting it from various , calling, causing buggy behaviour .
            {
                StartCoroutine("SetActiveFalse", insuficientCoinsMsgForBats.gameObject.transform.parent.transform.gameObject);
            }
        }
    }

    public void SetText(string name)
    {
        // Stored for Yes, which passes it to BatBuyButtonClicked. Calling Yes before any SetText
        // hands it null, and int.Parse throws.
        addCount = name;
        confirmationText.text = "Are you sure you want to purchase this Bat ?";
        // Clearing the listeners first keeps repeated SetText calls from stacking several
        // purchases on one press of yes.
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(delegate() {
                Yes();
            });
    }

    public void ActiveConfirmation()
    {
        // The dialog is the confirmation text's grandparent.
        confirmationText.transform.parent.parent.gameObject.SetActive(true);
    }
    string addCount;
    public void Yes()
    {
        // Buys before closing the dialog, so a failed purchase still closes it while the
        // insufficient-coins message shows.
        BatBuyButtonClicked(addCount);
        SoundManager.instance.buttonClick();
        confirmationText.transform.parent.parent.gameObject.SetActive(false);
    }


    public void SetPlayerStyle()
    {
        // Here an on toggle means left-handed, the reverse of MainMenuManager's handSelection
        // toggle.
        if (LeftBatsMan.isOn)
        {
            DataManager.instance.GetSetPlayer = PlayerType.Lefty;
        }
        else
        {
            DataManager.instance.GetSetPlayer = PlayerType.Righty;
        }
        DataManager.instance.Save();
    }

    /// <summary>
    /// This method sets the DataManager bat type according to snapped bat index.
    /// </summary>
    public void SetBats()
    {
        // Each snapped index from 0 to 5 selects its bat only when that bat is unlocked; a locked
        // one restores LastPlayedBatType. Any other index leaves the type unchanged, and the
        // result is saved either way.
        switch (BatSelection.GetCurrentTarget)
        {
            case 0:
                if (DataManager.instance.batUnlock[0])
                {
                    DataManager.instance.GetSetBatType = BatType.WoodenLord;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }

                break;
            case 1:
                if (DataManager.instance.batUnlock[1])
                {
                    DataManager.instance.GetSetBatType = BatType.HellFire;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }

                break;
            case 2:
                if (DataManager.instance.batUnlock[2])
                {
                    DataManager.instance.GetSetBatType = BatType.LigtningStrike;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }
                break;
            case 3:
                if (DataManager.instance.batUnlock[3])
                {
                    DataManager.instance.GetSetBatType = BatType.NinjaChop;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }

                break;
            case 4:
                if (DataManager.instance.batUnlock[4])
                {
                    DataManager.instance.GetSetBatType = BatType.WildStorm;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }
                break;
            case 5:
                if (DataManager.instance.batUnlock[5])
                {
                    DataManager.instance.GetSetBatType = BatType.TecnoKiller;
                }
                else
                {
                    DataManager.instance.GetSetBatType = LastPlayedBatType;
                }

                break;
            default:
                break;
        }

        DataManager.instance.Save();
    }

    /// <summary>
    /// This method check coins on the basis of bat index passed and return it.
    /// </summary>
    /// <param name="batIndex"></param>
    /// <returns></returns>
    public int CheckCoinsToBuyBat(int batIndex)
    {
        int coins = 0;
        // Prices by bat index. Index 0 and any index outside 1 to 5 cost 0.
        switch (batIndex)
        {
            case 1:
                coins = 200;
                break;
            case 2:
                coins = 450;
                break;
            case 3:
                coins = 1100;
                break;
            case 4:
                coins = 1300;
                break;
            case 5:
                coins = 3000;
                break;
            default:
                break;
        }
        return coins;
    }

    /// <summary>
    /// Clicklevel, display loading screen and unlocks zombie etc.
    /// </summary>
    public IEnumerator DisplayLoading(string Scene)
    {
        // Unlocking runs first, but zombieCount was computed in Start, so the animator does not
        // count a zombie unlocked here.
        UnlockNewZombie(DataManager.instance.current_pack, DataManager.instance.current_level);
        LoadingScreen.SetActive(true);
        
        LoadingSlider.value = 0;
        LoadingProp.GetComponent<Animator>().SetInteger("ZombieCount", zombieCount);
        // A fixed three-second pause lets the loading animation play before the async load begins;
        // after that the slider follows Async.progress.
        yield return new WaitForSeconds(3);
        AsyncOperation Async = Application.LoadLevelAsync(Scene);
        while (!Async.isDone)
        {
            LoadingSlider.value = Async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// This mehtod unlock new zombie on the dependce of passed pack and level .
    /// </summary>
    /// <param name="pack"></param>
    /// <param name="level"></param>
    void UnlockNewZombie(int pack, int level)
    {
        // Pack 0 unlocks zombies 0, 1 and 2 at levels 0, 3 and 7. Packs p from 1 to 3 unlock
        // zombies 3p, 3p+1 and 3p+2 at levels 0, 5 and 10, so pack 2 level 5 unlocks zombie 7.
        switch (pack)
        {
            case 0:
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
                    default:
                        break;
                }
                break;
            case 1:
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
                            DataManager.instance.ZombieUnlock[5]= true;
                        }
                        break;
                    default:
                        break;
                }

                break;
            case 2:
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
                    default:
                        break;
                }

                break;
            case 3:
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
                    default:
                        break;
                }

                break;
            default:
                break;
        }
        // Saves on every call, even when no flag changed.
        DataManager.instance.Save();
    }
}
