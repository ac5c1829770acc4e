using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>How the tests reach a screen: as a player does, from the main menu, through the example's scenes.</summary>
static class Play
{
    public static DataManager Data { get { return DataManager.instance; } }

    public static void FirstLaunch()
    {
        Scenes.Register();
        Host.Reset();
        Scenes.Launch();
    }

    /// <summary>A player whose save holds what setup wrote, launching the game again.</summary>
    public static void Returning(Action<DataManager> setup)
    {
        Scenes.Register();
        Host.Reset();
        setup(DataManager.instance);
        DataManager.instance.Save();
        Scenes.Launch();
    }

    /// <summary>A player past the tutorial, playing for team with levels up to level open.</summary>
    public static void Player(int team, int level = 0, Action<DataManager> setup = null)
    {
        Returning(data =>
        {
            data.tuto = true;
            data.current_team = team;
            for (int i = 0; i <= level; i++) data.LevelUnlocked[team, i] = true;
            if (setup != null) setup(data);
        });
    }

    /// <summary>Main menu, Play (past the tutorial it opens the level list), the level, the bat shop's Done.</summary>
    public static void ToMatch(int level)
    {
        Scenes.Click("Play");
        Scenes.Frames(2);
        Assert.True(Scenes.Click(LevelManager.instance.levels[level]));
        Scenes.Click("Done");
    }

    /// <summary>Past the story pages (when shown) and the story state, then the banner's start.</summary>
    public static void StartMatch()
    {
        while (GameManager.instance.storyCanvas.activeSelf) Scenes.Click("NextPage");
        Scenes.Event(GameManager.instance.gameObject, "StartGameAfterAnimation");
        Scenes.Click("StartGame");
    }

    /// <summary>The bowler's throw event, the ball in the batsman's zone and a swipe from him toward a screen offset.</summary>
    public static GameObject Hit(Vector2 toward)
    {
        Scenes.Event(Bowler.ins.gameObject, "do_throw");
        GameObject ball = destroy.ins.newBallIns;
        Scenes.Trigger(PlayerTurn.ins.gameObject, ball);
        Scenes.Swipe(new Vector2(0, -300), new Vector2(0, -300) + toward);
        Scenes.Trigger(PlayerTurn.ins.gameObject, ball, false);
        return ball;
    }

    /// <summary>Waits for a walking zombie of the pool, then a hit ball meets it at the given height.</summary>
    public static void Kill(float height)
    {
        while (!Zombie_Manager.ins.Zombies.Any(z => z.activeSelf)) Scenes.Frames(1);
        GameObject zombie = Zombie_Manager.ins.Zombies.First(z => z.activeSelf);
        zombie.transform.position = new Vector3(0, height, 0);
        Scenes.Trigger(zombie, Hit(new Vector2(0, 200)));
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string Text(string name) { return Scenes.Get<UnityEngine.UI.Text>(name).text; }

    public static void NoErrors() { Assert.Empty(Host.Errors); }
}
