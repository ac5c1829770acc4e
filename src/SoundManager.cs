/*
 * Holds every game sound source behind one persistent instance. The instance getter finds or
 * creates one and keeps it across scene loads, and Awake destroys any later copy. Update copies
 * the menu's music and effects sliders into all source volumes each frame, Ok saves those slider
 * values to DataManager, and each short method plays one source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager _instance;

    public AudioClip inGame, Gui;
    public AudioSource bgSound, buttonClickAS, batingAS, zombieKillAS, popUpAS, playerHitAs, winAS, audienceAS, starAS;
    public AudioSource eatingAS,slideSound;
    public static SoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                // Looks for a SoundManager already in the scene before creating a new GameObject,
                // so a placed one with its assigned sources is used first.
                _instance = GameObject.FindObjectOfType<SoundManager>();

                if (_instance == null)
                {
                    GameObject go = new GameObject();
                    _instance = go.AddComponent<SoundManager>();
                    go.name = "SoundManager";
                }
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }
    void Awake()
    {
        // The first SoundManager to wake claims _instance and survives scene loads. Any later one
        // destroys its own GameObject.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }

        // bgSound is replaced with this GameObject's own AudioSource, overriding any value
        // assigned in the inspector.
        bgSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reads MainMenuManager.instance every frame, so volumes follow slider moves as they
        // happen. This needs that instance and both sliders to exist.
        bgSound.volume = MainMenuManager.instance.musicControl.value;
        buttonClickAS.volume = MainMenuManager.instance.sfxControl.value;
        batingAS.volume = MainMenuManager.instance.sfxControl.value;
        zombieKillAS.volume = MainMenuManager.instance.sfxControl.value;
        popUpAS.volume = MainMenuManager.instance.sfxControl.value;
        playerHitAs.volume = MainMenuManager.instance.sfxControl.value;
        winAS.volume = MainMenuManager.instance.sfxControl.value;
        audienceAS.volume = MainMenuManager.instance.sfxControl.value;
        starAS.volume = MainMenuManager.instance.sfxControl.value;
        eatingAS.volume = MainMenuManager.instance.sfxControl.value;
        slideSound.volume = MainMenuManager.instance.sfxControl.value;

    }

    /// <summary>
    /// This method save values of slider using set method of datamanager.
    /// </summary>
    public void Ok()
    {
        // The effects slider goes to DataManager.sound and the music slider to DataManager.music,
        // then both are saved together.
        DataManager.instance.sound = MainMenuManager.instance.sfxControl.value;
        Debug.Log("" + MainMenuManager.instance.sfxControl.value);
        DataManager.instance.music = MainMenuManager.instance.musicControl.value;
        Debug.Log("" + MainMenuManager.instance.musicControl.value);

        DataManager.instance.Save();
    }

    /// <summary>
    /// This method assign bgsound an clip for play and provides its volume .
    /// </summary>
    public void Play()
    {
        print(Application.loadedLevelName);
            // Plays the Gui clip whatever scene is loaded. The volume comes from
            // DataManager.music.
            bgSound.clip = Gui;
            bgSound.Play();
            // The volume is set after playback starts, and the next Update overwrites it with the
            // music slider's value.
            bgSound.volume = DataManager.instance.music;
    
    }

    /// <summary>
    /// Playa buttonclickas auido.
    /// </summary>
    public void buttonClick()
    {
        buttonClickAS.Play();
    }

    /// <summary>
    /// Playa shootBallas auido.
    /// </summary>
    public void shootBall()
    {
        batingAS.Play();
    }

    public void zombieKill()
    {
        zombieKillAS.Play();
    }

    public void popUp()
    {
        popUpAS.Play();
    }

    public void playerHitSound()
    {
        playerHitAs.Play();
    }

    public void Win()
    {
        winAS.Play();
    }

    public void audience()
    {
        audienceAS.Play();
    }

    public void StarSound()
    {
        starAS.Play();
    }
    public void eatingSound()
    {
        eatingAS.Play();
    }
    public void slide()
    {
        slideSound.Play();
    }
}
