/*
 * Plays whole matches through the test harness: most tests set up a saved player with Play.Player,
 * or a first launch, then reach a match with Play.ToMatch or menu clicks. They drive play with
 * Scenes clicks, swipes, animation events, triggers, keys and timed runs, then assert on the
 * game's singletons, pooled objects and UI text. Progress the game saves is checked again after
 * Host.Relaunch, to show it outlasts a restart. Every test ends with Play.NoErrors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The jobs of the match.</summary>
public class MatchTests
{
    [Fact]
    public void FirstLevelOfTheFirstPackTellsTheStoryAndTheBannerStartsTheMatch()
    {
        Play.Player(0);
        Play.ToMatch(0);
        GameManager game = GameManager.instance;
        Assert.True(game.storyCanvas.activeSelf);
        Assert.True(game.Halt);
        Assert.True(SoundManager.instance.bgSound.mute);
        Assert.False(game.bacButton.gameObject.activeSelf);
        Assert.Equal("0", game.storyPage.sprite.name);
        // Four clicks move from page 0 to page 4, and on that last page the next button's label
        // reads Play and the back button appears.
        for (int page = 1; page < 5; page++) Scenes.Click("NextPage");
        Assert.Equal("4", game.storyPage.sprite.name);
        Assert.Equal("Play", Play.Text("NextPage Label"));
        Assert.True(game.bacButton.gameObject.activeSelf);
        Scenes.Click("BackPage");
        Assert.Equal("3", game.storyPage.sprite.name);
        Assert.Equal("Next", Play.Text("NextPage Label"));
        // From page 3, the first click returns to page 4 and the second, now a Play click, closes
        // the story canvas.
        Scenes.Click("NextPage");
        Scenes.Click("NextPage");
        Assert.False(game.storyCanvas.activeSelf);
        Assert.Same(GUIManager.instance.story_panel_Up, Scenes.Get<Animator>("StoryPanel").runtimeAnimatorController);
        // Closing the canvas alone does not release the match; only after this animation event are
        // Halt, the music mute and the time scale checked as restored.
        Scenes.Event(game.gameObject, "StartGameAfterAnimation");
        Assert.False(game.Halt);
        Assert.False(SoundManager.instance.bgSound.mute);
        Assert.Equal(1, Time.timeScale);

        Assert.True(Scenes.Find("Banner").activeSelf);
        // The opponent flag's sprite is named after the saved current_opo, and the team flag is
        // the first entry of flags_Sprite, matching team 0.
        Assert.Equal(Play.Data.current_opo, Scenes.Get<Image>("OpponentFlag").sprite.name);
        Assert.Same(GUIManager.instance.flags_Sprite[0], Scenes.Get<Image>("TeamFlag").sprite);
        Scenes.Click("StartGame");
        Assert.False(Scenes.Find("Banner").activeSelf);
        Assert.True(GUIManager.instance.gameStarted);
        // Level 0 of pack 0 aims for 20 runs, the same value as the first entry of the targets
        // table in the next test.
        Assert.Equal(20, destroy.ins.target_run);
        // Runs and wickets sit after the team code as runs/wickets, both 0 before any ball.
        Assert.Equal("BAN 0/0", Play.Text("ScoreTextMatch"));
        Play.NoErrors();
    }

    [Fact]
    public void OtherFirstLevelsWaitInTheStoryStateAndLaterLevelsPlayAtOnceForTheirTarget()
    {
        // The callback moves the saved player to pack 1, whose level 0 still halts play and mutes
        // music but shows no story canvas.
        Play.Player(0, 7, data => data.current_pack = 1);
        Play.ToMatch(0);
        // Even on level 0 of pack 1 the second pooled zombie shows the opponent flag on the path
        // 0, 1.
        Assert.True(FlagShown(Zombie_Manager.ins.Zombies[1].transform, 0, 1));
        Assert.False(GameManager.instance.storyCanvas.activeSelf);
        Assert.True(GameManager.instance.Halt);
        Assert.True(SoundManager.instance.bgSound.mute);
        // The table is indexed by level, so level 1 expects 30 and level 7 expects 80; the loop
        // starts at 1, leaving targets[0] only as a record of level 0's 20.
        int[] targets = { 20, 30, 40, 50, 60, 70, 75, 80 };
        for (int level = 1; level < 8; level++)
        {
            // Each level is reached from a fresh launch, so no state carries over from the
            // previous level.
            Scenes.Launch();
            Play.ToMatch(level);
            Assert.False(GameManager.instance.Halt);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(targets[level], destroy.ins.target_run);
            Assert.Equal("Target : " + targets[level], Play.Text("TargetText"));
            // From level 5 on, the first pooled zombie also shows the flag, deeper, on the path 0,
            // 1, 0.
            if (level >= 5) Assert.True(FlagShown(Zombie_Manager.ins.Zombies[0].transform, 0, 1, 0));
        }
        Play.NoErrors();
    }

    /// <summary>Each part on the path from the pooled zombie is switched on, and the last shows the opponent's flag.</summary>
    static bool FlagShown(Transform zombie, params int[] path)
    {
        foreach (int child in path)
        {
            // Each entry is a child index one level deeper, so 0, 1, 0 means the first child, its
            // second child, then that child's first child; the walk stops with false at the first
            // inactive part.
            zombie = zombie.GetChild(child);
            if (!zombie.gameObject.activeSelf) return false;
        }
        return zombie.GetComponent<Image>().sprite == destroy.ins.myflag;
    }

    [Fact]
    public void GameStatesStopAndRestartTimeAndMusicAndShowTheirPanels()
    {
        Play.Player(0, 1);
        Play.ToMatch(1);
        GameManager game = GameManager.instance;
        AudioSource music = SoundManager.instance.bgSound;
        // Paused stops time, mutes music and hides the pause button; InGame then restores time and
        // sound.
        game.CallState(GameState.Paused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(music.mute);
        Assert.False(GUIManager.instance.PauseButton.activeSelf);
        game.CallState(GameState.InGame);
        Assert.Equal(1, Time.timeScale);
        Assert.False(music.mute);
        // StoryState stops time and mutes music just as Paused does.
        game.CallState(GameState.StoryState);
        Assert.Equal(0, Time.timeScale);
        Assert.True(music.mute);

        // Counting plays before and after shows GameOver plays the pop-up sound exactly once.
        int pops = SoundManager.instance.popUpAS.plays;
        game.CallState(GameState.GameOver);
        Assert.Equal(pops + 1, SoundManager.instance.popUpAS.plays);
        Assert.True(Scenes.Find("OverPanel").activeSelf);
        Assert.True(Camera.main.GetComponent<BlurOptimized>().enabled);

        // A match started from the menu's Unlimited mode gets no over panel on GameOver, unlike
        // the level match above.
        Play.Player(0);
        Scenes.Click("Unlimited");
        Scenes.Click("GoBabyGo");
        Scenes.Run(3.1f);
        GameManager.instance.CallState(GameState.GameOver);
        Assert.False(Scenes.Find("OverPanel").activeSelf);
        Assert.False(GUIManager.instance.PauseButton.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void WinningUnlocksThePacksZombieAndTheLastLevelMovesToTheNextPack()
    {
        Play.Player(0, 3);
        Play.ToMatch(3);
        // Winning level 3 of pack 0 unlocks ZombieUnlock[1] and moves current_level on to 4.
        GameManager.instance.CallState(GameState.GameWon);
        Assert.True(Play.Data.ZombieUnlock[1]);
        Assert.Equal(4, Play.Data.current_level);
        Assert.True(Scenes.Find("WonPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);

        // A win at level 14 moves play to level 0 of pack 1 instead of level 15, and unlocks
        // ZombieUnlock[3].
        Play.Data.current_level = 14;
        GameManager.instance.CallState(GameState.GameWon);
        Assert.Equal(1, Play.Data.current_pack);
        Assert.Equal(0, Play.Data.current_level);
        Assert.True(Play.Data.ZombieUnlock[3]);
        Scenes.Click("Continue");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // The unlocks and the new pack are checked after a relaunch, so they must have been saved.
        Host.Relaunch();
        Assert.True(Play.Data.ZombieUnlock[1]);
        Assert.True(Play.Data.ZombieUnlock[3]);
        Assert.Equal(1, Play.Data.current_pack);
        Play.NoErrors();
    }

    [Fact]
    public void ASwipeReleasedInTheZoneHitsTheBallInItsClampedDirection()
    {
        Play.Player(0, 1);
        Play.ToMatch(1);
        Play.StartMatch();
        // The bowler's throw event puts the pooled ball at the bowler's position.
        Scenes.Event(Bowler.ins.gameObject, "do_throw");
        GameObject ball = destroy.ins.newBallIns;
        Ball_Manager flight = ball.GetComponent<Ball_Manager>();
        Assert.True(ball.activeSelf);
        Assert.Equal(Bowler.ins.transform.position, ball.transform.position);
        // One frame later the ball count drops from 30 to 29, the label follows, and the ball has
        // moved below a height of 3.
        Scenes.Frames(1);
        Assert.Equal(29, Bowler.ins.ballcount);
        Assert.Equal("29", Play.Text("BallsLeft"));
        Assert.True(ball.transform.position.y < 3);

        // This swipe comes before the ball reaches the batting trigger, so nothing is hit.
        Scenes.Swipe(new Vector2(0, -300), new Vector2(100, -100));
        Assert.False(flight.hitball);
        Scenes.Trigger(PlayerTurn.ins.gameObject, ball);
        // The swipe spans (-400, 500), which at a hundredth would be (-4, 5); the asserted (-2,
        // 2.3) shows both parts cut back for a lefty.
        Scenes.Swipe(new Vector2(0, -300), new Vector2(-400, 200));
        Assert.True(flight.hitball);
        Assert.False(flight.throwball);
        Assert.Equal(new Vector2(-2, 2.3f), destroy.ins.direction);
        Assert.True(Scenes.Get<Animator>("Lefty").GetBool("hit"));
        // The ball reaching the destroy object's trigger is switched off, and the next throw
        // reuses the same pooled ball.
        Scenes.Trigger(destroy.ins.gameObject, ball);
        Assert.False(ball.activeSelf);
        Scenes.Event(Bowler.ins.gameObject, "do_throw");
        Assert.True(ball.activeSelf);
        // Left unhit, the thrown ball is switched off again within 1.7 seconds.
        Scenes.Run(1.7f);
        Assert.False(ball.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void ASwipeAndTheZKeyHitWithTheClampOfARighty()
    {
        Play.Player(0, 1, data => data.GetSetPlayer = PlayerType.Righty);
        Play.ToMatch(1);
        Play.StartMatch();
        // For a righty, (400, 500) is cut to (2, 2.3), while the lefty's cut fell on a leftward x.
        Play.Hit(new Vector2(400, 500));
        Assert.Equal(new Vector2(2, 2.3f), destroy.ins.direction);
        Scenes.Event(Bowler.ins.gameObject, "do_throw");
        Scenes.Trigger(PlayerTurn.ins.gameObject, destroy.ins.newBallIns);
        // The z key hits the ball in the batting zone and keeps the last direction, (2, 2.3).
        Scenes.Key("z");
        Assert.Equal(new Vector2(2, 2.3f), destroy.ins.direction);
        Assert.True(destroy.ins.newBallIns.GetComponent<Ball_Manager>().hitball);
        // A leftward (-400, 100) comes through uncut as (-4, 1) for a righty.
        Play.Hit(new Vector2(-400, 100));
        Assert.Equal(new Vector2(-4, 1), destroy.ins.direction);
        Play.NoErrors();
    }

    [Fact]
    public void ZombiesOfTheLevelsPatternComeEveryFiveSecondsAndDieForRunsByHeight()
    {
        Play.Player(0, 1);
        Play.ToMatch(1);
        Play.StartMatch();
        List<GameObject> pool = Zombie_Manager.ins.Zombies;
        // The pool holds the level's pattern twice, six clones in the order Walk, ZigZag, Run.
        Assert.Equal(new[] { "Walk", "ZigZag", "Run", "Walk", "ZigZag", "Run" }, pool.Select(z => z.name.Replace("(Clone)", "")));
        Assert.DoesNotContain(pool, z => z.activeSelf);
        // The first zombie is out by 1.1 seconds; the second only arrives after about five seconds
        // more, checked at 6.1.
        Scenes.Run(1.1f);
        Assert.True(pool[0].activeSelf);
        Assert.False(pool[1].activeSelf);
        float y = pool[0].transform.position.y;
        Scenes.Run(1);
        // The walker moves down 0.5 a second, compared to one decimal place.
        Assert.Equal(y - 0.5f, pool[0].transform.position.y, 1);
        Scenes.Run(4);
        Assert.True(pool[1].activeSelf);

        int kills = SoundManager.instance.zombieKillAS.plays;
        // Kills at heights 2, 0.5, -1 and -2 add up to 13 runs, and each plays the kill sound
        // once.
        foreach (float height in new[] { 2f, 0.5f, -1f, -2f }) Play.Kill(height);
        Assert.Equal(13, destroy.ins.scoreV);
        Assert.Equal("BAN 13/0", Play.Text("ScoreTextMatch"));
        Assert.Equal(kills + 4, SoundManager.instance.zombieKillAS.plays);

        while (!pool.Any(z => z.activeSelf)) Scenes.Frames(1);
        GameObject zombie = pool.First(z => z.activeSelf);
        // A zombie reaching the destroy object's trigger costs a wicket, so 13/0 becomes 13/1.
        Scenes.Trigger(destroy.ins.gameObject, zombie);
        Assert.False(zombie.activeSelf);
        Assert.Equal("BAN 13/1", Play.Text("ScoreTextMatch"));

        while (!pool.Any(z => z.activeSelf)) Scenes.Frames(1);
        zombie = pool.First(z => z.activeSelf);
        // A zombie on the batsman takes 0.07 of health at contact and 0.07 more after a second,
        // and it stops moving while it stays there.
        Scenes.Trigger(zombie, Scenes.Find("Lefty"));
        Scenes.Frames(1);
        Image health = Scenes.Get<Image>("BatsmanHealth");
        // At 0.07 a step the bar needs 15 steps, contact plus 14 seconds, which fits the 14.5
        // seconds the losing test runs.
        Assert.Equal(0.93f, health.fillAmount, 3);
        // The seventh child of the zombie canvas is the splat; its StopA event hides it and clears
        // disp.
        GameObject splat = Zombie_Manager.ins.canvas.GetChild(6).gameObject;
        Assert.True(splat.activeSelf);
        Assert.True(splat.GetComponent<Animator>().GetBool("disp"));
        y = zombie.transform.position.y;
        Scenes.Run(1);
        Assert.Equal(0.86f, health.fillAmount, 3);
        Assert.Equal(y, zombie.transform.position.y);
        Scenes.Event(splat, "StopA");
        Assert.False(splat.activeSelf);
        Assert.False(splat.GetComponent<Animator>().GetBool("disp"));
        Play.NoErrors();
    }

    [Fact]
    public void ReachingTheTargetWinsAfterTenSecondsKeepingTheBetterSavedRating()
    {
        // The saved rating for level 0 starts at 3 stars, better than this run will earn.
        Play.Player(0, 0, data => data.earnStars[0, 0] = 3);
        Play.ToMatch(0);
        Play.StartMatch();
        for (int ball = 0; ball < 22; ball++) Scenes.Event(Bowler.ins.gameObject, "do_throw");
        int crowd = SoundManager.instance.audienceAS.plays;
        // Four kills at height 3 make the 24 runs in the final score, so each is worth 6 and the
        // target is passed.
        for (int kill = 0; kill < 4; kill++) Play.Kill(3);
        Scenes.Frames(1);
        // Reaching the target stops play at once, but the win waits: it has not come at 9.5
        // seconds, has come by 10.1, and the crowd sound plays once in between.
        Assert.True(destroy.ins.stopall);
        Scenes.Run(9.5f);
        Assert.False(destroy.ins.won);
        Assert.Equal(crowd + 1, SoundManager.instance.audienceAS.plays);
        Scenes.Run(0.6f);
        Assert.True(destroy.ins.won);
        Assert.Equal(4, Bowler.ins.ballcount);
        // This run earns 1 star and 50 experience.
        Assert.Equal(1, ZombieManager.instance.cstars);
        Assert.Equal(50, Play.Data.currentxp);
        Assert.True(Scenes.Find("WonPanel").activeSelf);
        Assert.Equal("BAN : 24/0    Target : 15", GUIManager.instance.finalScore.text);
        // After 25 frames only the first star has the fill animation, matching the single star.
        Scenes.Frames(25);
        Assert.Same(GUIManager.instance.starFillBlast, GUIManager.instance.starsAnim[0].runtimeAnimatorController);
        Assert.Null(GUIManager.instance.starsAnim[1].runtimeAnimatorController);

        // After a relaunch the saved rating is still 3, not this run's 1, while the unlock,
        // completion count and experience stay saved.
        Host.Relaunch();
        Assert.Equal(3, Play.Data.earnStars[0, 0]);
        Assert.True(Play.Data.LevelUnlocked[0, 1]);
        Assert.Equal(1, Play.Data.levelcomplete[0]);
        Assert.Equal(50, Play.Data.currentxp);
        Play.NoErrors();
    }

    [Fact]
    public void StarsFollowBallsLeftAndWickets()
    {
        Play.Player(0, 2);
        Play.ToMatch(2);
        // Forcing a win lets Result grade each row of the table without playing.
        destroy.ins.won = true;
        // balls left, wickets, stars of this run
        int[,] table = { { 20, 2, 3 }, { 20, 6, 2 }, { 20, 9, 1 }, { 12, 2, 2 }, { 12, 8, 1 }, { 9, 0, 1 } };
        // With 20 balls left the stars fall as wickets rise (2 gives 3, 6 gives 2, 9 gives 1); 12
        // left gives at most 2, and 9 left gives 1 even with no wicket.
        for (int row = 0; row < table.GetLength(0); row++)
        {
            Bowler.ins.ballcount = table[row, 0];
            destroy.ins.wicket = table[row, 1];
            ZombieManager.instance.Result();
            Assert.Equal(table[row, 2], ZombieManager.instance.cstars);
        }
        // Each of the six Result calls adds 150 experience, 900 in all, while the best rating, 3,
        // is the one saved, and level 3 unlocks.
        Assert.Equal(150 * 6, Play.Data.currentxp);
        Assert.Equal(3, Play.Data.earnStars[0, 2]);
        Assert.True(Play.Data.LevelUnlocked[0, 3]);
        // a loss on the level that has its stars gets the failure text
        destroy.ins.won = false;
        ZombieManager.instance.Result();
        Assert.Equal("Restart Tutorial ?", GUIManager.instance.ScoreFail.text);
        Play.NoErrors();
    }

    [Fact]
    public void TenWicketsAnEmptyHealthBarOrNoBallLeftLoseTheMatch()
    {
        Play.Player(0, 1);
        Play.ToMatch(1);
        Play.StartMatch();
        // Thirty-one throws with no hit use up the level's balls and end the match; the over panel
        // appears after five seconds.
        for (int ball = 0; ball < 31; ball++) Scenes.Event(Bowler.ins.gameObject, "do_throw");
        Assert.True(destroy.ins.gameover);
        Scenes.Run(5.1f);
        Assert.True(Scenes.Find("OverPanel").activeSelf);
        // The failure text shows the score and level 1's target of 30.
        Assert.Equal("BAN 0/0    Target : 30", GUIManager.instance.ScoreFail.text);
        Assert.Equal(0, Time.timeScale);

        Scenes.Launch();
        Play.ToMatch(1);
        Play.StartMatch();
        while (!Zombie_Manager.ins.Zombies.Any(z => z.activeSelf)) Scenes.Frames(1);
        // A single zombie left on the batsman drains health until the match is lost.
        Scenes.Trigger(Zombie_Manager.ins.Zombies[0], Scenes.Find("Lefty"));
        Scenes.Run(14.5f);
        Assert.True(destroy.ins.healthover);
        Assert.True(destroy.ins.gameover);

        Scenes.Launch();
        Play.ToMatch(1);
        Play.StartMatch();
        // Ten zombies reaching the destroy trigger make ten wickets, and losing leaves level 2
        // locked.
        for (int wicket = 0; wicket < 10; wicket++)
        {
            while (!Zombie_Manager.ins.Zombies.Any(z => z.activeSelf)) Scenes.Frames(1);
            Scenes.Trigger(destroy.ins.gameObject, Zombie_Manager.ins.Zombies.First(z => z.activeSelf));
        }
        Scenes.Frames(1);
        Assert.True(destroy.ins.gameover);
        Scenes.Run(5.1f);
        Assert.Equal("BAN 0/10    Target : 30", GUIManager.instance.ScoreFail.text);
        Assert.False(Play.Data.LevelUnlocked[0, 2]);
        Play.NoErrors();
    }

    [Fact]
    public void InGameButtonsPauseResumeRestartShareAndLeave()
    {
        Play.Player(0, 1);
        Play.ToMatch(1);
        Play.StartMatch();
        // Pause only stops time and hides the pause button, and Resume undoes both.
        Scenes.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.False(GUIManager.instance.PauseButton.activeSelf);
        Scenes.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(SoundManager.instance.bgSound.mute);
        // The level pause menu also blurs the camera, hides Raw and sets stopall, and PauseOff
        // undoes all of these.
        Scenes.Click("LevelPause");
        Assert.True(Camera.main.GetComponent<BlurOptimized>().enabled);
        Assert.True(Scenes.Find("PausePanel").activeSelf);
        Assert.False(Scenes.Find("Raw").activeSelf);
        Assert.True(destroy.ins.stopall);
        Assert.Equal(0, Time.timeScale);
        Scenes.Click("PauseOff");
        Assert.False(Camera.main.GetComponent<BlurOptimized>().enabled);
        Assert.True(Scenes.Find("Raw").activeSelf);
        Assert.False(destroy.ins.stopall);
        Assert.Equal(1, Time.timeScale);

        GameManager game = GameManager.instance;
        Scenes.Click("LevelPause");
        // Restarting builds a new GameManager and sets time running again.
        Scenes.Click("RestartFromPause");
        Assert.NotSame(game, GameManager.instance);
        Assert.Equal(1, Time.timeScale);
        // The share button's Java bridge calls are printed, so the captured output shows the send
        // intent with score 0 in its subject.
        string share = Play.Output(() => Scenes.Get<OnClickEventInGame>("Share").Onclick());
        Assert.Contains("setAction(ACTION_SEND)", share);
        Assert.Contains("setType(text/plain)", share);
        Assert.Contains("putExtra(EXTRA_SUBJECT, Zombie Cricket Awesome Game Beat my Score 0)", share);
        Assert.Contains("putExtra(EXTRA_TEXT, Play Zombie Cricket", share);
        Assert.Contains("startActivity", share);
        // Next from level 1 loads the level selection scene under the name LevelSelection 1.
        Scenes.Get<OnClickEventInGame>("Next").Onclick();
        Assert.Equal("LevelSelection 1", Application.loadedLevelName);

        Scenes.Launch();
        Play.ToMatch(1);
        Scenes.Click("LevelPause");
        Scenes.Click("MainFromPause");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // After a quick match, Next goes back to the main menu.
        Scenes.Click("QuickMatch");
        Scenes.Get<OnClickEventInGame>("Next").Onclick();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Scenes.Launch();
        Play.ToMatch(1);
        // The escape key leaves the match for the main menu.
        Scenes.Key("escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Play.NoErrors();
    }

    [Fact]
    public void TheTutorialStepsThroughEightNotesThenSavesAndReloads()
    {
        // A first launch reaches the tutorial through Play, team 0, the first level and Done.
        Play.FirstLaunch();
        Scenes.Click("Play");
        Scenes.Click("Team 0");
        Scenes.Frames(2);
        Scenes.Click(LevelManager.instance.levels[0]);
        Scenes.Click("Done");
        Play.StartMatch();
        Scenes.Run(6);
        // The tutorial pools no zombies, even after six seconds.
        Assert.Empty(Zombie_Manager.ins.Zombies);
        GameManager game = GameManager.instance;
        destroy match = destroy.ins;
        Text note = Scenes.Get<Text>("NotesText");
        // Each Tutorial click moves on one note, swapping the instruction panels and the walkers
        // shown.
        Scenes.Click("Tutorial");
        Assert.Contains("4 runs", note.text);
        Assert.False(match.instr.gameObject.activeSelf);
        Assert.True(match.instr1.gameObject.activeSelf);
        Scenes.Click("Tutorial");
        Assert.Contains("2 runs", note.text);
        Assert.True(match.instr2.gameObject.activeSelf);
        Scenes.Click("Tutorial");
        Assert.False(match.notes.gameObject.activeSelf);
        Assert.True(match.instr3.gameObject.activeSelf);
        Scenes.Click("Tutorial");
        Assert.Contains("balls", note.text);
        Assert.False(match.instr3.gameObject.activeSelf);
        Assert.True(match.instr4.gameObject.activeSelf);
        Scenes.Click("Tutorial");
        Assert.False(match.instr4.gameObject.activeSelf);
        Assert.True(Scenes.Find("TutorialWalker").activeSelf);
        Scenes.Click("Tutorial");
        Assert.True(Scenes.Find("TutorialWalker1").activeSelf);
        Assert.True(Scenes.Find("TutorialWalker2").activeSelf);
        Scenes.Click("Tutorial");
        Assert.Contains("wicket", note.text);
        // Completion is not saved before the last note.
        Assert.False(Play.Data.tuto);
        Scenes.Click("Tutorial");
        // The eighth click reloads the match; tuto reads true only after the relaunch.
        Assert.NotSame(game, GameManager.instance);
        Host.Relaunch();
        Assert.True(Play.Data.tuto);
        Play.NoErrors();
    }
}
