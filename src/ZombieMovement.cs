/*
 * Drives one zombie sprite. Start caches the animator, the shadow from child 0, both renderers and
 * the health bar, then picks a movement from zombieType and SubZombieType. Movements are LeanTween
 * tweens chained through completion callbacks, and each chain ends by setting AnimState 1 on both
 * animators, which are kept in step throughout. Status effects (freeze, radiation, shock) and the
 * perspective sorting loop are coroutines started by name, so they can later be stopped by the
 * same name. The class reads shared state through ZombieManager.instance and reports to
 * PlayerHitController, SoundManager and HumanManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ZombieType
{
    Walker,
    Runner,
    Jumper,
    Crawler,
    Ghost,
    Limpy,
    Boss
}

public enum SubType
{
    Option1,
    Option2
}

public class ZombieMovement : MonoBehaviour {
    public ZombieType zombieType;                   // The zombie's type
    public SubType SubZombieType;                   // The zombie's subtype
    public int PersSortOrder;                       // The perspective sorting order controlled by the camera
    GameObject ThisZombie;                          // The zombie object itself
    Vector3 StartPosition;                          // The start position of the zombie
    Animator ThisZombiAnimation;                    // The zombie animator
    Animator ShadowAnimator;                        // The shdaow that goes with the zombie
    SpriteRenderer spriteRenderer;                  // The zombie's sprite itself
    SpriteRenderer ShadowRenderer;                  // The shadow's sprite
    public Canvas HealthBarCanvas;                  // The zombie's health bar
    RectTransform CanvasHeart;                      // The zombie's part of the health bar
    public SpriteRenderer Frozonite;                // The frozen anim controlled by the Frozonite modifier
    Animator FrozoniteAnim;                         // The frozon animator of the Frozonite modifier
    public Animator ZSucker;                        // The animator for the suducker effect modifier
    public Animator ZShock;                         // The animator for the electrify effect modifier
    float HitFactor = 1f;                           // The damage that this zombie will deal to the player's health

    
    /// <summary>
    /// Order matters here. ShowZomnbie reads StartPosition and the cached animators, so it must run
    /// after them. HealthBarCanvas and child 0 are used without checks, while Frozonite may be left
    /// empty.
    /// </summary>
    void Start() {
        if (Frozonite != null) { // Get the components of all modifiers
            FrozoniteAnim = Frozonite.GetComponent<Animator>();
        }
        CanvasHeart = HealthBarCanvas.GetComponent<RectTransform>();
        ThisZombie = this.gameObject; // Obtaining the important variables
        StartPosition = ThisZombie.transform.localPosition;
        ThisZombiAnimation = ThisZombie.GetComponent<Animator>();

        ShadowAnimator = ThisZombie.transform.GetChild(0).GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        ShadowRenderer = ThisZombie.transform.GetChild(0).GetComponent<SpriteRenderer>();
        ShowZomnbie(zombieType, SubZombieType);
        StartCoroutine("SortingOrders");

        ActivateBarForWhile();              // Start the health Bar routine
    }

    void MoveSplineLocal() {
        return;
    }
    void MoveSraight() { //Move straight to the player
        // LeanTween treats the first and last spline points as control points, here zero. The
        // zombie therefore runs from StartPosition to the player's position, raised 0.5 and
        // shifted by a random x in [-1, 1].
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, ZombieManager.instance.PlayerTransform.position + new Vector3(RanDomSlot, 0.5f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.moveSpline(ThisZombie, MoveSpline, 20f).setEase(LeanTweenType.linear).setOnComplete(onComplete => { // End up at the player with a lean to change the state
            ThisZombiAnimation.SetInteger("AnimState", 1);
            ShadowAnimator.SetInteger("AnimState", 1);
        });
        // Same 20 seconds as the move, so the zombie reaches 1.4 scale as it arrives.
        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 20f).setEase(LeanTweenType.easeInOutQuad);
    }
    void MoveCrawl() { // Crawl to the player
        // Same path and timing as MoveSraight, but the zombie only grows to 1.2.
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, ZombieManager.instance.PlayerTransform.position + new Vector3(RanDomSlot, 0.5f, 0f), new Vector3(0f, 0f, 0f) }; 

        LeanTween.moveSpline(ThisZombie, MoveSpline, 20f).setEase(LeanTweenType.linear).setOnComplete(onComplete => { // Move to player then change state
            ThisZombiAnimation.SetInteger("AnimState", 1);
            ShadowAnimator.SetInteger("AnimState", 1);
        });
        LeanTween.scale(ThisZombie, new Vector3(1.2f, 1.2f, 1f), 20f).setEase(LeanTweenType.easeInOutQuad);
    }
    void MoveStraightRun() { // Run straight to the player
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, ZombieManager.instance.PlayerTransform.position + new Vector3(RanDomSlot, 0.5f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.moveSpline(ThisZombie, MoveSpline, 10f).setEase(LeanTweenType.linear).setOnComplete(onComplete => { // Used a shorter time to move faster
            ThisZombiAnimation.SetInteger("AnimState", 1);
            ShadowAnimator.SetInteger("AnimState", 1);
        });
        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 10f).setEase(LeanTweenType.easeInOutQuad); // Used a shorter time to match the speed
    }
    /// <summary>
    /// Four legs: a 3-second local move up to y 2, then splines of 7, 7 and 5 seconds. ShX is an
    /// integer from -4 to 4. Each leg starts at its own first point instead of where the last leg
    /// ended, so the zombie jumps sideways between legs, for example from x ShX to x -ShX.
    /// </summary>
    void moveZigZagTeliport() { // Move in ZigZags with changes in positions and shadow
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, new Vector3(StartPosition.x, 2f, 0f), new Vector3(0f, 0f, 0f) };
        int ShX = Random.Range(-4, 5); // Generate random numbers for the spline, also each time the zombie spawns a different random path is generated
        Vector3[] MoveSpline2 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX, 2f, 0f), new Vector3(ShX, 0f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline3 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(-ShX, 0f, 0f), new Vector3(-ShX, -2f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline4 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, -2f, 0f), new Vector3(RanDomSlot, -3f, 0f), new Vector3(0f, 0f, 0f) };

        // The growth takes 20 seconds, while the legs total 22, so full size comes 2 seconds
        // before arrival.
        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 20f).setEase(LeanTweenType.easeInSine);
        LeanTween.moveLocal(ThisZombie, MoveSpline[2], 3f).setOnComplete(onComplete => {
            LeanTween.moveSpline(ThisZombie, MoveSpline2, 7f).setOnComplete(onComplete1 => {
                LeanTween.moveSpline(ThisZombie, MoveSpline3, 7f).setOnComplete(onComplete2 => {
                    LeanTween.moveSpline(ThisZombie, MoveSpline4, 5f).setOnComplete(onComplete3 => {
                        ThisZombiAnimation.SetInteger("AnimState", 1);
                        ShadowAnimator.SetInteger("AnimState", 1);
                    });
                });
            });
        });
    }
    /// <summary>
    /// All offsets share one random sign and have sizes 1 to 4, and each leg starts where the
    /// previous one ended. For example, with sign -1 and draws 3, 2, 4, the path runs (-3, 2.5),
    /// (2, 0), (-4, -1.5), then a random slot at y -3.
    /// </summary>
    void moveJumpin() { // Jumping movements while changing state and shadow
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f) };
        int ShX = RandomSign, ShX1 = Random.Range(1, 5) * ShX, ShX2 = Random.Range(1, 5) * ShX, ShX3 = Random.Range(1, 5) * ShX, ShX4 = Random.Range(1, 5) * ShX;
        MoveSpline[2] = new Vector3(ShX1, 2.5f, 0f);
        Vector3[] MoveSpline2 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX1, 2.5f, 0f), new Vector3(-ShX2, 0f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline3 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(-ShX2, 0f, 0f), new Vector3(ShX3, -1.5f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline4 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX3, -1.5f, 0f), new Vector3(RanDomSlot, -3f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 10f).setEase(LeanTweenType.easeInSine);
        // The legs take 3, 3, 3 and 2 seconds, 11 in all, against a 10-second growth. The
        // SwitchState calls flip AnimState 0→3→0→3 if it starts at 0.
        LeanTween.moveSpline(ThisZombie, MoveSpline, 3f).setEase(LeanTweenType.easeInSine).setOnComplete(onComplete => {
            SwitchState(0, 3);
            LeanTween.moveSpline(ThisZombie, MoveSpline2, 3f).setEase(LeanTweenType.easeInExpo).setOnComplete(onComplete1 => { // Toggle the state on each leg of the jump
                SwitchState(0, 3);
                LeanTween.moveSpline(ThisZombie, MoveSpline3, 3f).setEase(LeanTweenType.easeInExpo).setOnComplete(onComplete2 => {
                    SwitchState(0, 3);
                    LeanTween.moveSpline(ThisZombie, MoveSpline4, 2f).setEase(LeanTweenType.easeInExpo).setOnComplete(onComplete3 => {
                        ThisZombiAnimation.SetInteger("AnimState", 1);
                        ShadowAnimator.SetInteger("AnimState", 1);
                    });
                });
            });
        });
    }
    /// <summary>
    /// Uses the same path construction as moveJumpin. The only difference is easeInSine instead of
    /// easeInExpo on the last three legs.
    /// </summary>
    void moveJumpinDirect() { // Same as above but more jumpiness
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f) };
        int ShX = RandomSign, ShX1 = Random.Range(1, 5) * ShX, ShX2 = Random.Range(1, 5) * ShX, ShX3 = Random.Range(1, 5) * ShX, ShX4 = Random.Range(1, 5) * ShX;
        MoveSpline[2] = new Vector3(ShX1, 2.5f, 0f);
        Vector3[] MoveSpline2 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX1, 2.5f, 0f), new Vector3(-ShX2, 0f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline3 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(-ShX2, 0f, 0f), new Vector3(ShX3, -1.5f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline4 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX3, -1.5f, 0f), new Vector3(RanDomSlot, -3f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 10f).setEase(LeanTweenType.easeInSine);
        LeanTween.moveSpline(ThisZombie, MoveSpline, 3f).setEase(LeanTweenType.easeInSine).setOnComplete(onComplete => {
            SwitchState(0, 3);
            LeanTween.moveSpline(ThisZombie, MoveSpline2, 3f).setEase(LeanTweenType.easeInSine).setOnComplete(onComplete1 => {
                SwitchState(0, 3);
                LeanTween.moveSpline(ThisZombie, MoveSpline3, 3f).setEase(LeanTweenType.easeInSine).setOnComplete(onComplete2 => {
                    SwitchState(0, 3);
                    LeanTween.moveSpline(ThisZombie, MoveSpline4, 2f).setEase(LeanTweenType.easeInSine).setOnComplete(onComplete3 => {
                        ThisZombiAnimation.SetInteger("AnimState", 1);
                        ShadowAnimator.SetInteger("AnimState", 1);
                    });
                });
            });
        });
    }
    /// <summary>
    /// The move takes 25 seconds while the growth takes 20, so the zombie is full size 5 seconds
    /// before it reaches the player.
    /// </summary>
    void MoveLimp() { // Movement with imaginary two legs until it gets very close to the player 
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, ZombieManager.instance.PlayerTransform.position + new Vector3(RanDomSlot, 0.5f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.moveSpline(ThisZombie, MoveSpline, 25f).setEase(LeanTweenType.linear).setOnComplete(onComplete => {
            ThisZombiAnimation.SetInteger("AnimState", 1);
            ShadowAnimator.SetInteger("AnimState", 1);
        });
        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 20f).setEase(LeanTweenType.easeInOutQuad);
    }
    /// <summary>
    /// ShX1 is 0 or 1, because Random.Range with int bounds excludes the upper bound, and it shifts
    /// every offset. For example, with sign -1, ShX1 1 and a draw of 3, ShX2 is -2. AnimState
    /// alternates 3, 0, 3 between legs and ends at 1. The legs total 34 seconds against a 30-second
    /// growth.
    /// </summary>
    void MoveWlakRun() { // Start with walking then running
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f) };
        int ShX = RandomSign;
        float ShX1 = Random.Range(0, 2), ShX2 = Random.Range(1, 5) * ShX + ShX1, ShX3 = Random.Range(1, 5) * ShX + ShX1, ShX4 = Random.Range(1, 5) * ShX + ShX1, ShX5 = Random.Range(1, 5) * ShX + ShX1;
        MoveSpline[2] = new Vector3(ShX2, 1f, 0f);
        Vector3[] MoveSpline2 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX2, 1f, 0f), new Vector3(-ShX3, 0f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline3 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(-ShX3, 0f, 0f), new Vector3(ShX4, -1.5f, 0f), new Vector3(0f, 0f, 0f) };
        Vector3[] MoveSpline4 = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(ShX4, -1.5f, 0f), new Vector3(RanDomSlot, -3f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.scale(ThisZombie, new Vector3(1.4f, 1.4f, 1f), 30f).setEase(LeanTweenType.easeInSine);
        LeanTween.moveLocal(ThisZombie, MoveSpline[2], 7f).setOnComplete(onComplete => {
            ThisZombiAnimation.SetInteger("AnimState", 3);
            ShadowAnimator.SetInteger("AnimState", 3);
            LeanTween.moveSpline(ThisZombie, MoveSpline2, 10f).setOnComplete(onComplete1 => {
                ThisZombiAnimation.SetInteger("AnimState", 0);
                ShadowAnimator.SetInteger("AnimState", 0);
                LeanTween.moveSpline(ThisZombie, MoveSpline3, 7f).setOnComplete(onComplete2 => {
                    ThisZombiAnimation.SetInteger("AnimState", 3);
                    ShadowAnimator.SetInteger("AnimState", 3);
                    LeanTween.moveSpline(ThisZombie, MoveSpline4, 10f).setOnComplete(onComplete3 => {
                        ThisZombiAnimation.SetInteger("AnimState", 1);
                        ShadowAnimator.SetInteger("AnimState", 1);
                    });
                });
            });
        });
    }


    /// <summary>
    /// MoveRight and MoveLeft call each other on completion, so the boss loops between
    /// StartPosition and (5, 2) every 40 seconds until its tweens are paused or cancelled.
    /// </summary>
    void MoveRight() { // Go right and left repeatedly
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), StartPosition, new Vector3(5f, 2f, 0f), new Vector3(0f, 0f, 0f) };

        LeanTween.moveSpline(ThisZombie, MoveSpline, 20f).setEase(LeanTweenType.linear).setOnComplete(onComplete => {
            MoveLeft();
        });
    }
    void MoveLeft() {
        Vector3[] MoveSpline = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(5f, 2f, 0f), StartPosition, new Vector3(0f, 0f, 0f) };

        LeanTween.moveSpline(ThisZombie, MoveSpline, 20f).setEase(LeanTweenType.linear).setOnComplete(onComplete => {
            MoveRight();
        });
    }

    /// <summary>
    /// Cancelling first makes a repeated call restart the display. The heart grows to 0.05 in 0.5
    /// seconds, waits 1 second, then shrinks to zero in 0.5 seconds.
    /// </summary>
    public void ActivateBarForWhile() {
        LeanTween.cancel(CanvasHeart.gameObject);
        LeanTween.scale(CanvasHeart, new Vector3(0.05f, 0.05f, 0.05f), 0.5f).setOnComplete(onComplete => {
            LeanTween.scale(CanvasHeart, new Vector3(0f, 0f, 0f), 0.5f).setDelay(1);
        });
    }
    /// <summary>
    /// Stopping the running freeze first means a new freeze restarts the full 6-second timer
    /// instead of being cut short by the older one.
    /// </summary>
    public void FreezZombie() {
        ThisZombiAnimation.speed = 0;
        ShadowAnimator.speed = 0;
        StopCoroutine("FreeZeZombie");
        StartCoroutine("FreeZeZombie");
    }
    public void StartSucker() {
        ZSucker.SetInteger("AnimState", 1);
    }
    /// <summary>
    /// Pause and resume act on every tween on the zombie, including the growth and the boss loop.
    /// </summary>
    public void PauseLean() {
        LeanTween.pause(ThisZombie);
    }
    public void PlayLean() {
        LeanTween.resume(ThisZombie);
    }
    /// <summary>
    /// Health is reduced on every call. The splash and sounds play only while ZombieManager counts
    /// fewer than one blood splash.
    /// </summary>
    public void HitPlayer() {
        PlayerHitController.instance.ReduceHealth(HitFactor);
        if (ZombieManager.instance.bloodSplashCount < 1) {
            ZombieManager.instance.PutBlood();
            SoundManager.instance.playerHitSound();
            SoundManager.instance.eatingSound();
        }
    }
    public void Destroy() {
        // The death clip's last event: the zombie leaves the container, so the bystanders count
        // only those left.
        transform.SetParent(null);
        // Object.Destroy takes effect after the current frame, so the call below still runs.
        Destroy(gameObject);
        HumanManager.instance.setPositionOfHuman();
    }
    public void CancelLean() {
        LeanTween.cancel(ThisZombie);
    }
    /// <summary>
    /// Stopping SortingOrders freezes the draw order at its last value. AnimState 2 is sent to the
    /// sucker, the zombie and the shadow.
    /// </summary>
    public void ShowDeadAnim() {
        StopCoroutine("ZombieRadiated");
        StopCoroutine("ZombieShock");
        StopCoroutine("SortingOrders");
        ZSucker.SetInteger("AnimState", 2);
        ThisZombiAnimation.SetInteger("AnimState", 2);
        ShadowAnimator.SetInteger("AnimState", 2);
    }



    /// <summary>
    /// Ghost and Jumper Option1 start after a 1-second Invoke, and Walker and Boss start through a
    /// 0-second Invoke. All of these are looked up by method name, so renaming those methods breaks
    /// them.
    /// </summary>
    void ShowZomnbie(ZombieType ZType, SubType SType) { // Show zombie based on type
        switch (ZType) {
            case ZombieType.Crawler:
                MoveCrawl();
                break;
            case ZombieType.Ghost:
                Invoke("moveZigZagTeliport", 1f);
                break;
            case ZombieType.Jumper:
                if (SType == SubType.Option1) {
                    Invoke("moveJumpin", 1f);
                }
                else {
                    moveJumpinDirect();
                }
                break;
            case ZombieType.Limpy:
                MoveLimp();
                break;
            case ZombieType.Runner:
                if (SType == SubType.Option1) {
                    MoveStraightRun();
                } else {
                    MoveWlakRun();
                }
                break;
            case ZombieType.Walker:
                Invoke("MoveSraight", 0f);
                break;
            case ZombieType.Boss:
                Invoke("MoveRight", 0f);
                StartCoroutine("SplitObstacles");
                break;
        }

    }

    /// <summary>
    /// Toggles only when the current state is one of the pair. Any other state is left unchanged
    /// for both animators.
    /// </summary>
    void SwitchState(int first, int second) { // Change form one state to another
        if (ThisZombiAnimation.GetInteger("AnimState") == first) { 
            ThisZombiAnimation.SetInteger("AnimState", second);
            ShadowAnimator.SetInteger("AnimState", second);
        } else if (ThisZombiAnimation.GetInteger("AnimState") == second) {
            ThisZombiAnimation.SetInteger("AnimState", first);
            ShadowAnimator.SetInteger("AnimState", first);
        }
    }
    int RandomSign { // 1 or -1 
        // Random.value lies in [0, 1], so each sign is about equally likely.
        get { return Random.value < 0.5 ? 1 : -1; }
    }
    float RanDomSlot { // Get random float to hit the player however each time it is different
        // The float overload includes both ends, giving offsets from -1 to 1.
        get { return Random.Range(-1f, 1f); }
    }

    void LateUpdate()
    {
    }

    public void StartRadiation(float Delay) {
        // A new dose restarts the timer instead of running a second damage loop beside the first.
        StopCoroutine("RadiateZomb");
        // The older RadiateZomb was stopped before it could reach its own StopCoroutine, so its
        // damage loop has to be stopped here.
        StopCoroutine("ZombieRadiated");
        StartCoroutine("RadiateZomb", Delay);
    }
    /// <summary>
    /// Passing false stops the loop and restores white. The ZShock bool always follows the
    /// argument.
    /// </summary>
    public void StartShock(bool Activate) {
        if (Activate == true) {
            StartCoroutine("ZombieShock");
        } else {
            StopCoroutine("ZombieShock");
            spriteRenderer.color = Color.white;
        }
        ZShock.SetBool("Activate", Activate);
    }



    /// <summary>
    /// Needs Frozonite to be assigned, because FrozoniteAnim is only set when it is. The zombie
    /// stays frozen for 5 seconds, then the ice plays state 2 for 1 second, and only after that do
    /// the animators and tweens resume.
    /// </summary>
    public IEnumerator FreeZeZombie() { 
        ThisZombiAnimation.speed = 0; 
        ShadowAnimator.speed = 0;
        FrozoniteAnim.SetInteger("AnimState", 1);
        PauseLean();


        yield return new WaitForSeconds(5);
        FrozoniteAnim.SetInteger("AnimState", 2);
        yield return new WaitForSeconds(1);
        
        ThisZombiAnimation.speed = 1;
        ShadowAnimator.speed = 1;
        PlayLean();
    }
    /// <summary>
    /// Bounds the radiation loop to Delay seconds. For example, Delay 3 gives ticks at 0, 1 and 2
    /// seconds for 1.5 health, with one more possible at the 3-second boundary.
    /// </summary>
    public IEnumerator RadiateZomb(float Delay) {
        StartCoroutine("ZombieRadiated");
        yield return new WaitForSeconds(Delay);
        StopCoroutine("ZombieRadiated");
        spriteRenderer.color = Color.white;

    }

    /// <summary>
    /// Projects the bottom of the sprite to screen space and negates its y, so a zombie lower on
    /// screen draws on top. For example, pos.y 300 with PersSortOrder 1000 gives 700 for the sprite
    /// and shadow, 701 for the ice and 702 for the bar. A fresh run starts every 0.1 seconds, and
    /// each run is stoppable by name.
    /// </summary>
    IEnumerator SortingOrders() {
        Camera cam = Camera.main;
        Bounds ZB = spriteRenderer.bounds;
        Vector3 pos = cam.WorldToScreenPoint(ZB.min);
        int SortOrder = ((int)pos.y * -1) + PersSortOrder;
        if (Frozonite != null) {
            Frozonite.sortingOrder = SortOrder + 1;
        }
        HealthBarCanvas.sortingOrder = SortOrder + 2;
        spriteRenderer.sortingOrder = ShadowRenderer.sortingOrder = SortOrder;
        yield return new WaitForSeconds(0.1f);
        StartCoroutine("SortingOrders");
    }
    /// <summary>
    /// Each one-second cycle deals 1 damage and shows yellow for its first half. Restarting by name
    /// keeps StopCoroutine("ZombieShock") able to end the loop.
    /// </summary>
    IEnumerator ZombieShock() {
        spriteRenderer.color = Color.yellow;
        GetComponent<ZombieHealth>().ReduceHealth(1);
        yield return new WaitForSeconds(0.5f);
        spriteRenderer.color = Color.white;
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("ZombieShock");
    }
    /// <summary>
    /// Each one-second cycle deals 0.5 damage and shows green for its first half.
    /// </summary>
    IEnumerator ZombieRadiated() {
        spriteRenderer.color = Color.green;
        GetComponent<ZombieHealth>().ReduceHealth(0.5f);
        yield return new WaitForSeconds(0.5f);
        spriteRenderer.color = Color.white;
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("ZombieRadiated");
    }
    /// <summary>
    /// Every 5 seconds this pauses the boss's tweens and sets AnimState 1; the loop itself never
    /// resumes them.
    /// </summary>
    IEnumerator SplitObstacles() {
        while (true)
        {
            yield return new WaitForSeconds(5);
            LeanTween.pause(ThisZombie);
            ThisZombiAnimation.SetInteger("AnimState", 1);
            ShadowAnimator.SetInteger("AnimState", 1);
        }
    }
    /// <summary>
    /// Sets a path on the MoveObstacle component of ZombieManager.instance.SpitGO, then returns
    /// both animators to state 0.
    /// </summary>
    public void ChangeBossState() {
        ZombieManager.instance.SpitGO.GetComponent<MoveObstacle>().SetPath();
        GetComponent<Animator>().SetInteger("AnimState", 0);
        ShadowAnimator.SetInteger("AnimState", 0);
    }
}
