using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the power-ball mode and the scene effects, in the gameplay scene.</summary>
public class PowerBallTests
{
    static void ToMatch(int level = 1, System.Action<DataManager> setup = null)
    {
        Play.Player(0, level, setup);
        Play.ToMatch(level);
    }

    /// <summary>What the host does for the zombie waves: a ZombieManager prefab placed in the container.</summary>
    static Transform Spawn(Transform prefab, float x = 0)
    {
        Transform zombie = Object.Instantiate(prefab);
        zombie.SetParent(Scenes.Find("ZombieContainer").transform);
        zombie.position = new Vector3(x, 4, 0);
        Scenes.Frames(1);
        return zombie;
    }

    /// <summary>A ball of the given type thrown and hit back by the player.</summary>
    static BallScript Shot(int index, BallType type)
    {
        BallScript ball = BallManager.instance.BallControl[index];
        ball.ThrowBall(type);
        ball.ShootBall(1, type);
        return ball;
    }

    static float Health(Transform zombie) { return zombie.GetComponent<ZombieHealth>().HealthSlider.value; }

    [Fact]
    public void TheBowlerSideFollowsTheHandAndEachSecondAnOwnedBallIsPickedAndSpent()
    {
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
        Assert.Equal(-1, balls.Player.transform.localScale.x);
        Assert.Same(balls.RightAnchors, balls.ThrowAnchors);
        Assert.Equal(new[] { "SeasonHard", "GrenadeBall" }, balls.purchesedBalls.Select(s => s.name));

        SpriteRenderer hand = balls.RightyBowler.transform.GetChild(1).GetComponent<SpriteRenderer>();
        for (int second = 0; second < 300 && balls.purchesedBalls.Count == 2; second++)
        {
            Scenes.Run(1);
            Assert.Equal(balls.GetShootballType.ToString(), hand.sprite.name);
        }
        Assert.Equal(new[] { "SeasonHard" }, balls.purchesedBalls.Select(s => s.name));
        Assert.Equal(0, balls.ballCount[1]);

        Scenes.Event(balls.gameObject, "ThrowBall");
        Scenes.Event(balls.gameObject, "ThrowBall");
        Assert.True(balls.BallControl[0].IsBallThrown);
        Assert.True(balls.BallControl[1].IsBallThrown);
        Assert.Equal(balls.GetShootballType, balls.BallControl[1].ThisBallType);
        ZombieManager.instance.waitngForNewLayer = true;
        Scenes.Event(balls.gameObject, "ThrowBall");
        Assert.False(balls.BallControl[2].IsBallThrown);

        Scenes.Run(2.1f);
        Assert.Equal(2, balls.RightyBowler.GetComponent<Animator>().GetInteger("AnimState"));
        Assert.False(balls.BallControl[0].IsBallThrown);
        Assert.False(balls.BallControl[0].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(balls.RightAnchors[2].position, balls.BallControl[0].transform.position);
        Scenes.Key("r");
        Assert.NotSame(balls, BallManager.instance);
        Play.NoErrors();
    }

    [Fact]
    public void APointerReleaseOrTheHitButtonSwingsAndAHellFireBatReturnsTheBall()
    {
        ToMatch(1, data => data.GetSetBatType = BatType.HellFire);
        BallManager balls = BallManager.instance;
        PlayerHitController player = PlayerHitController.instance;
        Scenes.Event(balls.gameObject, "ThrowBall");
        BallScript ball = balls.BallControl[0];
        Scenes.Run(1);
        Assert.True(ball.transform.position.y < 3);
        int bats = SoundManager.instance.batingAS.plays;
        Scenes.Click("Hit");
        Assert.True(player.GetComponent<Animator>().GetBool("hit"));
        Assert.False(ball.IsBallHitted);

        Scenes.Trigger(player.gameObject, ball.gameObject);
        Scenes.Get<PointerListner>("HitArea").OnPointerUp(new PointerEventData());
        Assert.True(ball.IsBallHitted);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(bats + 1, SoundManager.instance.batingAS.plays);
        float y = ball.transform.position.y;
        Scenes.Run(1);
        Assert.True(ball.transform.position.y > y);
        Scenes.Run(1.1f);
        Assert.False(ball.IsBallThrown);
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
        Scenes.Touch(new Vector2(-300, -300), TouchPhase.Began);
        Assert.True(GUIManager.instance.SwitchControl);
        // the finger above, up and left, down and right, down and left of the gear
        float[] turned = { 270, 270, 135, 90 };
        Vector2[] fingers = { new Vector2(-300, -100), new Vector2(-400, -127), new Vector2(-159, -441), new Vector2(-400, -473) };
        for (int finger = 0; finger < fingers.Length; finger++)
        {
            for (int frame = 0; frame < 30; frame++) Scenes.Touch(fingers[finger], TouchPhase.Moved);
            Assert.Equal(turned[finger], gear.localEulerAngles.z, 0);
        }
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
        ToMatch();
        PlayerHitController player = PlayerHitController.instance;
        RectTransform bar = (RectTransform)Scenes.Find("HealthBar").transform;
        Transform zombie = Spawn(ZombieManager.instance.Walker[0]);
        Scenes.Event(zombie.gameObject, "HitPlayer");
        Assert.Equal(99, player.Health);
        Assert.Equal(297, bar.sizeDelta.x, 3);
        Assert.True(ZombieManager.instance.ScreenBlood.activeSelf);

        GameObject human = Object.Instantiate(HumanManager.instance.humanPrefab);
        BallScript ball = Shot(0, BallType.SeasonHard);
        Scenes.Trigger(human, ball.gameObject);
        Assert.False(ball.IsBallThrown);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(98, player.Health);

        GameObject spit = ZombieManager.instance.SpitGO.gameObject;
        ZombieManager.instance.Boss.gameObject.SetActive(true);
        Scenes.Frames(1);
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
        Assert.True(Scenes.Find("OverPanel").activeSelf);
        Scenes.Event(zombie.gameObject, "HitPlayer");
        Assert.Equal(pops + 1, SoundManager.instance.popUpAS.plays);
        Play.NoErrors();
    }

    [Fact]
    public void EachZombieTypeTakesItsPathAndEndsAtThePlayer()
    {
        ToMatch();
        ZombieManager zombies = ZombieManager.instance;
        Transform[] straight = { Spawn(zombies.Walker[0]), Spawn(zombies.Crawler[0]), Spawn(zombies.Limpy[0]), Spawn(zombies.Runner[0]) };
        Transform ghost = Spawn(zombies.Ghost[0]);
        Transform[] legs = { Spawn(zombies.Jumper[0]), Spawn(zombies.Jumper[1]), Spawn(zombies.Runner[1]) };
        Animator jumper = legs[1].GetComponent<Animator>();
        Scenes.Run(3.5f);
        Assert.Equal(3, jumper.GetInteger("AnimState"));
        Scenes.Run(3);
        Assert.Equal(0, jumper.GetInteger("AnimState"));
        Scenes.Run(4.44f);
        Assert.Equal(0, ghost.position.y, 1);
        float x = ghost.position.x;
        Scenes.Run(7);
        Assert.Equal(-2, ghost.position.y, 1);
        Assert.Equal(-x, ghost.position.x, 1);
        Assert.Equal(0, legs[2].GetComponent<Animator>().GetInteger("AnimState"));
        Scenes.Run(18.1f);

        Vector3 player = zombies.PlayerTransform.position;
        foreach (Transform zombie in straight)
        {
            Assert.Equal(player.y + 0.5f, zombie.position.y, 2);
            Assert.InRange(zombie.position.x - player.x, -1, 1);
        }
        foreach (Transform zombie in legs.Append(ghost).Concat(straight))
        {
            Assert.Equal(1, zombie.GetComponent<Animator>().GetInteger("AnimState"));
            Assert.Equal(1, zombie.GetChild(0).GetComponent<Animator>().GetInteger("AnimState"));
        }
        Assert.All(legs.Append(ghost), zombie => Assert.Equal(-3, zombie.localPosition.y, 2));
        Play.NoErrors();
    }

    [Fact]
    public void TheBossPacesPausesEveryFiveSecondsAndABallStopsItsSpit()
    {
        ToMatch();
        Transform boss = ZombieManager.instance.Boss;
        boss.gameObject.SetActive(true);
        Scenes.Run(1);
        Assert.True(boss.position.x > 0);
        Scenes.Run(4.1f);
        Assert.Equal(1, boss.GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 at = boss.position;
        Scenes.Run(1);
        Assert.Equal(at, boss.position);

        Scenes.Event(boss.gameObject, "ChangeBossState");
        Assert.Equal(0, boss.GetComponent<Animator>().GetInteger("AnimState"));
        GameObject spit = ZombieManager.instance.SpitGO.gameObject;
        Assert.True(spit.activeSelf);
        Scenes.Run(1);
        BallScript ball = Shot(0, BallType.SeasonHard);
        Scenes.Trigger(spit, ball.gameObject);
        Assert.False(ball.IsBallThrown);
        Assert.False(ball.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(5, ball.swipe);
        Assert.Equal(1, spit.GetComponent<Animator>().GetInteger("State"));
        Vector3 stopped = spit.transform.position;
        Scenes.Run(1);
        Assert.Equal(stopped, spit.transform.position);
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
        ToMatch();
        Scenes.Run(64);
        Transform[] walkers = Enumerable.Range(0, 5).Select(i => Spawn(ZombieManager.instance.Walker[0], i - 2)).ToArray();
        Scenes.Run(1);
        Transform frozen = walkers[0], radiated = walkers[1], blown = walkers[2], shocked = walkers[3], sucked = walkers[4];

        Scenes.Trigger(frozen.gameObject, Shot(0, BallType.Frozoneite).gameObject);
        Assert.Equal(0.5f, Health(frozen));
        Assert.Equal(0, frozen.GetComponent<Animator>().speed);
        Assert.Equal(1, frozen.GetChild(2).GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 at = frozen.position;
        Scenes.Trigger(radiated.gameObject, Shot(0, BallType.ChemicalSpill).gameObject);
        Assert.Equal(Color.green, radiated.GetComponent<SpriteRenderer>().color);
        Assert.Single(Enumerable.Range(0, ZombieManager.instance.PowerUpParent.childCount), i => ZombieManager.instance.PowerUpParent.GetChild(i).name == "Spill(Clone)");
        Scenes.Trigger(sucked.gameObject, Shot(0, BallType.ZombieSucker).gameObject);
        Assert.Equal(1, sucked.GetChild(3).GetComponent<Animator>().GetInteger("AnimState"));
        Vector3 scale = sucked.GetChild(3).localScale;
        Scenes.Event(sucked.GetChild(3).gameObject, "IncrementScale");
        Assert.Equal(scale.x + 0.03f, sucked.GetChild(3).localScale.x, 4);
        Assert.Equal(0.42f, Health(sucked), 3);
        BallScript tesla = Shot(1, BallType.TeslaBall);
        Scenes.Trigger(shocked.gameObject, tesla.gameObject);
        Assert.True(tesla.IsBallHitted);
        Assert.Equal(0.5f, Health(shocked));
        Scenes.Trigger(blown.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        Assert.True(blown.GetComponent<ZombieHealth>().IsZombieDead);
        Assert.Equal(2, blown.GetComponent<Animator>().GetInteger("AnimState"));

        GameObject coil = Object.Instantiate(ZombieManager.instance.TeslaBall).gameObject;
        Scenes.Trigger(shocked.gameObject, coil);
        Scenes.Run(1.9f);
        Assert.Equal(0.3f, Health(shocked), 3);
        Assert.True(shocked.GetChild(4).GetComponent<Animator>().GetBool("Activate"));
        Scenes.Trigger(shocked.gameObject, coil, false);
        Assert.Equal(Color.white, shocked.GetComponent<SpriteRenderer>().color);
        Assert.False(shocked.GetChild(4).GetComponent<Animator>().GetBool("Activate"));

        Scenes.Run(3.2f);
        Assert.Equal(at, frozen.position);
        Assert.Equal(2, frozen.GetChild(2).GetComponent<Animator>().GetInteger("AnimState"));
        Assert.Equal(Color.white, radiated.GetComponent<SpriteRenderer>().color);
        Assert.Equal(0.35f, Health(radiated), 3);
        Scenes.Run(1.1f);
        Assert.Equal(1, frozen.GetComponent<Animator>().speed);
        Scenes.Run(0.5f);
        Assert.NotEqual(at, frozen.position);
        Play.NoErrors();
    }

    [Fact]
    public void ADeathScoresByHeightAndTheEffectsSortByHeightAndFade()
    {
        ToMatch();
        Transform high = Spawn(ZombieManager.instance.Walker[0]);
        high.position = new Vector3(0, 2, 0);
        Transform low = Spawn(ZombieManager.instance.Walker[0]);
        low.position = new Vector3(0, -1, 0);
        Scenes.Trigger(high.gameObject, Shot(0, BallType.GrenadeBall).gameObject);
        Scenes.Trigger(low.gameObject, Shot(1, BallType.GrenadeBall).gameObject);
        Assert.Equal(8, GameManager.instance.SetGetCurrentScore);
        Transform scores = ZombieManager.instance.ScoreParent;
        Assert.Equal(new[] { "Score6(Clone)", "Score2(Clone)" }, Enumerable.Range(0, scores.childCount).Select(i => scores.GetChild(i).name));
        Assert.Equal("", GUIManager.instance.ScoreText.text);
        Scenes.Run(0.5f);
        Assert.Equal("", GUIManager.instance.ScoreText.text);
        Scenes.Run(0.6f);
        Assert.Equal("8", GUIManager.instance.ScoreText.text);
        Assert.Equal(0, scores.childCount);

        Transform powerUps = ZombieManager.instance.PowerUpParent;
        SpriteRenderer grenade = powerUps.GetChild(0).GetComponent<SpriteRenderer>();
        Assert.Equal(-(int)(grenade.bounds.min.y * 100), grenade.sortingOrder);
        Assert.True(grenade.color.a < 1);
        BallScript tesla = Shot(2, BallType.TeslaBall);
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
        Image blood = ZombieManager.instance.ScreenBlood.transform.GetChild(0).GetComponent<Image>();
        Scenes.Frames(5);
        Assert.True(blood.color.a < 1);
        Scenes.Run(2);
        Assert.Equal(0, ZombieManager.instance.ScreenBlood.transform.childCount);
        Assert.Equal(0, ZombieManager.instance.bloodSplashCount);
        Play.NoErrors();
    }

    [Fact]
    public void BystandersCrossOnTheirLaneAtEachMultipleOfTheThreshold()
    {
        ToMatch(1, data => data.current_pack = 1);
        HumanManager humans = HumanManager.instance;
        humans.GenrateHuman(0);
        Assert.False(humans.genrateHumanBool);
        humans.GenrateHuman(1);
        Assert.True(humans.genrateHumanBool);
        Assert.Equal(3, humans.generateHumanAfterZombieDeadCount);
        Spawn(ZombieManager.instance.Walker[0]);
        Spawn(ZombieManager.instance.Walker[0]);
        humans.setPositionOfHuman();
        Assert.Equal(0, humans.transform.childCount);
        Spawn(ZombieManager.instance.Walker[0]);
        humans.setPositionOfHuman();
        Transform human = humans.transform.GetChild(0);
        Scenes.Frames(1);
        Assert.Equal(new Vector3(-0.7f, 0.7f, 0.7f), human.localScale);
        Assert.Equal(2, human.position.y, 2);
        Assert.True(human.position.x < -9);
        Scenes.Run(5);
        Assert.Equal(0, human.position.x, 0);
        Scenes.Run(5.1f);
        Assert.Equal(0, humans.transform.childCount);

        Play.NoErrors();
    }

    [Fact]
    public void SceneEffectsShakeFollowPulseSwayAndTurn()
    {
        ToMatch();
        Transform view = Camera.main.transform;
        Vector3 home = view.position;
        cameraShake.instance.ShakeItBaby(5);
        Scenes.Frames(1);
        Assert.Equal(home, view.position);
        cameraShake.instance.ShakeItBaby(4);
        Scenes.Frames(1);
        Assert.NotEqual(home, view.position);
        Assert.InRange(view.position.x - home.x, -0.09f, 0.09f);
        Scenes.Run(1.1f);
        Assert.Equal(home, view.position);

        Transform shadow = Scenes.Find("BallShadow").transform, follower = Scenes.Find("PlayerFollower").transform;
        BallManager.instance.BallControl[0].transform.position = new Vector3(2, 5, 0);
        Scenes.Run(3);
        Assert.Equal(2, shadow.position.x, 1);
        Assert.Equal(0, shadow.position.y);
        Assert.Equal(-3, follower.position.y, 1);
        Assert.InRange(Scenes.Find("Dial").transform.localEulerAngles.z, 0.1f, 5);

        Transform hole = Scenes.Find("Hole").transform, sway = Scenes.Find("HoleSway").transform, bob = Scenes.Find("HoleBob").transform;
        float smallest = 9, largest = 0, left = 9, right = -9, low = 9, high = -9;
        for (int frame = 0; frame < 400; frame++)
        {
            Scenes.Frames(1);
            smallest = System.Math.Min(smallest, hole.localScale.x);
            largest = System.Math.Max(largest, hole.localScale.x);
            left = System.Math.Min(left, sway.localPosition.x);
            right = System.Math.Max(right, sway.localPosition.x);
            low = System.Math.Min(low, bob.localPosition.y);
            high = System.Math.Max(high, bob.localPosition.y);
            Assert.Equal(hole.localScale.x, hole.localScale.y);
            Assert.Equal(1, sway.localPosition.y);
            Assert.Equal(-1, bob.localPosition.x);
        }
        Assert.InRange(smallest, 1, 1.3f);
        Assert.InRange(largest, 1.7f, 2);
        Assert.InRange(left, -2, -1.5f);
        Assert.InRange(right, -0.5f, 0);
        Assert.InRange(low, 1, 1.5f);
        Assert.InRange(high, 2.5f, 3);
        Play.NoErrors();
    }
}
