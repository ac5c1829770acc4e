/*
 * Builds every scene the scripts load out of plain GameObjects and components, and stands in for
 * the engine's input, physics and animation events. Register hands each builder to Host under the
 * names the scripts load it by. Each builder starts with Begin, which empties the tables of the
 * scene before, makes the inactive prefab holder and the SoundManager, and returns the canvas. Go
 * and Ui record every object by name, so Find and Get, as Program uses them, reach the latest
 * object made under a name. The event helpers push input into Host or send messages directly, and
 * most of them then advance one frame through Frames, which steps Host by Step seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The engine's part: a builder per scene the scripts load, registered under every name they load
/// it by, holding the components with the child order and inspector values the scripts read; and
/// the host's events (clicks, toggles, swipes, keys, triggers, animation events, frames).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Seconds per simulated frame. Frames steps Host by this much, and Run converts seconds to
    /// frames with it, so Run(1.5f) gives 75 frames.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Team names in index order. MainMenu and GamePlay clone this array into their flag name
    /// arrays, LevelSelection names its entries after it, and Program prints the entry at
    /// current_team.
    /// </summary>
    public static readonly string[] Teams = { "bangladesh", "srilanka", "england", "newzealand", "westindies", "southafrica", "pakistan", "australia", "india" };
    /// <summary>The XP price of each bat of the bat shop.</summary>
    public static readonly int[] BatPrices = { 0, 100, 200, 300, 400, 500 };

    /// <summary>The loaded scene's objects by name (the last one made under a name).</summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// The change listener recorded for each toggle, because Switch runs it by hand after setting
    /// isOn. Check and PackSelection fill this table and Begin empties it.
    /// </summary>
    static readonly Dictionary<Toggle, UnityAction> toggles = new Dictionary<Toggle, UnityAction>();
    /// <summary>
    /// The prefab holder for the current scene, made in Begin and set inactive there. Everything
    /// built under it is inactive in the hierarchy and serves as a template.
    /// </summary>
    static Transform prefabs;

    /// <summary>
    /// Where two names are given, either name builds the same scene. For example, both "gameplay"
    /// and "GamePlay" load GamePlay.
    /// </summary>
    public static void Register()
    {
        Host.Register(MainMenu, "MainMenu");
        Host.Register(TeamSelect, "TeamSelect");
        Host.Register(LevelSelection, "LevelSelection 1", "LevelSelection");
        Host.Register(BatShop, "packselection");
        Host.Register(PackSelection, "PackSelection");
        Host.Register(GamePlay, "gameplay", "GamePlay");
    }

    /// <summary>Starts the game as a player does: a fresh process, at the main menu.</summary>
    public static void Launch()
    {
        // The process state is reset first, so whatever the previous run saved is what the new
        // launch reads.
        Host.Relaunch();
        Application.LoadLevel("MainMenu");
        // Two frames let the main menu's scripts start before the first click.
        Frames(2);
    }

    // ---- the host's events ----

    public static GameObject Find(string name) { return named[name]; }

    /// <summary>
    /// Indexing the dictionary throws KeyNotFoundException when no object of that name was made in
    /// the current scene.
    /// </summary>
    public static T Get<T>(string name) { return named[name].GetComponent<T>(); }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame(Step);
    }

    /// <summary>
    /// Rounds to the nearest frame count, so a duration that is not a multiple of Step still runs a
    /// whole number of frames.
    /// </summary>
    public static void Run(float seconds) { Frames((int)Math.Round(seconds / Step)); }

    /// <summary>A tap on a shown, interactable button, as the event system sends it, then a frame.</summary>
    public static bool Click(string name) { return Click(Get<Button>(name)); }

    public static bool Click(Button button)
    {
        // A hidden or non-interactable button runs no listener and no frame, and the call returns
        // false.
        if (!button.gameObject.activeInHierarchy || !button.interactable) return false;
        // Listeners run in the order they were added. This is why TeamSelect adds myteam before
        // OnClick.
        button.onClick.Invoke();
        Frames(1);
        return true;
    }

    /// <summary>The player flips a toggle: its value changes and its change event runs.</summary>
    public static void Switch(string name, bool on)
    {
        Toggle toggle = Get<Toggle>(name);
        // The value is set first, so the recorded listener already reads the new state. A toggle
        // with no recorded listener only changes its value.
        toggle.isOn = on;
        if (toggles.ContainsKey(toggle)) toggles[toggle]();
        Frames(1);
    }

    public static void Key(string key)
    {
        // The key is queued in Host.Keys, and the frame that follows is where the scripts can read
        // it.
        Host.Keys.Add(key);
        Frames(1);
    }

    /// <summary>A finger from one screen point to another: down, moved, up, a frame each.</summary>
    public static void Swipe(Vector2 from, Vector2 to)
    {
        // Began, Moved and Ended each take their own frame, so a swipe spans three frames; Moved
        // and Ended are reported at the same point.
        Touch(from, TouchPhase.Began);
        Touch(to, TouchPhase.Moved);
        Touch(to, TouchPhase.Ended);
    }

    public static void Touch(Vector2 at, TouchPhase phase, int finger = 0)
    {
        // The finger id defaults to 0, so a single swipe reads as the first finger.
        Host.Touches.Add(new UnityEngine.Touch { position = at, phase = phase, fingerId = finger });
        Frames(1);
    }

    /// <summary>What the engine's physics sends when two colliders meet or part.</summary>
    public static void Trigger(GameObject receiver, GameObject other, bool enter = true)
    {
        // Only the receiver is told about the contact. A mutual contact needs two calls, one for
        // each side. Objects made through Collider carry a CircleCollider2D, which is what gets
        // passed here.
        receiver.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other.GetComponent<Collider2D>());
    }

    /// <summary>An animation event: the clip calls the named method on its object.</summary>
    public static void Event(GameObject on, string method) { on.SendMessage(method); }

    // ---- building ----

    /// <summary>A scene's start: its SoundManager, the inactive holder of its prefabs, and its canvas.</summary>
    static Transform Begin()
    {
        // Both tables are emptied, so names and toggles from the previous scene no longer resolve.
        named.Clear();
        toggles.Clear();
        prefabs = Go("Prefabs").transform;
        // Deactivating the holder makes every object later built under it inactive in the
        // hierarchy, so templates do nothing until the scripts copy them.
        prefabs.gameObject.SetActive(false);
        Sound();
        // The canvas is the last object Begin makes. Builders hang their UI under the Transform it
        // returns.
        return Ui("Canvas").transform;
    }

    static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        Place(go, parent, x, y);
        return go;
    }

    static GameObject Ui(string name, Transform parent = null, float x = 0, float y = 0)
    {
        // UI objects get a RectTransform from the start, which lets ZombieManagerPart cast the
        // blood prefab's transform to RectTransform.
        GameObject go = new GameObject(name, typeof(RectTransform));
        Place(go, parent, x, y);
        return go;
    }

    static void Place(GameObject go, Transform parent, float x, float y)
    {
        // Passing false keeps the local values, so x and y below are relative to the parent. For
        // example, PackBat 1 sits at x 700 inside a BatRow that is itself at -350.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        // A later object with the same name replaces the earlier one in the table. In BatShop, bat
        // 0's index child and its price child are both named "0", so Find("0") returns the price
        // child, which is made later.
        named[go.name] = go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// Returns the same object, so a builder can switch something off inside the expression that
    /// makes it.
    /// </summary>
    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        // An asset here is only a new object carrying its name; nothing is loaded.
        return new T { name = name };
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // Names are the prefix followed by the index, so Sprites("flag", 9) gives flag0 to flag8.
        for (int i = 0; i < count; i++) sprites[i] = Asset<Sprite>(prefix + i);
        return sprites;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(Ui(name, parent));
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent) { return Add<Image>(Ui(name, parent)); }

    static Animator Animated(GameObject go, string controller = null)
    {
        Animator animator = Add<Animator>(go);
        // A controller is set only when a name is given; otherwise the Animator has none.
        if (controller != null) animator.runtimeAnimatorController = Asset<RuntimeAnimatorController>(controller);
        return animator;
    }

    /// <summary>A button whose click runs the given listener; with a label it gets a Text as child 0.</summary>
    static Button Btn(string name, Transform parent, UnityAction onClick, string label = null)
    {
        Button button = Add<Button>(Ui(name, parent));
        // The label is the button's first child, so it is child 0 whenever a label is given.
        // Program reads NextPage's text through that child.
        if (label != null) Label(name + " Label", button.transform, label);
        // A null listener leaves the button with only the listeners callers add afterwards, as
        // LevelButton and InGameButton do.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Slider Bar(string name, Transform parent, float value)
    {
        Slider slider = Add<Slider>(Ui(name, parent));
        slider.value = value;
        return slider;
    }

    static Toggle Check(string name, Transform parent, UnityAction onChange, string label)
    {
        Toggle toggle = Add<Toggle>(Ui(name, parent));
        // The label is child 0 of the toggle.
        Label(name + " Label", toggle.transform, label);
        // The toggle itself gets no listener. Only Switch runs the recorded one.
        if (onChange != null) toggles[toggle] = onChange;
        return toggle;
    }

    static T Collider<T>(GameObject go, string tag, float radius = 0.5f) where T : Component
    {
        // The tag is set before the collider is added. The collider radius defaults to 0.5.
        go.tag = tag;
        Add<CircleCollider2D>(go).radius = radius;
        // With T as Transform this returns the object's transform; with T as Collider2D it returns
        // the CircleCollider2D just added.
        return go.GetComponent<T>();
    }

    /// <summary>Every scene holds a SoundManager with its sources; only the first one is kept.</summary>
    static void Sound()
    {
        GameObject go = Go("SoundManager");
        // One AudioSource sits on the SoundManager object itself, and each source field below gets
        // a child object of its own with one more AudioSource.
        Add<AudioSource>(go);
        SoundManager sound = Add<SoundManager>(go);
        sound.inGame = Asset<AudioClip>("inGame");
        sound.Gui = Asset<AudioClip>("Gui");
        Func<string, AudioSource> source = name => Add<AudioSource>(Go(name, go.transform));
        sound.buttonClickAS = source("ButtonClick");
        sound.batingAS = source("Bating");
        sound.zombieKillAS = source("ZombieKill");
        sound.popUpAS = source("PopUp");
        sound.playerHitAs = source("PlayerHit");
        sound.winAS = source("Win");
        sound.audienceAS = source("Audience");
        sound.starAS = source("Star");
        sound.eatingAS = source("Eating");
        sound.slideSound = source("Slide");
    }

    static Inventorymanager Inventory(Transform canvas)
    {
        Inventorymanager inventory = Add<Inventorymanager>(Go("Inventorymanager"));
        // Pure blue, red and green.
        inventory.blue = new Color(0, 0, 1);
        inventory.red = new Color(1, 0, 0);
        inventory.green = new Color(0, 1, 0);
        // The XP and coin labels sit directly on the canvas.
        inventory.XP = Label("XP", canvas);
        inventory.Coin = Label("Coins", canvas);
        return inventory;
    }

    static void MainMenu()
    {
        Transform canvas = Begin();
        MainMenuManager menu = Add<MainMenuManager>(Go("MainMenuManager"));
        menu.LoadingScreen = Ui("LoadingScreen", canvas);
        menu.LoadingSlider = Bar("LoadingSlider", menu.LoadingScreen.transform, 0);
        menu.SettingsPanel = Ui("SettingsPanel", canvas);
        // The settings panel starts out with the SettingsClosed controller.
        Animated(menu.SettingsPanel, "SettingsClosed");
        menu.musicControl = Bar("Music", menu.SettingsPanel.transform, 1);
        menu.sfxControl = Bar("Sfx", menu.SettingsPanel.transform, 1);
        // Ok goes through SoundManager.instance, which is the kept SoundManager rather than
        // necessarily the one this scene just made.
        menu.Ok = Btn("Ok", menu.SettingsPanel.transform, () => SoundManager.instance.Ok(), "Ok");
        // The hand toggle's recorded listener is ChangeStyle, so Switch("Hand", ...) runs it.
        menu.handSelection = Check("Hand", canvas, menu.ChangeStyle, "Right handed");
        menu.flags = Sprites("flag", 9);
        // A copy, so scripts that change flag_Text leave Teams as it is.
        menu.flag_Text = (string[])Teams.Clone();

        Button quick = Btn("QuickMatch", canvas, menu.OnTheSpotPlay);
        // With no label passed to Btn, the flag picture is child 0 of the quick match button and
        // the team label is child 1.
        Picture("QuickMatch Flag", quick.transform);
        Label("QuickMatch Team", quick.transform);
        menu.Onspot_Button = quick.gameObject;

        List<Button> buttons = new List<Button>();
        // One button per MainMenuClicks value, named by the value's name, so clicks by name depend
        // on those names. The Find below needs a value called Unlimited.
        foreach (MainMenuClicks click in Enum.GetValues(typeof(MainMenuClicks)))
        {
            Button button = Btn(click.ToString(), canvas, null);
            OnClickEventMain onClick = Add<OnClickEventMain>(button.gameObject);
            onClick.ClickEvent = click;
            onClick.SettingPanel = menu.SettingsPanel;
            // Index 0 is the controller already on the panel, SettingsClosed, and index 1 is a new
            // SettingsOpen controller.
            onClick.animator = new[] { menu.SettingsPanel.GetComponent<Animator>().runtimeAnimatorController, Asset<RuntimeAnimatorController>("SettingsOpen") };
            // The listener is added only after the component is set up.
            button.onClick.AddListener(onClick.OnClick);
            buttons.Add(button);
        }
        menu.unlimited_Button = Find("Unlimited");
        buttons.Add(quick);
        buttons.Add(menu.Ok);
        // allButtons holds the enum buttons in enum order, then the quick match button, then Ok.
        menu.allButtons = buttons.ToArray();
        // An empty team array, not null.
        menu.team_array = new int[0];
    }

    static void TeamSelect()
    {
        Transform canvas = Begin();
        Inventory(canvas);
        GameObject pages = Ui("Pages", canvas);
        Add<DragSnapper>(pages);
        // Three pages at x 0, 800 and 1600 under Pages.
        for (int page = 0; page < 3; page++) Ui("Page " + page, pages.transform, page * 800);
        for (int team = 0; team < 9; team++)
        {
            // Three teams per page by integer division. Team 8 lands on page 8 / 3 = 2, the third
            // page.
            Button button = Btn("Team " + team, pages.transform.GetChild(team / 3), null);
            OnClickEventLevelScene onClick = Add<OnClickEventLevelScene>(button.gameObject);
            onClick.ClickType = OnClickLevel.Myteam;
            // The loop variable is copied, because a lambda capturing team itself would see its
            // final value, 9, on every button.
            int chosen = team;
            // myteam runs before OnClick, so the chosen index is set when OnClick runs.
            button.onClick.AddListener(() => onClick.myteam(chosen));
            button.onClick.AddListener(onClick.OnClick);
        }
        LevelButton("Next", canvas, OnClickLevel.Next);
        LevelButton("Previous", canvas, OnClickLevel.Previous);
        LevelButton("BackM", canvas, OnClickLevel.BackM);
        LevelButton("Select_Team_Disable", canvas, OnClickLevel.Select_Team_Disable);

        // Each of the three arrays has one slot per team, filled in the loop below.
        coinmanager progress = Add<coinmanager>(Go("Progress"));
        progress.levels = new Image[9];
        progress.levelstext = new Text[9];
        progress.coins = new Image[9];
        GameObject floating = Floating();
        for (int team = 0; team < 9; team++)
        {
            progress.levels[team] = Picture("Bar " + team, canvas);
            progress.levelstext[team] = Label("BarText " + team, canvas);
            progress.coins[team] = Picture("Coin " + team, canvas);
            // Each reward button is named by the team's digit and starts out non-interactable. Its
            // first child, Collected n, is inactive.
            Button reward = Btn(team.ToString(), canvas, null);
            reward.interactable = false;
            Animated(reward.gameObject);
            Off(Ui("Collected " + team, reward.transform));
            coinsmanger coins = Add<coinsmanger>(reward.gameObject);
            // All reward buttons share the one Floating template and place their text under the
            // canvas.
            coins.dedtext = floating;
            coins.ifopage = canvas;
            reward.onClick.AddListener(coins.OnClick);
        }
    }

    /// <summary>The floating currency text that a purchase or reward leaves, with its coin icon off.</summary>
    static GameObject Floating()
    {
        // Built under the prefab holder, so the template itself stays inactive.
        GameObject floating = Ui("Floating", prefabs);
        Add<Text>(floating);
        Add<currencymove>(floating);
        // The coin icon is child 0 of the floating text, and it is switched off.
        Off(Ui("Floating Coin", floating.transform));
        return floating;
    }

    /// <summary>
    /// info and raw are optional and stay null unless a caller passes them.
    /// </summary>
    static Button LevelButton(string name, Transform parent, OnClickLevel type, GameObject info = null, GameObject raw = null)
    {
        Button button = Btn(name, parent, null);
        OnClickEventLevelScene onClick = Add<OnClickEventLevelScene>(button.gameObject);
        onClick.ClickType = type;
        onClick.info = info;
        onClick.raw = raw;
        button.onClick.AddListener(onClick.OnClick);
        return button;
    }

    static void LevelSelection()
    {
        Transform canvas = Begin();
        LevelManager levels = Add<LevelManager>(Go("LevelManager"));
        levels.XP = Label("XP", canvas);
        levels.Coin = Label("Coins", canvas);
        levels.overlayPrefab = Ui("Overlay", prefabs);
        levels.content = Ui("Content", canvas);
        // An empty pack array, not null.
        levels.packs = new GameObject[0];
        for (int team = 0; team < 9; team++)
        {
            // Entries are stacked 100 apart downward, so team 8's entry sits at y -800.
            GameObject entry = Ui("Entry " + Teams[team], levels.content.transform, 0, -team * 100);
            // The click handler sits on the entry, not on the button. The button inside the entry
            // calls the entry's OnClick.
            OnClickEventLevelScene onClick = Add<OnClickEventLevelScene>(entry);
            onClick.ClickType = OnClickLevel.levelSelection;
            // Every level button starts out non-interactable.
            Btn("Level " + Teams[team], entry.transform, onClick.OnClick).interactable = false;
            GameObject stars = Ui("Stars " + Teams[team], entry.transform);
            // Three star toggles under each entry's Stars object. None of them has a recorded
            // listener.
            for (int star = 0; star < 3; star++) Add<Toggle>(Ui("Star " + star, stars.transform));
            Label("Opponent " + Teams[team], entry.transform, Teams[team]);
        }
        LevelButton("Back", canvas, OnClickLevel.Back);
        LevelButton("BackM", canvas, OnClickLevel.BackM);
    }

    /// <summary>The bat shop: the bats, the info panel with its buy button, bat6, close and done.</summary>
    static void BatShop()
    {
        Transform canvas = Begin();
        Inventory(canvas);
        // Raw and Info both start hidden. Close and the bat buttons receive them as their info and
        // raw.
        GameObject raw = Off(Ui("Raw", canvas));
        GameObject info = Off(Ui("Info", canvas));
        Picture("Info Bat", info.transform);
        Label("Info Name", info.transform);
        Label("Info Need", info.transform);
        Off(Ui("Info Coin", info.transform));
        // The buy button's label, buy, is child 0, and the hidden Buy Message is child 1.
        Button buy = Btn("Buy", info.transform, null, "buy");
        Off(Label("Buy Message", buy.transform).gameObject);
        GameObject bats = Ui("Bats", canvas);
        for (int bat = 0; bat < BatPrices.Length; bat++)
        {
            // Without a Btn label, each bat button's children are the picture (0), an object named
            // by the bat index (1) and the price label (2).
            Button button = LevelButton("Bat " + bat, bats.transform, OnClickLevel.packinfo, info, raw);
            Picture("Bat " + bat + " Picture", button.transform).sprite = Asset<Sprite>("bat" + bat);
            GameObject index = Ui(bat.ToString(), button.transform);
            // The index object holds a child named by the price. For example, bat 3 has child "3"
            // holding "300", next to the label "300 XP".
            Ui(BatPrices[bat].ToString(), index.transform);
            Label("Bat " + bat + " Price", button.transform, BatPrices[bat] + " XP");
        }
        GameObject floating = Floating();
        buybat buyer = Add<buybat>(buy.gameObject);
        // The buyer gets the floating text template, the bat list as its main page, and the info
        // panel both as a GameObject and as a Transform.
        buyer.dedtext = floating;
        buyer.mainpage = bats;
        buyer.infopage = info;
        buyer.ifopage = info.transform;
        buy.onClick.AddListener(buyer.OnClick);
        // bat6 sits on a canvas label of its own.
        Add<bat6>(Label("Bat6", canvas).gameObject);
        // Close sits inside the info panel, so it is shown only while the panel is.
        LevelButton("Close", info.transform, OnClickLevel.close, info, raw);
        LevelButton("Done", canvas, OnClickLevel.done);
    }

    /// <summary>The pack screen: bats to buy with coins, the hand, the balls and go.</summary>
    static void PackSelection()
    {
        Transform canvas = Begin();
        PackSelectionManager pack = Add<PackSelectionManager>(Go("PackSelectionManager"));
        GameObject windows = Ui("Windows", canvas);
        Animated(windows);
        GameObject batWindow = Ui("BatWindow", windows.transform);
        Animated(batWindow);
        // at x = -350 the row shows bat 0, as PackSelectionManager places it on a later visit
        GameObject batRow = Ui("BatRow", batWindow.transform, -350);
        pack.BatSelection = Add<DragSnapper>(batRow);
        pack.batselectionTrans = batRow.transform;
        // Five slots, for bats 1 to 5; bat 0 has no buy button.
        pack.batBuyButton = new GameObject[5];
        for (int bat = 0; bat < 6; bat++)
        {
            // Items are placed 350 apart starting at 350, so inside the row at -350 bat 0 sits at
            // 0 and bat 5 at 1750.
            GameObject item = Ui("PackBat " + bat, batRow.transform, (bat + 1) * 350);
            if (bat == 0) continue;
            // The text passed on is one more than the loop index, so the button of bat 1 calls
            // SetText("2").
            string name = (bat + 1).ToString();
            pack.batBuyButton[bat - 1] = Btn("BuyBat " + bat, item.transform, () =>
            {
                // name is declared inside the loop, so each button keeps its own value.
                pack.SetText(name);
                pack.ActiveConfirmation();
            }).gameObject;
        }
        GameObject ballRow = Ui("BallRow", windows.transform);
        Add<DragSnapper>(ballRow);
        for (int ball = 0; ball < 6; ball++)
        {
            // A fresh string per pass, so each ball button reports its own index to ButtonClicked.
            string index = ball.ToString();
            Btn("Ball " + ball, ballRow.transform, () => pack.ButtonClicked(index));
        }
        pack.ballCounts = new Text[5];
        // Five count labels, for balls 0 to 4, sit in the ball row next to six ball buttons.
        for (int ball = 0; ball < 5; ball++) pack.ballCounts[ball] = Label("BallCount " + ball, ballRow.transform);
        pack.insuficientCoinsMsgForBats = Label("BatMessage", Ui("BatMessagePanel", canvas).transform);
        pack.insuficientCoinsMsgForBalls = Label("BallMessage", Ui("BallMessagePanel", canvas).transform);
        // The confirmation starts hidden. No hides it directly, and Yes gets no listener here.
        GameObject confirmation = Off(Ui("Confirmation", canvas));
        GameObject box = Ui("ConfirmationBox", confirmation.transform);
        pack.confirmationText = Label("ConfirmationText", box.transform);
        pack.yes = Btn("Yes", box.transform, null);
        Btn("No", box.transform, () => confirmation.SetActive(false));
        pack.coins = Label("CoinsText", Ui("CoinsPanel", canvas).transform);
        pack.LoadingScreen = Ui("LoadingScreen", canvas);
        pack.LoadingProp = Ui("LoadingProp", pack.LoadingScreen.transform);
        Animated(pack.LoadingProp);
        pack.LoadingSlider = Bar("LoadingSlider", pack.LoadingScreen.transform, 0);

        // The left-hand toggle has no change listener of its own.
        pack.LeftBatsMan = Check("LeftBatsMan", canvas, null, "Left handed");
        Button toggleClick = PackButton("BatsManToggle", canvas, OnClickPackEvent.BatsManToggle, null);
        // The recorded listener is the click of the BatsManToggle button, so Switch("LeftBatsMan",
        // ...) runs the same OnClickPack handler as that button.
        toggles[pack.LeftBatsMan] = toggleClick.onClick.Invoke;
        // NextWindow and Back refer to the windows object, and the bat and ball arrows refer to
        // their rows. The remaining buttons have no reference object.
        pack.NextButton = PackButton("NextWindow", canvas, OnClickPackEvent.NextWindow, windows);
        PackButton("Back", canvas, OnClickPackEvent.Back, windows);
        PackButton("NextBat", canvas, OnClickPackEvent.NextBat, batRow);
        PackButton("PreviousBat", canvas, OnClickPackEvent.PreviousBat, batRow);
        PackButton("NextBall", canvas, OnClickPackEvent.NextBall, ballRow);
        PackButton("PriviousBall", canvas, OnClickPackEvent.PriviousBall, ballRow);
        PackButton("BuyBall", canvas, OnClickPackEvent.BuyBall, null);
        PackButton("BuyCoins", canvas, OnClickPackEvent.BuyCoins, null);
        PackButton("GoBabyGo", canvas, OnClickPackEvent.GoBabyGo, null);

        BallPopUpUI popUp = Add<BallPopUpUI>(Go("BallPopUpUI"));
        // The pop-up starts hidden. Its ball picture is child 0 and its close button child 1.
        popUp.PopUp = Off(Ui("Fade", canvas));
        popUp.BallImage = Picture("PopUpBall", popUp.PopUp.transform);
        // Six ball sprites, ball0 to ball5.
        popUp.BallSprites = Sprites("ball", 6);
        // Closing goes through the pack manager's FalseFadeObject with the pop-up itself.
        Btn("PopUpClose", popUp.PopUp.transform, () => pack.FalseFadeObject(popUp.PopUp));
    }

    static Button PackButton(string name, Transform parent, OnClickPackEvent type, GameObject reference)
    {
        Button button = Btn(name, parent, null);
        OnClickPack onClick = Add<OnClickPack>(button.gameObject);
        onClick.Event = type;
        // The reference object is stored with the event kind for the handler to use.
        onClick.RefferenceObj = reference;
        button.onClick.AddListener(onClick.OnClick);
        return button;
    }

    /// <summary>
    /// The match: the story, the banner, the tutorial, bowling and batting, the zombie pool and the
    /// result panels; and the power-ball parts: both bowlers and their balls, the player, the health
    /// bar, ZombieManager's zombies and effects, the bystanders and the scene effects.
    /// </summary>
    static void GamePlay()
    {
        Transform canvas = Begin();
        GameObject cameraObject = Go("Main Camera");
        // Tagged MainCamera and set at z -10.
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(cameraObject);
        // The blur starts out disabled.
        Add<BlurOptimized>(cameraObject).enabled = false;
        Add<cameraShake>(cameraObject);
        // This "Raw" object holds the in-match HUD, and both pause buttons below receive it as
        // raw.
        Transform hud = Ui("Raw", canvas).transform;

        GameManager game = Add<GameManager>(Go("GameManager"));
        // The story canvas starts hidden. Program's Story steps pages only while it is shown.
        game.storyCanvas = Off(Ui("StoryCanvas", canvas));
        game.storyPage = Picture("StoryPage", game.storyCanvas.transform);
        // The NextPage label "Next" is child 0, which Program prints for each page.
        game.nextPageButton = Btn("NextPage", game.storyCanvas.transform, game.GoToNextPage, "Next");
        game.bacButton = Btn("BackPage", game.storyCanvas.transform, game.GoBackPage, "Back");
        // The loading screen starts hidden, with its slider, animated prop and zombie info label
        // inside.
        game.LoadingScreen = Off(Ui("LoadingScreen", canvas));
        game.LoadingSlider = Bar("LoadingSlider", game.LoadingScreen.transform, 0);
        game.LoadingProp = Ui("LoadingProp", game.LoadingScreen.transform);
        Animated(game.LoadingProp);
        game.ZombieInfo = Label("ZombieInfo", game.LoadingScreen.transform);

        GUIManager gui = Add<GUIManager>(Go("GUIManager"));
        gui.Story_Panel = Ui("StoryPanel", canvas);
        // The panel starts out with the StoryPanelDown controller. The Up and star blast
        // controllers are kept in fields for the scripts to switch to.
        Animated(gui.Story_Panel, "StoryPanelDown");
        gui.storyText = Label("StoryText", gui.Story_Panel.transform);
        gui.story_panel_Up = Asset<RuntimeAnimatorController>("StoryPanelUp");
        gui.starFillBlast = Asset<RuntimeAnimatorController>("StarFillBlast");
        gui.PauseButton = InGameButton("Pause", hud, OnClickInGame.Pause).gameObject;
        // The score board is placed at (3, 4) on the canvas, holding the score and stay time
        // labels.
        gui.ScoreBoard = Ui("ScoreBoard", canvas, 3, 4).transform;
        gui.ScoreText = Label("ScoreText", gui.ScoreBoard);
        gui.StayTime = Label("StayTime", gui.ScoreBoard);
        gui.ballsdis = Label("BallsLeft", hud);
        gui.DirectionSlider = Bar("DirectionSlider", hud, 0);
        gui.flags_Sprite = Sprites("flag", 9);
        gui.flag_set = (string[])Teams.Clone();
        // The banner starts hidden. Clicking StartGame while it is still hidden returns false and
        // changes nothing.
        gui.Demo_Unlimited_Match = Off(Ui("Banner", canvas));
        Btn("StartGame", gui.Demo_Unlimited_Match.transform, gui.StartGame);
        Picture("OpponentFlag", gui.Demo_Unlimited_Match.transform);
        Picture("TeamFlag", gui.Demo_Unlimited_Match.transform);

        gui.Game_WonPanel = Off(Ui("WonPanel", canvas));
        gui.finalScore = Label("FinalScore", gui.Game_WonPanel.transform);
        gui.starsAnim = new Animator[3];
        // Three star animators, one for each won star.
        for (int star = 0; star < 3; star++) gui.starsAnim[star] = Animated(Ui("WonStar " + star, gui.Game_WonPanel.transform));
        InGameButton("Next", gui.Game_WonPanel.transform, OnClickInGame.Next);
        InGameButton("Share", gui.Game_WonPanel.transform, OnClickInGame.Share);
        InGameButton("MainFromWon", gui.Game_WonPanel.transform, OnClickInGame.Main);
        // Continue calls StartGameAfterAnimation directly, the same method the story panel's
        // animation event reaches.
        Btn("Continue", gui.Game_WonPanel.transform, game.StartGameAfterAnimation);
        gui.Game_OverPanel = Off(Ui("OverPanel", canvas));
        gui.ScoreFail = Label("ScoreFail", gui.Game_OverPanel.transform);
        InGameButton("Restart", gui.Game_OverPanel.transform, OnClickInGame.Restart);
        InGameButton("Main", gui.Game_OverPanel.transform, OnClickInGame.Main);
        gui.Game_pause = Off(Ui("PausePanel", canvas));
        // Resume sits on the canvas rather than in the pause panel, so it stays visible while the
        // panel is hidden.
        InGameButton("Resume", canvas, OnClickInGame.Resume);
        InGameButton("RestartFromPause", gui.Game_pause.transform, OnClickInGame.Restart);
        InGameButton("MainFromPause", gui.Game_pause.transform, OnClickInGame.Main);
        // PauseOff lives inside the pause panel and LevelPause on the canvas, and both are given
        // the HUD as raw.
        LevelButton("PauseOff", gui.Game_pause.transform, OnClickLevel.pauseof, null, hud.gameObject);
        LevelButton("LevelPause", canvas, OnClickLevel.pause, null, hud.gameObject);
        InGameButton("Hit", hud, OnClickInGame.Hit);

        // The order matters. ZombieManagerPart makes ZombieContainer and ZombieManager, which
        // PowerBall finds. Batting makes Bowler, which ZombiePool finds. PowerBall makes Player
        // and PowerBall 0, which Effects finds.
        ZombieManagerPart(canvas);
        Transform field = Go("Field").transform;
        Batting(field, canvas, hud);
        ZombiePool(field, canvas);
        PowerBall(field, canvas);
        Effects(field);
    }

    static Button InGameButton(string name, Transform parent, OnClickInGame type)
    {
        Button button = Btn(name, parent, null);
        OnClickEventInGame onClick = Add<OnClickEventInGame>(button.gameObject);
        onClick.ClickType = type;
        button.onClick.AddListener(onClick.Onclick);
        return button;
    }

    /// <summary>The cricket part: the boundary (destroy), batsmen, bowler, zone, ball and tutorial.</summary>
    static void Batting(Transform field, Transform canvas, Transform hud)
    {
        GameObject boundary = Go("Boundary", field, 0, -5);
        // The boundary sits at y -5 with a radius of 3 and carries destroy. Program compares
        // zombie heights with this object's y.
        Collider<Collider2D>(boundary, "Boundary", 3);
        destroy match = Add<destroy>(boundary);
        match.check_text = Label("CheckText", hud);
        match.score_text = Label("ScoreTextMatch", hud);
        match.target_text = Label("TargetText", hud);
        match.aim = Label("Aim", hud);
        match.panel = Ui("MatchPanel", hud);
        // An empty zombie array, not null.
        match.zombies = new GameObject[0];
        match.two = Ui("Two", hud);
        match.four = Ui("Four", hud);
        match.six = Ui("Six", hud);
        // The pitch at (0, 0.5) is the point Program measures the ball against for the bounce
        // trigger.
        match.pitch = Collider<Transform>(Go("Pitch", field, 0, 0.5f), "Pitch");
        Collider<Transform>(Go("Keeper", field, 0, -4), "wk");
        // Both batsmen share one health image and one array of six bat controllers.
        Image health = Picture("BatsmanHealth", hud);
        RuntimeAnimatorController[] bats = new RuntimeAnimatorController[6];
        for (int bat = 0; bat < 6; bat++) bats[bat] = Asset<RuntimeAnimatorController>("Batsman bat " + bat);
        match.lefty = Batsman("Lefty", field, -0.5f, health, bats);
        match.righty = Batsman("Righty", field, 0.5f, health, bats);
        match.Touchtrail = Go("Touchtrail", field);
        Add<TrailRenderer>(match.Touchtrail);
        match.pointer = new GameObject[2];
        for (int side = 0; side < 2; side++)
        {
            // Two hidden pointers at x -0.5 and 0.5, y -3, each with an animated Arrow child.
            match.pointer[side] = Off(Go(side == 0 ? "PointerLeft" : "PointerRight", field, side == 0 ? -0.5f : 0.5f, -3));
            Animated(Go("Arrow " + side, match.pointer[side].transform));
        }
        // Off returns the GameObject, so the Image is fetched back from it.
        match.swipedim = Off(Picture("SwipeDim", canvas).gameObject).GetComponent<Image>();
        match.notes = Picture("Notes", canvas);
        // The notes text is child 0 of the Notes picture, which Program reads after each tutorial
        // step.
        Label("NotesText", match.notes.transform);
        match.instr = Picture("Instr", canvas);
        // Instr is shown from the start, while Instr1 to Instr4 start hidden.
        match.instr1 = Off(Picture("Instr1", canvas).gameObject).GetComponent<Image>();
        match.instr2 = Off(Picture("Instr2", canvas).gameObject).GetComponent<Image>();
        match.instr3 = Off(Picture("Instr3", canvas).gameObject).GetComponent<Image>();
        match.instr4 = Off(Picture("Instr4", canvas).gameObject).GetComponent<Image>();
        match.tutzom = Ui("TutorialZombie", canvas);

        // The ball template sits under the prefab holder, tagged Ball with a radius of 0.2. It has
        // a kinematic body, a trail that starts disabled, and an empty path.
        GameObject ball = Collider<Transform>(Go("Ball", prefabs), "Ball", 0.2f).gameObject;
        Add<SpriteRenderer>(ball);
        Add<TrailRenderer>(ball).enabled = false;
        Add<Rigidbody2D>(ball).isKinematic = true;
        Add<Ball_Manager>(ball).path = new Vector3[0];
        match.newBallPrefab = ball;

        GameObject bowler = Go("Bowler", field, 0, 3);
        Animated(bowler);
        // The bowler at (0, 3) starts with 30 balls, the count Program prints after each ball.
        Add<Bowler>(bowler).ballcount = 30;
        Add<bowler_controller>(bowler);
        // The zone at y -2.5 holds PlayerTurn. Program treats the ball as inside it within 0.5 of
        // that height.
        Add<PlayerTurn>(Collider<Transform>(Go("Zone", field, 0, -2.5f), "Zone").gameObject);

        // The tutorial button's label "Next" is child 0.
        Button tutorial = Btn("Tutorial", canvas, null, "Next");
        instuctions steps = Add<instuctions>(tutorial.gameObject);
        tutorial.onClick.AddListener(steps.OnClick);
        // Three tutorial walkers at x 0, -1 and 1, all at y 4.
        steps.walker = TutorialZombie("TutorialWalker", field, 0);
        steps.walker1 = TutorialZombie("TutorialWalker1", field, -1);
        steps.walker2 = TutorialZombie("TutorialWalker2", field, 1);
    }

    static GameObject Batsman(string name, Transform field, float x, Image health, RuntimeAnimatorController[] bats)
    {
        // Batsmen start hidden at y -3, so neither one shows until a script switches it on.
        // Program's Contact finds a batsman by the Player tag.
        GameObject batsman = Off(Go(name, field, x, -3));
        Collider<Transform>(batsman, "Player");
        Animated(batsman);
        batsmen_controller controller = Add<batsmen_controller>(batsman);
        controller.healthbar = health;
        controller.animator = bats;
        return batsman;
    }

    static GameObject TutorialZombie(string name, Transform field, float x)
    {
        GameObject zombie = Off(Go(name, field, x, 4));
        Collider<Transform>(zombie, "box");
        Add<SpriteRenderer>(zombie);
        // Tutorial zombies are hidden, tagged box, and move at speed 0.5.
        Add<obs_moveDown>(zombie).speed = 0.5f;
        return zombie;
    }

    /// <summary>
    /// Zombie_Manager with its pool prefabs; each walks down with obs_moveDown and wears a badge (child 0)
    /// with its flag (0/1) holding the flag image (0/1/0). The badge is hidden and the flag shown, as the
    /// tutorial's zigzag reads it; a boss shows its badge and hides its flag, which its level switches on.
    /// </summary>
    static void ZombiePool(Transform field, Transform canvas)
    {
        // The spawner sits at (0, 4). The Find below needs Batting to have made Bowler first.
        Zombie_Manager pool = Add<Zombie_Manager>(Go("Spawner", field, 0, 4));
        pool.bowler = Find("Bowler");
        Func<string, GameObject> zombie = name =>
        {
            // Each pool template is built under the prefab holder and tagged box.
            GameObject z = Collider<Transform>(Go(name, prefabs), "box").gameObject;
            Add<SpriteRenderer>(z);
            Animated(z);
            Add<obs_moveDown>(z).speed = 0.5f;
            GameObject badge = Ui(name + " Badge", z.transform);
            Label(name + " Name", badge.transform);
            GameObject flag = Ui(name + " Flag", badge.transform);
            Add<Image>(flag);
            // The flag image is added after the switch, inside a flag that is already hidden for
            // bosses.
            Off(name.StartsWith("Boss") ? flag : badge);
            Picture(name + " FlagImage", flag.transform);
            return z;
        };
        pool.walk = zombie("Walk");
        pool.run = zombie("Run");
        pool.tel = zombie("Tel");
        pool.zigzag = zombie("ZigZag");
        pool.zigzagtel = zombie("ZigZagTel");
        pool.bossrun = zombie("BossRun");
        pool.bosswalk = zombie("BossWalk");
        pool.bossshield = zombie("BossShield");
        pool.bosszigzag = zombie("BossZigZag");
        pool.bosstel = zombie("BossTel");
        pool.canvas = Ui("BloodCanvas", canvas).transform;
        // Six children under BloodCanvas.
        for (int i = 0; i < 6; i++) Ui("BloodCanvas " + i, pool.canvas);
        // The blood template is animated, has an Image and carries bloodsplat.
        pool.newbloodPrefab = Ui("Blood", prefabs);
        Animated(pool.newbloodPrefab);
        Add<Image>(pool.newbloodPrefab);
        Add<bloodsplat>(pool.newbloodPrefab);
    }

    /// <summary>ZombieManager: its zombie prefabs, the boss with its spit, scores, blood and power-ups.</summary>
    static void ZombieManagerPart(Transform canvas)
    {
        ZombieManager zombies = Add<ZombieManager>(Go("ZombieManager"));
        // The score and power-up parents sit at the scene root.
        zombies.ScoreParent = Go("Scores").transform;
        zombies.PowerUpParent = Go("PowerUps").transform;
        // The screen blood overlay starts hidden.
        zombies.ScreenBlood = Off(Ui("ScreenBlood", canvas));
        GameObject blood = Ui("BloodFab", prefabs);
        Add<Image>(blood);
        Add<BloodSplash>(blood);
        // The cast holds because Ui always creates a RectTransform.
        zombies.BloodFabs = (RectTransform)blood.transform;
        Func<string, Transform> score = name =>
        {
            GameObject s = Go(name, prefabs);
            Add<SpriteRenderer>(s);
            Add<ScoreLerp>(s);
            return s.transform;
        };
        // Four score templates, each with a SpriteRenderer and ScoreLerp.
        zombies.Score1 = score("Score1");
        zombies.Score2 = score("Score2");
        zombies.Score4 = score("Score4");
        zombies.Score6 = score("Score6");
        // The grenade uses a literal tag, while spill and tesla take theirs from Constants. Each
        // records its BallType in CustomSorting.
        zombies.GranadeFab = PowerUp("Grenade", "Grenade", BallType.GrenadeBall);
        zombies.ChemicalSpill = PowerUp("Spill", Constants.LiquidSpill, BallType.ChemicalSpill);
        zombies.TeslaBall = PowerUp("Tesla", Constants.TeslaCoil, BallType.TeslaBall);
        zombies.splitPrefab = Go("Split", prefabs).transform;
        // Two templates per zombie kind, Option1 and Option2.
        zombies.Walker = new[] { Zombie("Walker 1", ZombieType.Walker, SubType.Option1, prefabs), Zombie("Walker 2", ZombieType.Walker, SubType.Option2, prefabs) };
        zombies.Runner = new[] { Zombie("Runner 1", ZombieType.Runner, SubType.Option1, prefabs), Zombie("Runner 2", ZombieType.Runner, SubType.Option2, prefabs) };
        zombies.Jumper = new[] { Zombie("Jumper 1", ZombieType.Jumper, SubType.Option1, prefabs), Zombie("Jumper 2", ZombieType.Jumper, SubType.Option2, prefabs) };
        zombies.Crawler = new[] { Zombie("Crawler 1", ZombieType.Crawler, SubType.Option1, prefabs), Zombie("Crawler 2", ZombieType.Crawler, SubType.Option2, prefabs) };
        zombies.Ghost = new[] { Zombie("Ghost 1", ZombieType.Ghost, SubType.Option1, prefabs), Zombie("Ghost 2", ZombieType.Ghost, SubType.Option2, prefabs) };
        zombies.Limpy = new[] { Zombie("Limpy 1", ZombieType.Limpy, SubType.Option1, prefabs), Zombie("Limpy 2", ZombieType.Limpy, SubType.Option2, prefabs) };
        // The container is found later by PowerBall for HumanManager.
        Go("ZombieContainer");
        zombies.totalNoOfWaves = 2;
        // The boss is made at the scene root at (0, 4), not under the prefab holder, and is then
        // switched off.
        zombies.Boss = Zombie("Boss", ZombieType.Boss, SubType.Option1, null);
        zombies.Boss.gameObject.SetActive(false);
        // The spit is a hidden child of the boss, tagged Spit with a radius of 0.3, and moves with
        // MoveObstacle.
        GameObject spit = Collider<Transform>(Off(Go("Spit", zombies.Boss)), "Spit", 0.3f).gameObject;
        Animated(spit);
        Add<SpriteRenderer>(spit);
        Add<MoveObstacle>(spit);
        zombies.SpitGO = spit.transform;
    }

    static Transform PowerUp(string name, string tag, BallType type)
    {
        // Power-up effects get a collider of radius 1 under the given tag.
        GameObject effect = Collider<Transform>(Go(name, prefabs), tag, 1).gameObject;
        Add<SpriteRenderer>(effect);
        Animated(effect);
        Add<CustomSorting>(effect).ForBallType = type;
        return effect.transform;
    }

    /// <summary>A zombie of the power-ball mode: shadow, health bar, frozen, sucker and shock children.</summary>
    static Transform Zombie(string name, ZombieType type, SubType subType, Transform parent)
    {
        // A zombie starts at (0, 4) under the given parent and is tagged Zombie.
        GameObject zombie = Collider<Transform>(Go(name, parent, 0, 4), "Zombie").gameObject;
        Add<SpriteRenderer>(zombie);
        Animated(zombie);
        GameObject shadow = Go(name + " Shadow", zombie.transform);
        Animated(shadow);
        Add<SpriteRenderer>(shadow);
        ZombieMovement movement = Add<ZombieMovement>(zombie);
        movement.zombieType = type;
        movement.SubZombieType = subType;
        // The sort order base is 1000.
        movement.PersSortOrder = 1000;
        GameObject bar = Ui(name + " HealthBar", zombie.transform);
        // The health bar's Canvas sits on a child UI object, which also holds the slider.
        movement.HealthBarCanvas = Add<Canvas>(bar);
        movement.Frozonite = Add<SpriteRenderer>(Go(name + " Frozen", zombie.transform));
        Animated(movement.Frozonite.gameObject);
        movement.ZSucker = Animated(Go(name + " Sucker", zombie.transform));
        Add<Replacement>(movement.ZSucker.gameObject);
        movement.ZShock = Animated(Go(name + " Shock", zombie.transform));
        ZombieHealth health = Add<ZombieHealth>(zombie);
        // Maximum health is 10 and the hit rate 5. The slider starts full at 1.
        health.ZombieMaxHealth = 10;
        health.HitRate = 5;
        health.HealthSlider = Bar(name + " HealthSlider", bar.transform, 1);
        return zombie.transform;
    }

    /// <summary>BallManager with both bowlers and their balls, the player, the gears, the health bar, the bystanders.</summary>
    static void PowerBall(Transform field, Transform canvas)
    {
        // The Player stands at (0, -3), the point where both anchor paths end.
        GameObject player = Collider<Transform>(Go("Player", field, 0, -3), "Player").gameObject;
        Animated(player);
        Add<PlayerHitController>(player);
        // This needs ZombieManagerPart to have run, both for Find and for the PlayerTransform it
        // sets.
        Find("ZombieManager").GetComponent<ZombieManager>().PlayerTransform = player.transform;
        GameObject bar = Ui("HealthBar", canvas);
        CustomSlider slider = Add<CustomSlider>(bar);
        // The health bar runs from 0 to 300 and is sized 300 by 30.
        slider.MaxValue = 300;
        slider.MinValue = 0;
        ((RectTransform)bar.transform).sizeDelta = new Vector2(300, 30);
        // The hit area is a canvas object carrying PointerListner.
        Add<PointerListner>(Ui("HitArea", canvas));

        BallManager balls = Add<BallManager>(Go("BallManager"));
        // The BallManager starts with an empty purchased list and one sprite per ball kind.
        balls.SynkDataManager = true;
        balls.purchesedBalls = new List<Sprite>();
        balls.Player = player;
        balls.SeasonHard = Asset<Sprite>("SeasonHard");
        balls.ZombieSucker = Asset<Sprite>("ZombieSucker");
        balls.GrenadeBall = Asset<Sprite>("GrenadeBall");
        balls.ChemicalSpill = Asset<Sprite>("ChemicalSpill");
        balls.TeslaBall = Asset<Sprite>("TeslaBall");
        balls.Frozoneite = Asset<Sprite>("Frozoneite");
        balls.LeftyBowler = PowerBowler("LeftyBowler", field, -2);
        balls.RightyBowler = PowerBowler("RightyBowler", field, 2);
        // Three anchors per side run from the bowlers' height down to the Player. Left goes from
        // (-2, 3) through (-1, 0) to (0, -3), right from (2, 3) through (1, 0) to the same point.
        balls.LeftAnchors = new[] { Go("LeftAnchor 0", field, -2, 3).transform, Go("LeftAnchor 1", field, -1, 0).transform, Go("LeftAnchor 2", field, 0, -3).transform };
        balls.RightAnchors = new[] { Go("RightAnchor 0", field, 2, 3).transform, Go("RightAnchor 1", field, 1, 0).transform, Go("RightAnchor 2", field, 0, -3).transform };
        // The gear controls sit at x -3 and 3.
        balls.LeftControl = Gear("LeftControl", field, -3);
        balls.RightControl = Gear("RightControl", field, 3);
        balls.LeftyObjects = new[] { Go("LeftLane", field) };
        balls.RightyObjects = new[] { Go("RightLane", field) };
        // Three power balls start at (0, 3), each with a shadow child holding its own
        // SpriteRenderer.
        balls.BallControl = new BallScript[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject ball = Collider<Transform>(Go("PowerBall " + i, field, 0, 3), "Ball", 0.2f).gameObject;
            Add<SpriteRenderer>(ball);
            Add<TrailRenderer>(ball);
            Add<SpriteRenderer>(Go("PowerBall " + i + " Shadow", ball.transform));
            balls.BallControl[i] = Add<BallScript>(ball);
        }

        HumanManager humans = Add<HumanManager>(Go("HumanManager"));
        // The human template sits under the prefab holder at x -10, tagged Human.
        humans.humanPrefab = Collider<Transform>(Go("Human", prefabs, -10, 0), "Human").gameObject;
        Add<SpriteRenderer>(humans.humanPrefab);
        Animated(humans.humanPrefab);
        Add<HumanBallDestroyer>(humans.humanPrefab);
        humans.humanSprite = Sprites("human", 2);
        humans.humanAnimController = new[] { Asset<RuntimeAnimatorController>("human0"), Asset<RuntimeAnimatorController>("human1") };
        // The Find below needs ZombieManagerPart to have made ZombieContainer.
        humans.zombieContainer = Find("ZombieContainer").transform;
        // Empty arrays, not null.
        humans.human_GO = new GameObject[0];
        humans.human = new Transform[0];
    }

    static GameObject PowerBowler(string name, Transform field, float x)
    {
        // A bowler at (x, 3) with an animated shadow child (0) and a hand ball sprite child (1).
        GameObject bowler = Go(name, field, x, 3);
        Animated(bowler);
        Animated(Go(name + " Shadow", bowler.transform));
        Add<SpriteRenderer>(Go(name + " HandBall", bowler.transform));
        return bowler;
    }

    /// <summary>A gear control: RotatingControl turns the gear (layer 8) a finger touches.</summary>
    static GameObject Gear(string name, Transform field, float x)
    {
        GameObject control = Go(name, field, x, -3);
        Add<RotatingControl>(control);
        GameObject gear = Collider<Transform>(Go(name + " Gear", control.transform), "Gear", 0.6f).gameObject;
        gear.layer = 8;
        // The gear is a child tagged Gear with a radius of 0.6, turned 180 degrees about z.
        gear.transform.localEulerAngles = new Vector3(0, 0, 180);
        return control;
    }

    /// <summary>The scene's small effects: a follower of each kind, holes that pulse and sway, a dial.</summary>
    static void Effects(Transform field)
    {
        FollowPosition shadow = Add<FollowPosition>(Go("BallShadow", field));
        // The shadow follows only the x of PowerBall 0.
        shadow.followType = FollowType.OnlyX;
        shadow.TargetFollow = Find("PowerBall 0").transform;
        FollowPosition follower = Add<FollowPosition>(Go("PlayerFollower", field));
        // This follower tracks both x and y of the Player made in PowerBall.
        follower.followType = FollowType.XYboth;
        follower.TargetFollow = Find("Player").transform;
        // One hole scales at (1, 1). Two more at x -1 use holesMovement with Smooth 5, and only
        // the one at y 2 moves vertically.
        Add<HolesScaleing>(Go("Hole", field, 1, 1));
        holesMovement sway = Add<holesMovement>(Go("HoleSway", field, -1, 1));
        sway.Smooth = 5;
        holesMovement bob = Add<holesMovement>(Go("HoleBob", field, -1, 2));
        bob.Smooth = 5;
        bob.doVerticle = true;
        GameObject dial = Go("Dial", field);
        // The dial starts turned 90 degrees about z and carries RotateWithSlider.
        dial.transform.localEulerAngles = new Vector3(0, 0, 90);
        Add<RotateWithSlider>(dial);
    }
}
