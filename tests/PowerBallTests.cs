/*
 * Each fact builds a save through Play.Player, reaches the gameplay scene through the level list
 * (ToMatch) or the Unlimited button (Unlimited, Go), and then drives it. It plays frames, fires
 * animation events and triggers directly, and asserts on the managers' singletons. Wave waits
 * until ZombieManager stops waiting for a layer, then reads the ZombieContainer children. ToBoss
 * kills the first wave with Kill to reach the second. Shot gives a ball from BallManager's pool,
 * already thrown and hit back, so a trigger can hand it to a zombie, spit or bystander. Every fact
 * ends with Play.NoErrors, so any entry in Host.Errors fails it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the power-ball mode and the scene effects, in the gameplay scene.</summary>
public class PowerBallTests
{
    /// <summary>
    /// Play.Player opens levels 0 through level inclusive for team 0, so the default of 1 opens
    /// levels 0 and 1 before the level list is clicked.
    /// </summary>
    static void ToMatch(int level = 1, System.Action<DataManager> setup = null)
    {
        Play.Player(0, level, setup);
        Play.ToMatch(level);
    }

    /// <summary>The unlimited mode, as a player reaches it: the menu's Unlimited button, then Go on the pack screen.</summary>
    static void Unlimited(System.Action<DataManager> setup = null)
    {
        // Only level 0 is opened here, since Play.Player's loop stops at level.
        Play.Player(0, 0, setup);
        Go();
    }

    static void Go()
    {
        // The pack screen appears after Unlimited, and GoBabyGo on it starts the mode.
        Scenes.Click("Unlimited");
        Scenes.Click("GoBabyGo");
        // Just over three seconds of play pass before any caller looks at the zombies.
        Scenes.Run(3.1f);
    }

    /// <summary>Plays until the awaited wave is out, and gives its zombies in the order they came.</summary>
    static Transform[] Wave()
    {
        // One frame runs before the check and one after it. The loop runs only while
        // waitngForNewLayer holds, and for at most 1000 frames, so a wave that never comes lets
        // the caller's asserts fail instead of hanging the run.
        Scenes.Frames(1);
        for (int frame = 0; ZombieManager.instance.waitngForNewLayer && frame < 1000; frame++) Scenes.Frames(1);
        Scenes.Frames(1);
        Transform container = Scenes.Find("ZombieContainer").transform;
        // The children come in sibling order, which the callers take as the order of arrival.
        return Enumerable.Range(0, container.childCount).Select(container.GetChild).ToArray();
    }

    /// <summary>The unlimited mode played to its second wave, which brings the boss.</summary>
    static Transform[] ToBoss()
    {
        Unlimited();
        // The first wave is cleared zombie by zombie, and then the second wave is awaited.
        foreach (Transform zombie in Wave()) Kill(zombie);
        return Wave();
    }

    /// <summary>A hit grenade ball kills the zombie, and the end of its death clip removes it.</summary>
    static void Kill(Transform zombie)
    {
        // Every call reuses pool ball 0. The Destroy event is fired directly instead of waiting
        // for the death clip to reach it.
        Scenes.Trigger(zombie.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        Scenes.Event(zombie.gameObject, "Destroy");
    }

    /// <summary>A ball of the given type thrown and hit back by the player.</summary>
    static BallScript Shot(int index, BallType type)
    {
        // index picks from the BallControl pool. ThrowBall and then ShootBall leave the ball
        // thrown and hit with the given type before any trigger sees it.
        BallScript ball = BallManager.instance.BallControl[index];
        ball.ThrowBall(type);
        ball.ShootBall(1, type);
        return ball;
    }

    /// <summary>
    /// This is the fraction the health slider shows. The asserts compare it with values such as
    /// 0.5, 0.42 and 0.3.
    /// </summary>
    static float Health(Transform zombie) { return zombie.GetComponent<ZombieHealth>().HealthSlider.value; }

    [Fact]
    public void TheBowlerSideFollowsTheHandAndEachSecondAnOwnedBallIsPickedAndSpent()
    {
        // A righty player who owns one ball at ballList[1][0]. That is why the picked list shows
        // GrenadeBall after SeasonHard.
        ToMatch(1, data =>
        {
            data.GetSetPlayer = PlayerType.Righty;
            data.ballList[1][0] = 1;
        });
        BallManager balls = BallManager.instance;
        Assert.True(balls.RightyBowler.activeSelf);
        Assert.False(balls.LeftyBowler.activeSelf);
        Assert.True(balls.RightControl.activeSelf);
        Assert.False(balls.LeftControl.activeSelf);
        Assert.True(Scenes.Find("RightLane").activeSelf);
        Assert.False(Scenes.Find("LeftLane").activeSelf);
        // A scale of -1 on x mirrors the player for the right-hand side.
        Assert.Equal(-1, balls.Player.transform.localScale.x);
        Assert.Same(balls.RightAnchors, balls.ThrowAnchors);
        Assert.Equal(new[] { "SeasonHard", "GrenadeBall" }, balls.purchesedBalls.Select(s => s.name));

        // The bowler's second child is the hand, whose sprite name must equal the picked ball
        // type.
        SpriteRenderer hand = balls.RightyBowler.transform.GetChild(1).GetComponent<SpriteRenderer>();
        // The loop checks the hand against GetShootballType once per second. It stops as soon as
        // the owned grenade is spent and the list shrinks to one, and it gives up after 300
        // seconds.
        for (int second = 0; second < 300 && balls.purchesedBalls.Count == 2; second++)
        {
            Scenes.Run(1);
            Assert.Equal(balls.GetShootballType.ToString(), hand.sprite.name);
        }
        Assert.Equal(new[] { "SeasonHard" }, balls.purchesedBalls.Select(s => s.name));
        Assert.Equal(0, balls.ballCount[1]);

        // Two ThrowBall events put both pool balls in the air, and the second carries the picked
        // type.
        Scenes.Event(balls.gameObject, "ThrowBall");
        Scenes.Event(balls.gameObject, "ThrowBall");
        Assert.True(balls.BallControl[0].IsBallThrown);
        Assert.True(balls.BallControl[1].IsBallThrown);
        Assert.Equal(balls.GetShootballType, balls.BallControl[1].ThisBallType);

        // 2.1 seconds after the throw, ball 0 has landed back, hidden, at RightAnchors[2].
        Scenes.Run(2.1f);
        Assert.False(balls.BallControl[0].IsBallThrown);
        Assert.False(balls.BallControl[0].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(balls.RightAnchors[2].position, balls.BallControl[0].transform.position);
        // The r key reloads the scene, so BallManager.instance is a new object afterwards.
        Scenes.Key("r");
        Assert.NotSame(balls, BallManager.instance);
        Play.NoErrors();
    }

    [Fact]
    public void APointerReleaseOrTheHitButtonSwingsAndAHellFireBatReturnsTheBall()
    {
        // With the HellFire bat, a hit ball comes back up the screen, as the rising y below shows.
        ToMatch(1, data => data.GetSetBatType = BatType.HellFire);
        BallManager balls = BallManager.instance;
        PlayerHitController player = PlayerHitController.instance;
        Scenes.Event(balls.gameObject, "ThrowBall");
        BallScript ball = balls.BallControl[0];
        Scenes.Run(1);
        // After one second the ball is below y 3, within the batsman's reach.
        Assert.True(ball.transform.position.y < 3);
        int bats = SoundManager.instance.batingAS.plays;
        // The Hit button only starts the swing. The ball is not yet in the player's trigger, so it
        // stays unhit.
        Scenes.Click("Hit");
        Assert.True(player.GetComponent<Animator>().GetBool("hit"));
        Assert.False(ball.IsBallHitted);

        // Once the ball is inside the trigger, releasing the pointer on HitArea hits it. The
        // ball's swipe is set to 5 and the bat sound plays one more time.
        Scenes.Trigger(player.gameObject, ball.gameObject);
        Scenes.Get<PointerListner>("HitArea").OnPointerUp(new PointerEventData());
        Assert.True(ball.IsBallHitted);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(bats + 1, SoundManager.instance.batingAS.plays);
        float y = ball.transform.position.y;
        Scenes.Run(1);
        Assert.True(ball.transform.position.y > y);
        // After 2.1 seconds in total the ball is no longer thrown.
        Scenes.Run(1.1f);
        Assert.False(ball.IsBallThrown);
        // SwingStop clears the hit flag, and the next throw turns the trail back on.
        Scenes.Event(player.gameObject, "SwingStop");
        Assert.False(player.GetComponent<Animator>().GetBool("hit"));
        Scenes.Event(balls.gameObject, "ThrowBall");
        Assert.True(ball.GetComponent<TrailRenderer>().enabled);
        Play.NoErrors();
    }

    [Fact]
    public void ATouchOnAGearTakesControlAndTurnsItTowardTheFingerWithinHalfACircle()
    {
        ToMatch();
        Transform gear = Scenes.Find("LeftControl Gear").transform;
        // A touch at (-300, -300) on the left gear gives the gear control.
        Scenes.Touch(new Vector2(-300, -300), TouchPhase.Began);
        Assert.True(GUIManager.instance.SwitchControl);
        // the finger above, up and left, down and right, down and left of the gear
        float[] turned = { 270, 270, 135, 90 };
        // Each finger sits 200 units from the first touch: the offsets are (0, 200), (-100, 173),
        // (141, -141) and (-100, -173). Each is held for 30 moved frames before the angle is
        // compared to whole degrees. The last one, down and left, gives 90 and not a larger angle.
        Vector2[] fingers = { new Vector2(-300, -100), new Vector2(-400, -127), new Vector2(-159, -441), new Vector2(-400, -473) };
        for (int finger = 0; finger < fingers.Length; finger++)
        {
            for (int frame = 0; frame < 30; frame++) Scenes.Touch(fingers[finger], TouchPhase.Moved);
            Assert.Equal(turned[finger], gear.localEulerAngles.z, 0);
        }
        // Two frames without a touch end the hold, so the next move leaves the gear at 90. A
        // pointer down on HitArea hands control back.
        Scenes.Frames(2);
        Scenes.Touch(new Vector2(-300, -100), TouchPhase.Moved);
        Assert.Equal(90, gear.localEulerAngles.z, 1);
        Scenes.Get<PointerListner>("HitArea").OnPointerDown(new PointerEventData());
        Assert.False(GUIManager.instance.SwitchControl);
        Play.NoErrors();
    }

    [Fact]
    public void ZombiesBystandersAndSpitLowerTheHealthBarUntilTheGameIsOverOnce()
    {
        // The first zombie of the boss wave.
        Transform zombie = ToBoss()[0];
        PlayerHitController player = PlayerHitController.instance;
        RectTransform bar = (RectTransform)Scenes.Find("HealthBar").transform;
        Scenes.Event(zombie.gameObject, "HitPlayer");
        Assert.Equal(99, player.Health);
        // The bar width follows health at 3 units per point: 99 health gives 297, and 0 gives 0.
        Assert.Equal(297, bar.sizeDelta.x, 3);
        Assert.True(ZombieManager.instance.ScreenBlood.activeSelf);

        // A ball that meets a bystander stops, gets swipe 5 and costs the player one more health,
        // to 98.
        GameObject human = Object.Instantiate(HumanManager.instance.humanPrefab);
        BallScript ball = Shot(0, BallType.SeasonHard);
        Scenes.Trigger(human, ball.gameObject);
        Assert.False(ball.IsBallThrown);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(98, player.Health);

        // A boss state change sends the spit. Two seconds later it sits within 0.05 of a point 0.1
        // above the player. Its hit takes health to 97, turns its collider off and sets its State
        // to 1.
        GameObject spit = ZombieManager.instance.SpitGO.gameObject;
        Scenes.Event(ZombieManager.instance.Boss.gameObject, "ChangeBossState");
        Scenes.Run(2);
        Assert.True((spit.transform.position - (player.transform.position + new Vector3(0, 0.1f, 0))).magnitude < 0.05f);
        Scenes.Trigger(spit, player.gameObject);
        Assert.Equal(97, player.Health);
        Assert.False(spit.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(1, spit.GetComponent<Animator>().GetInteger("State"));

        int pops = SoundManager.instance.popUpAS.plays;
        while (player.Health > 0) Scenes.Event(zombie.gameObject, "HitPlayer");
        Assert.Equal(0, bar.sizeDelta.x);
        Assert.True(GameManager.instance.Halt);
        // A hit after health reaches 0 still counts, but the game-over pop-up sound plays only
        // once in all.
        Scenes.Event(zombie.gameObject, "HitPlayer");
        Assert.Equal(pops + 1, SoundManager.instance.popUpAS.plays);
        Play.NoErrors();
    }

    [Fact]
    public void EachZombieTypeTakesItsPathAndEndsAtThePlayer()
    {
        // besides the first walker: the runner that walks and runs, the jumper that jumps at once, the ghost
        Unlimited(data => data.ZombieUnlock[3] = data.ZombieUnlock[5] = data.ZombieUnlock[8] = true);
        // the seed gives this wave each of the four kinds
        Random.seed = 7;
        // each zombie's animation states and x positions, from the frame it comes
        Transform container = Scenes.Find("ZombieContainer").transform;
        // Both dictionaries are keyed by each zombie's transform, so zombies that come at
        // different frames are each tracked from their first frame.
        Dictionary<Transform, List<int>> states = new Dictionary<Transform, List<int>>();
        Dictionary<Transform, List<float>> xs = new Dictionary<Transform, List<float>>();
        for (int frame = 0; frame < 2500; frame++)
        {
            Scenes.Frames(1);
            foreach (Transform zombie in Enumerable.Range(0, container.childCount).Select(container.GetChild))
            {
                if (!states.ContainsKey(zombie))
                {
                    // Every record starts at 0 and grows only when the state changes. So [0, 1]
                    // means the zombie went from its first state straight to state 1, and ended
                    // there.
                    states[zombie] = new List<int> { 0 };
                    xs[zombie] = new List<float>();
                }
                int state = zombie.GetComponent<Animator>().GetInteger("AnimState");
                if (state != states[zombie].Last()) states[zombie].Add(state);
                xs[zombie].Add(zombie.position.x);
            }
        }

        Vector3 player = ZombieManager.instance.PlayerTransform.position;
        // The type names are made distinct and sorted, so all four kinds must appear and no other
        // kind, however many zombies share a kind.
        Assert.Equal(new[] { "Ghost", "Jumper", "Runner", "Walker" }, states.Keys.Select(z => z.GetComponent<ZombieMovement>().zombieType.ToString()).Distinct().OrderBy(t => t));
        foreach (Transform zombie in states.Keys)
        {
            ZombieType type = zombie.GetComponent<ZombieMovement>().zombieType;
            // Jumpers and runners pass through state 3 twice before ending in 1. Walkers and
            // ghosts go straight to 1.
            Assert.Equal(type == ZombieType.Jumper || type == ZombieType.Runner ? new[] { 0, 3, 0, 3, 1 } : new[] { 0, 1 }, states[zombie]);
            Assert.Equal(1, zombie.GetChild(0).GetComponent<Animator>().GetInteger("AnimState"));
            if (type == ZombieType.Walker)
            {
                // A walker ends half a unit above the player and within one unit of it in x.
                Assert.Equal(player.y + 0.5f, zombie.position.y, 2);
                Assert.InRange(zombie.position.x - player.x, -1, 1);
            }
            else Assert.Equal(-3, zombie.localPosition.y, 2);
            // A ghost's x swings evenly around 0: its least x is minus its greatest, to one
            // decimal.
            if (type == ZombieType.Ghost) Assert.Equal(-xs[zombie].Min(), xs[zombie].Max(), 1);
        }
        Play.NoErrors();
    }

    [Fact]
    public void TheBossPacesPausesEveryFiveSecondsAndABallStopsItsSpit()
    {
        ToBoss();
        Transform boss = ZombieManager.instance.Boss;
        Assert.True(boss.gameObject.activeSelf);
        Scenes.Run(1);
        // After one second the boss has paced to the right of x 0.
        Assert.True(boss.position.x > 0);
        Scenes.Run(4.1f);
        // At 5.1 seconds the boss is in state 1 and stays in place for the next second.
        Assert.Equal(1, boss.GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 at = boss.position;
        Scenes.Run(1);
        Assert.Equal(at, boss.position);

        // ChangeBossState sets the boss back to state 0 and sends the spit.
        Scenes.Event(boss.gameObject, "ChangeBossState");
        Assert.Equal(0, boss.GetComponent<Animator>().GetInteger("AnimState"));
        GameObject spit = ZombieManager.instance.SpitGO.gameObject;
        Assert.True(spit.activeSelf);
        Scenes.Run(1);
        BallScript ball = Shot(0, BallType.SeasonHard);
        // A ball that meets the spit stops, hides and gets swipe 5. The spit switches to State 1
        // and stays where it was hit.
        Scenes.Trigger(spit, ball.gameObject);
        Assert.False(ball.IsBallThrown);
        Assert.False(ball.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(1, spit.GetComponent<Animator>().GetInteger("State"));
        Vector3 stopped = spit.transform.position;
        Scenes.Run(1);
        Assert.Equal(stopped, spit.transform.position);
        // SetState hides the spit, puts it back at the boss and turns its collider on. The player
        // never lost health.
        Scenes.Event(spit, "SetState");
        Assert.False(spit.activeSelf);
        Assert.Equal(boss.position, spit.transform.position);
        Assert.True(spit.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(100, PlayerHitController.instance.Health);
        Play.NoErrors();
    }

    [Fact]
    public void HitBallsActOnAZombieByTheirType()
    {
        Play.Player(0);
        // a minute at the menu first, so the radiation below runs past a minute of play
        Scenes.Run(64);
        Go();
        // The first wave brings five walkers, and each gets one ball type by its order of arrival.
        Transform[] walkers = Wave();
        Transform frozen = walkers[0], radiated = walkers[1], blown = walkers[2], shocked = walkers[3], sucked = walkers[4];

        // A frozen zombie drops to half health, its animator stops, and its third child's ice
        // plays state 1.
        Scenes.Trigger(frozen.gameObject, Shot(0, BallType.Frozoneite).gameObject);
        Assert.Equal(0.5f, Health(frozen));
        Assert.Equal(0, frozen.GetComponent<Animator>().speed);
        Assert.Equal(1, frozen.GetChild(2).GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 at = frozen.position;
        // The ChemicalSpill tints the zombie green and leaves exactly one Spill clone under
        // PowerUpParent.
        Scenes.Trigger(radiated.gameObject, Shot(0, BallType.ChemicalSpill).gameObject);
        Assert.Equal(Color.green, radiated.GetComponent<SpriteRenderer>().color);
        Assert.Single(Enumerable.Range(0, ZombieManager.instance.PowerUpParent.childCount), i => ZombieManager.instance.PowerUpParent.GetChild(i).name == "Spill(Clone)");
        Scenes.Trigger(sucked.gameObject, Shot(0, BallType.ZombieSucker).gameObject);
        Assert.Equal(1, sucked.GetChild(3).GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 scale = sucked.GetChild(3).localScale;
        // Each IncrementScale adds 0.03 to the sucker effect's x scale.
        Scenes.Event(sucked.GetChild(3).gameObject, "IncrementScale");
        Assert.Equal(scale.x + 0.03f, sucked.GetChild(3).localScale.x, 4);
        Assert.Equal(0.42f, Health(sucked), 3);
        // The tesla shot uses pool ball 1 and is still hit after the trigger, while the zombie
        // drops to half health.
        BallScript tesla = Shot(1, BallType.TeslaBall);
        Scenes.Trigger(shocked.gameObject, tesla.gameObject);
        Assert.True(tesla.IsBallHitted);
        Assert.Equal(0.5f, Health(shocked));
        Scenes.Trigger(blown.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        Assert.True(blown.GetComponent<ZombieHealth>().IsZombieDead);
        Assert.Equal(2, blown.GetComponent<Animator>().GetInteger("AnimState"));

        // A coil clone placed on the shocked zombie takes it from 0.5 to 0.3 in 1.9 seconds.
        // Leaving the coil turns the zombie white again and stops the fifth child's effect.
        GameObject coil = Object.Instantiate(ZombieManager.instance.TeslaBall).gameObject;
        Scenes.Trigger(shocked.gameObject, coil);
        Scenes.Run(1.9f);
        Assert.Equal(0.3f, Health(shocked), 3);
        Assert.True(shocked.GetChild(4).GetComponent<Animator>().GetBool("Activate"));
        Scenes.Trigger(shocked.gameObject, coil, false);
        Assert.Equal(Color.white, shocked.GetComponent<SpriteRenderer>().color);
        Assert.False(shocked.GetChild(4).GetComponent<Animator>().GetBool("Activate"));

        // 5.1 seconds after the freeze, the frozen zombie still stands and its ice plays state 2.
        // The radiated zombie is white again at 0.35. Its animator runs again by 6.2 seconds, and
        // it has moved by 6.7.
        Scenes.Run(3.2f);
        Assert.Equal(at, frozen.position);
        Assert.Equal(2, frozen.GetChild(2).GetComponent<Animator>().GetInteger("AnimState"));
        Assert.Equal(Color.white, radiated.GetComponent<SpriteRenderer>().color);
        Assert.Equal(0.35f, Health(radiated), 3);
        Scenes.Run(1.1f);
        Assert.Equal(1, frozen.GetComponent<Animator>().speed);
        Scenes.Run(0.5f);
        Assert.NotEqual(at, frozen.position);

        // a second dose restarts the radiation: one damage loop, for three seconds from that dose
        GameObject spill = Object.Instantiate(ZombieManager.instance.ChemicalSpill).gameObject;
        Scenes.Trigger(radiated.gameObject, spill);
        Scenes.Run(1.5f);
        Scenes.Trigger(radiated.gameObject, spill);
        Scenes.Run(0.7f);
        // The second dose lands at 1.5 seconds. The checks at 2.2 and 3.7 seconds after the first
        // dose both fall within the three seconds from the second dose, so the zombie is still
        // green.
        Assert.Equal(0.2f, Health(radiated), 3);
        Scenes.Run(1.5f);
        Assert.Equal(Color.green, radiated.GetComponent<SpriteRenderer>().color);
        // a zombie killed on the coil is shocked no more
        Scenes.Trigger(shocked.gameObject, coil);
        // The grenade kills the zombie while it stands on the coil, and its health does not change
        // over the next two seconds.
        Scenes.Trigger(shocked.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        float dead = Health(shocked);
        Scenes.Run(2);
        Assert.Equal(dead, Health(shocked));
        Play.NoErrors();
    }

    [Fact]
    public void ADeathScoresByHeightAndTheEffectsSortByHeightAndFade()
    {
        Unlimited();
        Transform[] wave = Wave();
        Transform high = wave[0], low = wave[1];
        // The zombie at y 2 yields a Score6 and the one at y -1 a Score2, which adds up to the
        // score of 8.
        high.position = new Vector3(0, 2, 0);
        low.position = new Vector3(0, -1, 0);
        Scenes.Trigger(high.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        Scenes.Trigger(low.gameObject, Shot(1, BallType.GrenadeBall).gameObject);
        Assert.Equal(8, GameManager.instance.SetGetCurrentScore);
        Transform scores = ZombieManager.instance.ScoreParent;
        Assert.Equal(new[] { "Score6(Clone)", "Score2(Clone)" }, Enumerable.Range(0, scores.childCount).Select(i => scores.GetChild(i).name));
        // The score text stays empty for the first 0.5 seconds. It shows 8 only after 1.1 seconds,
        // when the score pop-ups are gone.
        Assert.Equal("", GUIManager.instance.ScoreText.text);
        Scenes.Run(0.5f);
        Assert.Equal("", GUIManager.instance.ScoreText.text);
        Scenes.Run(0.6f);
        Assert.Equal("8", GUIManager.instance.ScoreText.text);
        Assert.Equal(0, scores.childCount);

        Transform powerUps = ZombieManager.instance.PowerUpParent;
        SpriteRenderer grenade = powerUps.GetChild(0).GetComponent<SpriteRenderer>();
        // The sorting order is the negated bottom edge times 100, cut to an int. A bottom edge at
        // y -1.5 would give order 150, so lower effects draw in front.
        Assert.Equal(-(int)(grenade.bounds.min.y * 100), grenade.sortingOrder);
        Assert.True(grenade.color.a < 1);
        BallScript tesla = Shot(2, BallType.TeslaBall);
        // DestroyBall on a tesla ball leaves a Tesla clone as the last power-up. It switches from
        // state 0 to state 1 between 4.9 and 5.1 seconds, and 20 seconds later only one power-up
        // is left.
        tesla.DestroyBall();
        Transform coil = powerUps.GetChild(powerUps.childCount - 1);
        Assert.Equal("Tesla(Clone)", coil.name);
        Scenes.Run(4.9f);
        Assert.Equal(0, coil.GetComponent<Animator>().GetInteger("AnimState"));
        Scenes.Run(0.2f);
        Assert.Equal(1, coil.GetComponent<Animator>().GetInteger("AnimState"));
        Scenes.Run(20);
        Assert.Equal(1, powerUps.childCount);

        Scenes.Event(high.gameObject, "HitPlayer");
        // The splash image fades within five frames. After two seconds the splash is removed and
        // bloodSplashCount is back to 0.
        Image blood = ZombieManager.instance.ScreenBlood.transform.GetChild(0).GetComponent<Image>();
        Scenes.Frames(5);
        Assert.True(blood.color.a < 1);
        Scenes.Run(2);
        Assert.Equal(0, ZombieManager.instance.ScreenBlood.transform.childCount);
        Assert.Equal(0, ZombieManager.instance.bloodSplashCount);
        Play.NoErrors();
    }

    [Fact]
    public void UnlimitedWavesBringUnlockedZombiesBystandersOnTheirWavesAndTheBossAndGameOverKeepsTheBetterHighScore()
    {
        Unlimited(data =>
        {
            // Pack 1, level 1, one more zombie unlocked and a stored best of 20, which the run
            // below must beat.
            data.current_pack = 1;
            data.current_level = 1;
            data.ZombieUnlock[7] = true;
            data.unlimitedModeHighScore = 20;
        });
        BallManager balls = BallManager.instance;
        Transform container = Scenes.Find("ZombieContainer").transform, humans = HumanManager.instance.transform;
        for (int wave = 0; wave < 2; wave++)
        {
            // While a wave is awaited, the left bowler shows state 2 and a ThrowBall event throws
            // nothing.
            Assert.True(ZombieManager.instance.waitngForNewLayer);
            Scenes.Run(1);
            Assert.Equal(2, balls.LeftyBowler.GetComponent<Animator>().GetInteger("AnimState"));
            Scenes.Event(balls.gameObject, "ThrowBall");
            Assert.False(balls.BallControl[0].IsBallThrown);
            Assert.Equal(0, container.childCount);

            Transform[] zombies = Wave();
            // NoOfWaveDone counts waves that have come out, while NoOfWavesCompleted counts waves
            // that have been cleared.
            Assert.Equal(wave + 1, ZombieManager.instance.NoOfWaveDone);
            Assert.Equal(5, zombies.Length);
            Assert.All(zombies, zombie => Assert.Contains(zombie.name, new[] { "Walker 1(Clone)", "Crawler 2(Clone)" }));
            // The boss comes with the second wave only.
            Assert.Equal(wave == 1, ZombieManager.instance.Boss.gameObject.activeSelf);
            Scenes.Event(balls.gameObject, "ThrowBall");
            Assert.True(balls.BallControl[0].IsBallThrown);
            for (int k = 0; k < zombies.Length; k++)
            {
                // left runs 4, 3, 2, 1, 0, so in the second wave a bystander crosses after the
                // second kill and after the fifth.
                int crossing = humans.childCount, left = zombies.Length - 1 - k;
                Kill(zombies[k]);
                Assert.Equal(left, container.childCount);
                // pack 1, level 1: from the second wave, a bystander at each multiple of 3 left
                Assert.Equal(wave == 1 && left % 3 == 0 ? crossing + 1 : crossing, humans.childCount);
            }
            Scenes.Frames(1);
            // After one more frame every killed zombie is destroyed, which Unity's equality
            // reports as null.
            Assert.All(zombies, zombie => Assert.True(zombie == null));
            Assert.Equal(wave + 1, ZombieManager.instance.NoOfWavesCompleted);
        }
        Transform human = humans.GetChild(0);
        // A bystander is mirrored at 0.7 scale and walks at y 2 from beyond x -9. It reaches x 0
        // after five seconds and is removed about five seconds later.
        Assert.Equal(new Vector3(-0.7f, 0.7f, 0.7f), human.localScale);
        Assert.Equal(2, human.position.y, 2);
        Assert.True(human.position.x < -9);
        Scenes.Run(5);
        Assert.Equal(0, human.position.x, 0);
        Scenes.Run(5.1f);
        Assert.Equal(0, humans.childCount);
        // the third wave has no entry of its own, so no bystander crosses
        Transform[] third = Wave();
        Assert.Equal(5, third.Length);
        foreach (Transform zombie in third) Kill(zombie);
        Assert.Equal(0, humans.childCount);

        // The score must beat the stored 20. The boss then hits until the game ends, and a
        // relaunch reads back the new best.
        int score = GameManager.instance.SetGetCurrentScore;
        Assert.True(score > 20);
        while (PlayerHitController.instance.Health > 0) Scenes.Event(ZombieManager.instance.Boss.gameObject, "HitPlayer");
        Host.Relaunch();
        Assert.Equal(score, Play.Data.unlimitedModeHighScore);
        Scenes.Launch();
        Go();
        // A second run sent straight to GameOver leaves the stored best as it was.
        GameManager.instance.CallState(GameState.GameOver);
        Host.Relaunch();
        Assert.Equal(score, Play.Data.unlimitedModeHighScore);
        Play.NoErrors();
    }

    [Fact]
    public void SceneEffectsShakeFollowPulseSwayAndTurn()
    {
        ToMatch();
        Transform view = Camera.main.transform;
        // The camera is moved off its start so the shake is measured from a home that is not the
        // origin.
        view.position += new Vector3(1, 1, 0);
        Vector3 home = view.position;
        // A shake of 5 leaves the camera still for the next frame. A shake of 4 moves it by at
        // most 0.09 on each axis, and by 1.1 seconds the camera is back home.
        cameraShake.instance.ShakeItBaby(5);
        Scenes.Frames(1);
        Assert.Equal(home, view.position);
        cameraShake.instance.ShakeItBaby(4);
        Scenes.Frames(1);
        Assert.NotEqual(home, view.position);
        Assert.InRange(view.position.x - home.x, -0.09f, 0.09f);
        Assert.InRange(view.position.y - home.y, -0.09f, 0.09f);
        Scenes.Run(1.1f);
        Assert.Equal(home, view.position);

        Transform shadow = Scenes.Find("BallShadow").transform, follower = Scenes.Find("PlayerFollower").transform;
        // Both followers get a z offset of 1, yet both end at z 0. The shadow takes only the
        // ball's x and sits at y 0, and the follower ends at y -3.
        shadow.GetComponent<FollowPosition>().OffSet = new Vector3(0, 1, 1);
        follower.GetComponent<FollowPosition>().OffSet = new Vector3(0, 0, 1);
        BallManager.instance.BallControl[0].transform.position = new Vector3(2, 5, 0);
        Scenes.Run(3);
        Assert.Equal(2, shadow.position.x, 1);
        Assert.Equal(0, shadow.position.y);
        Assert.Equal(0, shadow.position.z);
        Assert.Equal(-3, follower.position.y, 1);
        Assert.Equal(0, follower.position.z);

        Transform hole = Scenes.Find("Hole").transform, sway = Scenes.Find("HoleSway").transform, bob = Scenes.Find("HoleBob").transform;
        Transform dial = Scenes.Find("Dial").transform;
        // The extremes start past any expected value, so the first frame replaces them.
        float smallest = 9, largest = 0, left = 9, right = -9, low = 9, high = -9, least = 360, most = 0;
        for (int frame = 0; frame < 400; frame++)
        {
            Scenes.Frames(1);
            smallest = System.Math.Min(smallest, hole.localScale.x);
            largest = System.Math.Max(largest, hole.localScale.x);
            left = System.Math.Min(left, sway.localPosition.x);
            right = System.Math.Max(right, sway.localPosition.x);
            low = System.Math.Min(low, bob.localPosition.y);
            high = System.Math.Max(high, bob.localPosition.y);
            least = System.Math.Min(least, dial.localEulerAngles.z);
            most = System.Math.Max(most, dial.localEulerAngles.z);
            // The hole scales evenly on both axes, the sway moves only in x with y fixed at 1, and
            // the bob moves only in y with x fixed at -1.
            Assert.Equal(hole.localScale.x, hole.localScale.y);
            Assert.Equal(1, sway.localPosition.y);
            Assert.Equal(-1, bob.localPosition.x);
        }
        // Over 400 frames the hole's scale ranges from about 1.3 to 1.7, the sway from -1.5 to
        // -0.5 and the bob from 1.5 to 2.5, each within these bounds.
        Assert.InRange(smallest, 1, 1.3f);
        Assert.InRange(largest, 1.7f, 2);
        Assert.InRange(left, -2, -1.5f);
        Assert.InRange(right, -0.5f, 0);
        Assert.InRange(low, 1, 1.5f);
        Assert.InRange(high, 2.5f, 3);
        // the dial swings around its starting 90 degrees
        Assert.InRange(least, 89, 89.9f);
        Assert.InRange(most, 90.1f, 91);
        Play.NoErrors();
    }
}
