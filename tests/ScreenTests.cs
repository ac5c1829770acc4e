/*
 * Drives the menu, team, level, bat shop and pack screens through clicks, toggles, sliders and key
 * presses. It checks both what each screen shows and what ends up in DataManager. Every test first
 * sets the saved state with Play.FirstLaunch, Play.Returning or Play.Player, then moves between
 * scenes with Scenes.Click or Scenes.Key. Most tests end with Host.Relaunch, so a value only
 * passes if it was really written to the save file. Scenes.Frames and Scenes.Run advance time for
 * per-frame movement, snapping and timed panels. Each test ends with Play.NoErrors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the menu, team, level, bat shop and pack screens.</summary>
public class ScreenTests
{
    [Fact]
    public void MainMenuPlaysItsMusicUnlocksTheFirstZombieAndKeepsTheHand()
    {
        // The player's hand is set to Righty before the menu opens. The menu is then expected to
        // have the Gui clip on bgSound and to have played it.
        Play.Returning(data => data.GetSetPlayer = PlayerType.Righty);
        SoundManager sound = SoundManager.instance;
        Assert.Same(sound.Gui, sound.bgSound.clip);
        Assert.True(sound.bgSound.plays > 0);
        // The Hand toggle mirrors GetSetPlayer: on means Righty. The label text follows the
        // toggle.
        Assert.True(Scenes.Get<Toggle>("Hand").isOn);
        Assert.Equal("Right handed", Play.Text("Hand Label"));

        // Switching the toggle off must change the label at once, before any relaunch.
        Scenes.Switch("Hand", false);
        Assert.Equal("Left handed", Play.Text("Hand Label"));
        // Any button click, here Fb, must play buttonClickAS exactly once more.
        int clicks = sound.buttonClickAS.plays;
        Scenes.Click("Fb");
        Assert.Equal(clicks + 1, sound.buttonClickAS.plays);
        // Escape on the main menu is seen only as captured output that contains Quit.
        Assert.Contains("Quit", Play.Output(() => Scenes.Key("escape")));

        // Save is never called here, yet after the relaunch the Lefty choice is stored and the
        // first zombie is unlocked just from visiting the menu.
        Host.Relaunch();
        Assert.Equal(PlayerType.Lefty, Play.Data.GetSetPlayer);
        Assert.True(Play.Data.ZombieUnlock[0]);
        // The reopened menu must set its toggle and label from the saved Lefty value.
        Scenes.Launch();
        Assert.False(Scenes.Get<Toggle>("Hand").isOn);
        Assert.Equal("Left handed", Play.Text("Hand Label"));
        Play.NoErrors();
    }

    [Fact]
    public void SettingsSwapThePanelDriveTheVolumesAndOkSavesThem()
    {
        Play.FirstLaunch();
        // The panel is opened by swapping its animator controller. The first click sets the
        // controller named SettingsOpen, and the second click restores the exact controller it
        // started with.
        Animator panel = Scenes.Get<Animator>("SettingsPanel");
        RuntimeAnimatorController closed = panel.runtimeAnimatorController;
        Scenes.Click("Settings");
        Assert.Equal("SettingsOpen", panel.runtimeAnimatorController.name);
        Scenes.Click("Settings");
        Assert.Same(closed, panel.runtimeAnimatorController);

        Scenes.Get<Slider>("Music").value = 0.3f;
        Scenes.Get<Slider>("Sfx").value = 0.6f;
        // One frame passes after setting the sliders, so the sources are expected to take the new
        // volumes within a frame.
        Scenes.Frames(1);
        SoundManager sound = SoundManager.instance;
        Assert.Equal(0.3f, sound.bgSound.volume);
        // Music drives only bgSound, while Sfx drives all ten effect sources listed here.
        Assert.All(new[] { sound.buttonClickAS, sound.batingAS, sound.zombieKillAS, sound.popUpAS, sound.playerHitAs, sound.winAS, sound.audienceAS, sound.starAS, sound.eatingAS, sound.slideSound }, s => Assert.Equal(0.6f, s.volume));

        // Ok must save the values. After the relaunch, sound holds the Sfx value 0.6 and music
        // holds the Music value 0.3.
        Scenes.Click("Ok");
        Host.Relaunch();
        Assert.Equal(0.6f, Play.Data.sound);
        Assert.Equal(0.3f, Play.Data.music);
        Play.NoErrors();
    }

    [Fact]
    public void MenuButtonsLeadWhereThePlayerIsInTheGame()
    {
        Play.FirstLaunch();
        // On a first launch, neither QuickMatch nor Unlimited is shown. They appear once a team is
        // chosen, as the Play.Player(4) part below checks.
        Assert.False(Scenes.Find("QuickMatch").activeSelf);
        Assert.False(Scenes.Find("Unlimited").activeSelf);
        // Fb and RateUs open outside pages, which show up here only as output naming the site.
        Assert.Contains("facebook.com", Play.Output(() => Scenes.Click("Fb")));
        Assert.Contains("play.google.com", Play.Output(() => Scenes.Click("RateUs")));
        // Play and Select_Team both lead to TeamSelect. They differ only in is_Team_Select, which
        // changes what the team buttons do there.
        Scenes.Click("Play");
        Assert.Equal("TeamSelect", Application.loadedLevelName);
        Assert.False(Play.Data.is_Team_Select);
        Scenes.Launch();
        Scenes.Click("Select_Team");
        Assert.Equal("TeamSelect", Application.loadedLevelName);
        Assert.True(Play.Data.is_Team_Select);

        // With team 4 chosen, QuickMatch shows that team's flag sprite and name. Play then skips
        // team choice and goes straight to LevelSelection 1.
        Play.Player(4);
        Assert.True(Scenes.Find("QuickMatch").activeSelf);
        Assert.Same(MainMenuManager.instance.flags[4], Scenes.Get<Image>("QuickMatch Flag").sprite);
        Assert.Equal(Scenes.Teams[4], Play.Text("QuickMatch Team"));
        Scenes.Click("Play");
        Assert.Equal("LevelSelection 1", Application.loadedLevelName);
        Scenes.Launch();
        // Unlimited opens the pack screen and sets unlimited_V, and the relaunch shows that the
        // flag was saved.
        Scenes.Click("Unlimited");
        Assert.Equal("PackSelection", Application.loadedLevelName);
        Host.Relaunch();
        Assert.True(Play.Data.unlimited_V);
        Play.NoErrors();
    }

    [Fact]
    public void QuickMatchPlaysAnotherTeamForATargetFrom15To49()
    {
        Play.Player(3);
        // GetTeam picks at random, so it is called 100 times. That makes it very likely the
        // player's own team 3 would have come up if it could.
        for (int i = 0; i < 100; i++) Assert.NotEqual(3, MainMenuManager.instance.GetTeam());
        Scenes.Click("QuickMatch");
        Assert.Equal("gameplay", Application.loadedLevelName);
        Assert.True(Play.Data.is_Demo_Match);
        Assert.NotEqual(Scenes.Teams[3], Play.Data.current_opo);
        // The target is drawn from 15 to 49 inclusive and shown with a prefix, for example "Target
        // : 27".
        Assert.InRange(destroy.ins.target_run, 15, 49);
        Assert.Equal("Target : " + destroy.ins.target_run, Play.Text("TargetText"));
        Play.NoErrors();
    }

    [Fact]
    public void TeamButtonsSaveTheTeamAndPagesStopAtEitherEnd()
    {
        Play.FirstLaunch();
        Scenes.Click("Play");
        DragSnapper pages = Scenes.Get<DragSnapper>("Pages");
        // Previous on the first page must keep the target at 0 rather than go below it.
        Scenes.Click("Previous");
        Assert.Equal(0, pages.GetCurrentTarget);
        // Pages are 800 units apart. After 0.5 seconds, page 1 sits at x = -800. The next two
        // clicks stop at page 2, at x = -1600, so the extra click past the last page is ignored.
        Scenes.Click("Next");
        Scenes.Run(0.5f);
        Assert.Equal(1, pages.GetCurrentTarget);
        Assert.Equal(-800, pages.transform.localPosition.x, 2);
        Scenes.Click("Next");
        Scenes.Click("Next");
        Scenes.Run(0.5f);
        Assert.Equal(2, pages.GetCurrentTarget);
        Assert.Equal(-1600, pages.transform.localPosition.x, 2);

        // When TeamSelect was opened from Play, a team button saves current_team and moves on to
        // LevelSelection 1.
        Scenes.Click("Team 5");
        Assert.Equal("LevelSelection 1", Application.loadedLevelName);
        Assert.Equal(5, Play.Data.current_team);
        Scenes.Click("Back");
        Assert.Equal("TeamSelect", Application.loadedLevelName);
        Scenes.Click("BackM");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // When TeamSelect was opened from Select_Team, a team button keeps the player on
        // TeamSelect and raises Set_Deactivate_Pop. Select_Team_Disable then returns to the menu
        // and clears both flags, yet the relaunch shows team 2 was saved.
        Scenes.Click("Select_Team");
        Scenes.Click("Team 2");
        Assert.Equal("TeamSelect", Application.loadedLevelName);
        Assert.True(Play.Data.Set_Deactivate_Pop);
        Scenes.Click("Select_Team_Disable");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(Play.Data.is_Team_Select);
        Assert.False(Play.Data.Set_Deactivate_Pop);
        Host.Relaunch();
        Assert.Equal(2, Play.Data.current_team);
        Play.NoErrors();
    }

    [Fact]
    public void AFinishedTeamPaysItsCoinRewardOnce()
    {
        // Team 3 has all eight levels complete and team 1 has four. Their bars fill to 8/8 = 1 and
        // 4/8 = 0.5, and only the finished team's coin button is interactable.
        Play.Returning(data =>
        {
            data.levelcomplete[3] = 8;
            data.levelcomplete[1] = 4;
        });
        Scenes.Click("Play");
        Assert.Equal(1, Scenes.Get<Image>("Bar 3").fillAmount);
        Assert.Equal("8/8", Play.Text("BarText 3"));
        Assert.Equal(0.5f, Scenes.Get<Image>("Bar 1").fillAmount);
        Assert.Equal("4/8", Play.Text("BarText 1"));
        Assert.False(Scenes.Get<Button>("1").interactable);

        // Scenes.Click returns whether the click went through. The reward takes the default 90
        // coins to 100 and adds a floating "10" as the button's second child.
        Assert.True(Scenes.Click("3"));
        Scenes.Frames(1);
        Assert.Equal(100, Play.Data.currentCoins);
        Assert.Equal("100", Play.Text("Coins"));
        Transform floating = Scenes.Find("3").transform.GetChild(1);
        Assert.Equal("10", floating.GetComponent<Text>().text);
        // The floating text rises 1.1 units per frame, so after 5 frames it is 5.5 above where it
        // started.
        float y = floating.localPosition.y;
        Scenes.Frames(5);
        Assert.Equal(y + 5 * 1.1f, floating.localPosition.y, 3);

        // A second click is refused. Even calling OnClick directly must not pay again, and
        // collectedCoins[3] is still set after the relaunch.
        Assert.False(Scenes.Click("3"));
        Scenes.Get<coinsmanger>("3").OnClick();
        Scenes.Frames(1);
        Assert.Equal(100, Play.Data.currentCoins);
        Host.Relaunch();
        Assert.Equal(100, Play.Data.currentCoins);
        Assert.True(Play.Data.collectedCoins[3]);
        Play.NoErrors();
    }

    /// <summary>
    /// Goes from the menu to the level list and waits two frames before using
    /// LevelManager.instance.levels. It then opens the first level. The loaded scene is the
    /// lower-case packselection bat shop, not the PackSelection pack screen.
    /// </summary>
    static void ToBatShop()
    {
        Scenes.Click("Play");
        Scenes.Frames(2);
        Scenes.Click(LevelManager.instance.levels[0]);
        Assert.Equal("packselection", Application.loadedLevelName);
    }

    [Fact]
    public void BatShopBuysWithXpEquipsOneBatAndSaves()
    {
        Play.Player(0, 0, data => data.currentxp = 150);
        ToBatShop();
        Inventorymanager shop = Inventorymanager.instance;
        Text label = Scenes.Find("Buy").transform.GetChild(0).GetComponent<Text>();
        // The Buy button's label and color reflect the selected bat. The bat in use shows "In Use"
        // in green, and its button is not interactable.
        Scenes.Click("Bat 0");
        Assert.Equal("In Use", label.text);
        Assert.Equal(shop.green, label.color);
        Assert.False(Scenes.Get<Button>("Buy").interactable);

        Scenes.Click("Bat 1");
        Assert.Equal("buy", label.text);
        Assert.Equal(shop.blue, label.color);
        Assert.Equal("need 100 XP", Play.Text("Info Need"));
        // Bat 1 costs 100 XP, so 150 - 100 leaves 50 and its state becomes 1. A "-100 XP" text is
        // added as Info's last child, placed below y = -300.
        Scenes.Click("Buy");
        Scenes.Frames(1);
        Assert.Equal(50, Play.Data.currentxp);
        Assert.Equal("XP: 50", Play.Text("XP"));
        Assert.Equal(1, Play.Data.batUnlocked[1]);
        Assert.Equal("Equip", label.text);
        Assert.Equal(shop.red, label.color);
        Transform floating = Scenes.Find("Info").transform.GetChild(Scenes.Find("Info").transform.childCount - 1);
        Assert.Equal("-100 XP", floating.GetComponent<Text>().text);
        Assert.True(floating.localPosition.y < -300);

        Scenes.Click("Bat 5");
        // Bat 5 needs more than the 50 XP left. Buying it shows "Insufficient XP" and changes
        // neither the XP nor batUnlocked.
        Scenes.Click("Buy");
        Scenes.Frames(1);
        Assert.Equal("Insufficient XP", Play.Text("Buy Message"));
        Assert.Equal(50, Play.Data.currentxp);
        Assert.Equal(0, Play.Data.batUnlocked[5]);
        Assert.Equal("buy", Play.Text("Bat6"));
        // Close hides Info, Raw and Buy Message together.
        Scenes.Click("Close");
        Assert.False(Scenes.Find("Info").activeSelf);
        Assert.False(Scenes.Find("Raw").activeSelf);
        Assert.False(Scenes.Find("Buy Message").activeSelf);

        // Selecting an owned bat again shows "equip" in lower case. Equipping it moves the in-use
        // mark, so bat 0 drops to 1 and bat 1 rises to 2.
        Scenes.Click("Bat 1");
        Assert.Equal("equip", label.text);
        Scenes.Click("Buy");
        Assert.Equal("in use", label.text);
        Assert.Equal(new[] { 1, 2, 0, 0, 0, 0 }, Play.Data.batUnlocked);
        // A direct change to batUnlocked is picked up within one frame. The Bat6 label, which
        // shows index 5, turns to "equip" in red.
        Play.Data.batUnlocked[5] = 1;
        Scenes.Frames(1);
        Assert.Equal("equip", Play.Text("Bat6"));
        Assert.Equal(shop.red, Scenes.Get<Text>("Bat6").color);

        // Done leads to gameplay. The relaunch shows that the direct change to index 5 was saved
        // as well.
        Scenes.Click("Done");
        Assert.Equal("gameplay", Application.loadedLevelName);
        Host.Relaunch();
        Assert.Equal(new[] { 1, 2, 0, 0, 0, 1 }, Play.Data.batUnlocked);
        Assert.Equal(50, Play.Data.currentxp);
        Play.NoErrors();
    }

    [Fact]
    public void LevelListOpensUnlockedLevelsShowsStarsAndSavesTheChoice()
    {
        // This setup must leave levels 0 and 1 open, level 2 locked, and two stars on level 0, as
        // the checks below require.
        Play.Player(2, 1, data =>
        {
            data.earnStars[2, 0] = 2;
            data.currentxp = 70;
            data.currentCoins = 130;
        });
        Scenes.Click("Play");
        Scenes.Frames(2);
        LevelManager list = LevelManager.instance;
        Transform content = list.content.transform;
        // There are eight entries, and the third child of each holds an opponent name. None of
        // them may be the player's own team.
        Assert.Equal(8, content.childCount);
        Assert.DoesNotContain(Enumerable.Range(0, 8), i => content.GetChild(i).GetChild(2).GetComponent<Text>().text == Scenes.Teams[2]);
        Assert.True(list.levels[0].interactable);
        Assert.True(list.levels[1].interactable);
        Assert.False(list.levels[2].interactable);
        // Two stars on level 0 turn on the first two of its three star toggles.
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(j => list.stars[0].transform.GetChild(j).GetComponent<Toggle>().isOn));
        Assert.False(list.stars[1].transform.GetChild(0).GetComponent<Toggle>().isOn);
        Assert.Equal("XP: 70", list.XP.text);
        Assert.Equal("130", list.Coin.text);

        // A locked level refuses the click. Opening level 1 saves both current_level and the
        // opponent name read from its entry.
        Assert.False(Scenes.Click(list.levels[2]));
        string opponent = content.GetChild(1).GetChild(2).GetComponent<Text>().text;
        Scenes.Click(list.levels[1]);
        Assert.Equal("packselection", Application.loadedLevelName);
        Host.Relaunch();
        Assert.Equal(1, Play.Data.current_level);
        Assert.Equal(opponent, Play.Data.current_opo);

        Scenes.Launch();
        Scenes.Click("Play");
        Scenes.Key("escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Play.NoErrors();
    }

    [Fact]
    public void PackScreenBuysBatsWithCoinsAndABoughtBatStaysBought()
    {
        Play.Player(0, 0, data => data.currentCoins = 700);
        Scenes.Click("Unlimited");
        // CheckCoinsToBuyBat gives the coin price for bats 1 to 5: 200, 450, 1100, 1300 and 3000.
        Assert.Equal(new[] { 200, 450, 1100, 1300, 3000 }, Enumerable.Range(1, 5).Select(PackSelectionManager.instance.CheckCoinsToBuyBat));
        // Buying takes two steps, BuyBat and then Yes. 700 - 200 leaves 500, bat 1 is marked
        // bought, its buy button hides, and HellFire becomes the current bat.
        Scenes.Click("BuyBat 1");
        Assert.True(Scenes.Find("Confirmation").activeSelf);
        Scenes.Click("Yes");
        Assert.False(Scenes.Find("Confirmation").activeSelf);
        Assert.Equal(500, Play.Data.currentCoins);
        Assert.Equal("500", Play.Text("CoinsText"));
        Assert.True(Play.Data.batUnlock[1]);
        Assert.False(Scenes.Find("BuyBat 1").activeSelf);
        Assert.Equal(BatType.HellFire, Play.Data.GetSetBatType);

        // Bat 3 costs 1300, more than the 500 left. "Insufficient Coins" shows and hides again
        // within 1.1 seconds, and nothing changes.
        Scenes.Click("BuyBat 3");
        Scenes.Click("Yes");
        Assert.True(Scenes.Find("BatMessagePanel").activeSelf);
        Assert.Equal("Insufficient Coins", Play.Text("BatMessage"));
        Scenes.Run(1.1f);
        Assert.False(Scenes.Find("BatMessagePanel").activeSelf);
        Assert.False(Play.Data.batUnlock[3]);
        Assert.Equal(500, Play.Data.currentCoins);

        // After reopening, the bought bat stays bought and its button stays hidden, while bat 2
        // still offers a buy button. The carousel starts on bat 0, whose position cancels the
        // row's offset so their sum is 0.
        Scenes.Launch();
        Assert.True(Play.Data.batUnlock[1]);
        Assert.Equal(500, Play.Data.currentCoins);
        Scenes.Click("Unlimited");
        Assert.False(Scenes.Find("BuyBat 1").activeSelf);
        Assert.True(Scenes.Find("BuyBat 2").activeSelf);
        Assert.Equal(0, PackSelectionManager.instance.BatSelection.GetCurrentTarget);
        Assert.Equal(0, Scenes.Find("BatRow").transform.localPosition.x + Scenes.Find("PackBat 0").transform.localPosition.x);
        // Go with bat 0 snapped sets WoodenLord, replacing HellFire.
        Scenes.Click("GoBabyGo");
        Assert.Equal(BatType.WoodenLord, Play.Data.GetSetBatType);
        Play.NoErrors();
    }

    [Fact]
    public void PackScreenSavesTheHandShowsBallsAndBackClosesTheWindowFirst()
    {
        Play.Player(0, 0, data => data.ballList[1][0] = 3);
        Scenes.Click("Unlimited");
        // BallCount 1 shows the count stored in ballList[1][0].
        Assert.Equal("3", Scenes.Get<Text>("BallCount 1").text);
        Assert.False(Scenes.Find("NextWindow").activeSelf);
        // Turning LeftBatsMan off shows NextWindow, and clicking it sets Toggle on the Windows
        // animator. The relaunch shows the hand was saved as Righty.
        Scenes.Switch("LeftBatsMan", false);
        Assert.True(Scenes.Find("NextWindow").activeSelf);
        Scenes.Click("NextWindow");
        Animator windows = Scenes.Get<Animator>("Windows");
        Assert.True(windows.GetBool("Toggle"));
        Host.Relaunch();
        Assert.Equal(PlayerType.Righty, DataManager.instance.GetSetPlayer);

        Play.Player(0);
        Scenes.Click("Unlimited");
        // Tapping a ball opens Fade with that ball's sprite and hides CoinsPanel. After
        // PopUpClose, CoinsPanel is still hidden at 0.5 seconds and comes back by 1.1 seconds,
        // once Fade has closed.
        Scenes.Click("Ball 2");
        Assert.True(Scenes.Find("Fade").activeSelf);
        Assert.Same(BallPopUpUI.instance.BallSprites[2], Scenes.Get<Image>("PopUpBall").sprite);
        Assert.False(Scenes.Find("CoinsPanel").activeSelf);
        Scenes.Click("PopUpClose");
        Scenes.Run(0.5f);
        Assert.False(Scenes.Find("CoinsPanel").activeSelf);
        Scenes.Run(0.6f);
        Assert.False(Scenes.Find("Fade").activeSelf);
        Assert.True(Scenes.Find("CoinsPanel").activeSelf);

        Scenes.Switch("LeftBatsMan", true);
        Scenes.Click("NextWindow");
        // With the window open, Back first closes it and stays on PackSelection. A second Back
        // then leaves, going to MainMenu while unlimited_V is set and to LevelSelection once it is
        // cleared.
        Scenes.Click("Back");
        Assert.Equal("PackSelection", Application.loadedLevelName);
        Assert.False(Scenes.Get<Animator>("Windows").GetBool("Toggle"));
        Scenes.Click("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Scenes.Click("Unlimited");
        Play.Data.unlimited_V = false;
        Scenes.Click("Back");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Scenes.Launch();
        Scenes.Click("Unlimited");
        // Escape with no window open leaves straight to MainMenu.
        Scenes.Key("escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Play.NoErrors();
    }

    [Fact]
    public void GoPlaysTheSnappedBatWhenOwnedAndUnlocksTheLevelsZombie()
    {
        // Bat 2 is owned, HellFire is the current bat, and the saved level is 3.
        Play.Player(0, 0, data =>
        {
            data.batUnlock[2] = true;
            data.GetSetBatType = BatType.HellFire;
            data.current_level = 3;
        });
        Scenes.Click("Unlimited");
        // One NextBat snaps to bat 1, and calling SetBats there leaves HellFire unchanged. A
        // second click reaches the owned bat 2.
        Scenes.Click("NextBat");
        PackSelectionManager.instance.SetBats();
        Assert.Equal(BatType.HellFire, Play.Data.GetSetBatType);
        Scenes.Click("NextBat");
        Assert.Equal(2, PackSelectionManager.instance.BatSelection.GetCurrentTarget);
        Assert.False(Play.Data.ZombieUnlock[1]);
        // Go sets LigtningStrike, unlocks ZombieUnlock[1] for level 3, and shows LoadingScreen,
        // which loads GamePlay within 3.1 seconds. The relaunch confirms that both values were
        // saved.
        Scenes.Click("GoBabyGo");
        Assert.Equal(BatType.LigtningStrike, Play.Data.GetSetBatType);
        Assert.True(Scenes.Find("LoadingScreen").activeSelf);
        Assert.True(Play.Data.ZombieUnlock[1]);
        Scenes.Run(3.1f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Host.Relaunch();
        Assert.Equal(BatType.LigtningStrike, Play.Data.GetSetBatType);
        Assert.True(Play.Data.ZombieUnlock[1]);
        Play.NoErrors();
    }
}
