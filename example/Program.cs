/*
 * Plays a scripted first session from start to end. It registers the scene builders, launches at
 * the main menu and clicks through team and level choice. It then steps through the story, the
 * tutorial and a scored match, relaunches, and prints what the save holds. Match throws balls and
 * swipes, while Wait advances frames and calls Contact after each one; Contact turns positions
 * into the trigger messages the engine's physics would send. Match and Contact share ballInZone
 * and attacking across balls, Show prints a scene name only when it changes, and the exit code
 * follows Host.Errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays a first launch as a new player meets it, with the example doing the engine's
/// part (frames, clicks, animation events, contacts), and prints what the scripts compute.
/// Exits 1 when a script threw.
/// </summary>
public static class Program
{
    static string scene = "";
    /// <summary>
    /// Zombies already sent into the batsman. Contact adds each one once, so it meets the batsman
    /// by a single trigger, and Match never aims at a zombie in this set.
    /// </summary>
    static readonly HashSet<GameObject> attacking = new HashSet<GameObject>();
    /// <summary>
    /// The zone state seen by the last Contact. A trigger goes to the zone only when this flips, so
    /// one pass of a ball gives one enter and one exit.
    /// </summary>
    static bool ballInZone;

    public static int Main()
    {
        // The builders are registered before Launch, since every LoadLevel from here on loads a
        // scene by one of the names they are registered under.
        Scenes.Register();
        Host.Reset();
        Scenes.Launch();
        Show();

        Scenes.Click("Play");
        Show();
        Scenes.Click("Team 8");
        Scenes.Frames(3);
        Show();
        DataManager data = DataManager.instance;
        Console.WriteLine("team: " + Scenes.Teams[data.current_team]);
        Scenes.Click(LevelManager.instance.levels[0]);
        Show();
        Console.WriteLine("level: " + data.current_level + ", opponent: " + data.current_opo);
        Scenes.Click("Done");
        Show();

        Story();
        Scenes.Click("StartGame");
        Console.WriteLine("banner closed; tutorial:");
        GameManager first = GameManager.instance;
        // Eight Tutorial clicks. The Notes text, which is child 0 of the notes image, is printed
        // after each of the first seven.
        for (int step = 1; step <= 8; step++)
        {
            Scenes.Click("Tutorial");
            if (step < 8) Console.WriteLine("  step " + step + ": " + destroy.ins.notes.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        }
        // A different GameManager instance after the last click means the scene was built again,
        // and the line reports that as reloaded.
        Console.WriteLine("tutorial done: " + data.tuto + ", scene " + Application.loadedLevelName + (GameManager.instance != first ? " reloaded" : ""));

        Story();
        Scenes.Click("StartGame");
        Console.WriteLine("target: " + destroy.ins.target_run + ", balls: " + Bowler.ins.ballcount);
        Match();

        Console.WriteLine(destroy.ins.won ? "WON" : "LOST");
        Console.WriteLine("final: " + (destroy.ins.won ? GUIManager.instance.finalScore.text : GUIManager.instance.ScoreFail.text));
        Console.WriteLine("stars: " + ZombieManager.instance.cstars + ", XP: " + data.currentxp
            + ", level 1 unlocked: " + data.LevelUnlocked[data.current_team, 1]);

        // Relaunch starts the process state over, so data is fetched again; the old reference
        // would still show the previous run's values.
        Host.Relaunch();
        data = DataManager.instance;
        Console.WriteLine("save file: coins " + data.currentCoins + ", XP " + data.currentxp + ", team " + data.current_team
            + ", level " + data.current_level + ", opponent " + data.current_opo + ", tutorial done " + data.tuto
            + ", levels complete " + data.levelcomplete[data.current_team] + ", stars " + data.earnStars[data.current_team, 0]
            + ", level 1 unlocked " + data.LevelUnlocked[data.current_team, 1] + ", first zombie " + data.ZombieUnlock[0]);
        Console.WriteLine("script exceptions: " + Host.Errors.Count);
        // Any exception counted by Host.Errors turns the run into exit code 1.
        return Host.Errors.Count == 0 ? 0 : 1;
    }

    static void Show()
    {
        // Repeated calls within one scene print nothing, so Main can call Show after every step.
        if (Application.loadedLevelName == scene) return;
        scene = Application.loadedLevelName;
        Console.WriteLine("== scene " + scene);
    }

    /// <summary>The story pages, then the story panel's animation ends the story state.</summary>
    static void Story()
    {
        GameManager game = GameManager.instance;
        // Pages are stepped only while the story canvas is shown. The animation event below is
        // sent either way.
        if (game.storyCanvas.activeSelf)
        {
            while (game.storyCanvas.activeSelf)
            {
                Console.WriteLine("story page " + game.pageIndex + " (" + game.nextPageButton.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text + ")");
                Scenes.Click("NextPage");
            }
        }
        // Stands in for the event the story panel's clip would call on GameManager when it ends.
        Scenes.Event(game.gameObject, "StartGameAfterAnimation");
    }

    /// <summary>Balls until the match ends: the throw event, the ball in the zone, a swipe at the nearest zombie.</summary>
    static void Match()
    {
        destroy match = destroy.ins;
        int ball = 0;
        while (!match.won && !match.gameover)
        {
            // A fixed pause, because the predicate never holds. This runs about 1.5 / 0.02 = 75
            // frames, with Contact after each one.
            Wait(1.5f, () => false);
            if (match.won || match.gameover || match.stopall) break;
            ball++;
            Scenes.Event(Bowler.ins.gameObject, "do_throw");
            GameObject thrown = match.newBallIns;
            // Waits up to about 150 frames, and ends early once Contact has reported the ball
            // inside the zone.
            Wait(3, () => ballInZone);
            // The target is the active zombie, not yet attacking, with the lowest y, which makes
            // it the closest to the batsmen's row at y -3.
            GameObject target = Zombie_Manager.ins.Zombies.Where(z => z.activeInHierarchy && !attacking.Contains(z)).OrderBy(z => z.transform.position.y).FirstOrDefault();
            // Every fourth ball is left alone: balls 4, 8, 12 and so on never swing. A ball with
            // no target doesn't swing either.
            bool swing = ball % 4 != 0 && target != null;
            int before = match.scoreV;
            if (swing)
            {
                Vector2 from = new Vector2(0, -300);
                Vector3 toward = target.transform.position - new Vector3(0, -3, 0);
                // The swipe runs 200 screen units from (0, -300) in the direction of the target as
                // seen from (0, -3). A zombie at (0, 4) gives a direction of (0, 7), which is
                // scaled by 200 / 7 to (0, 200), so the finger ends at (0, -100).
                Scenes.Swipe(from, from + new Vector2(toward.x, toward.y) * (200f / toward.magnitude));
                // The ball meets the target only when the swipe has set hitball. Contact then runs
                // once more straight away, so the zone and zombie triggers follow the hit without
                // waiting for another frame.
                if (thrown.GetComponent<Ball_Manager>().hitball)
                {
                    Scenes.Trigger(target, thrown);
                    Contact();
                }
            }
            Wait(1, () => !thrown.activeSelf);
            Console.WriteLine("ball " + ball + ": " + (swing ? "hit toward the zombie at y " + target.transform.position.y.ToString("F1") : "left")
                + ", runs " + (match.scoreV - before) + ", score " + match.score_text.text + ", wickets " + match.wicket + ", balls left " + Bowler.ins.ballcount);
        }
        // After the last ball, waits up to about 600 frames for the win, or for game over with
        // time stopped, then runs 80 frames more.
        Wait(12, () => match.won || (match.gameover && Time.timeScale == 0));
        Scenes.Frames(80);
    }

    /// <summary>
    /// The predicate is checked before each frame, so one that already holds runs no frame at all.
    /// t counts simulated seconds, one Step per frame.
    /// </summary>
    static void Wait(float seconds, Func<bool> until)
    {
        for (float t = 0; t < seconds && !until(); t += Scenes.Step)
        {
            Scenes.Frames(1);
            Contact();
        }
    }

    /// <summary>What the engine's physics reports: the ball at the pitch and in the batsman's zone, zombies at the batsman or the base.</summary>
    static void Contact()
    {
        destroy match = destroy.ins;
        GameObject ball = match.newBallIns;
        GameObject zone = PlayerTurn.ins.gameObject;
        if (ball != null)
        {
            Ball_Manager flight = ball.GetComponent<Ball_Manager>();
            // The pitch receives the trigger while a thrown ball that has not bounced yet is
            // within 0.05 of it.
            if (ball.activeSelf && flight.throwball && !flight.bounce && (ball.transform.position - match.pitch.position).magnitude < 0.05f)
                Scenes.Trigger(ball, match.pitch.gameObject);
            // Inside the zone means active, not yet hit, and within 0.5 of the zone's y. With the
            // zone at -2.5, that is y from -3 to -2.
            bool inZone = ball.activeSelf && !flight.hitball && Math.Abs(ball.transform.position.y - zone.transform.position.y) <= 0.5f;
            if (inZone != ballInZone) Scenes.Trigger(zone, ball, inZone);
            ballInZone = inZone;
        }
        GameObject batsman = GameObject.FindWithTag("Player");
        // Copied with ToArray, so triggers sent inside the loop can change Zombies without
        // breaking the enumeration.
        foreach (GameObject zombie in Zombie_Manager.ins.Zombies.Where(z => z.activeInHierarchy).ToArray())
        {
            Vector3 at = zombie.transform.position;
            // A zombie within 0.5 of the batsman sideways and at most 0.5 above it is sent into
            // the batsman once. Otherwise, a zombie at most 0.3 above the boundary is sent to the
            // boundary, and this repeats on every call while it stays there.
            if (!attacking.Contains(zombie) && at.y <= batsman.transform.position.y + 0.5f && Math.Abs(at.x - batsman.transform.position.x) < 0.5f)
            {
                attacking.Add(zombie);
                Scenes.Trigger(zombie, batsman);
            }
            else if (at.y <= match.transform.position.y + 0.3f)
                Scenes.Trigger(match.gameObject, zombie);
        }
    }
}
