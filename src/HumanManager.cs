/*
 * Spawns human figures that walk across the screen during certain waves and destroys them when the
 * walk ends. Awake reads the pack and level from DataManager once. GenrateHuman then runs
 * HumanLayerManagment for each wave, which sets whether humans appear, how many, which way a
 * single one walks, the spawn array, and the zombie multiple to wait for. setPositionOfHuman,
 * called from other code, spawns the humans when generation is on and the child count under
 * zombieContainer is a multiple of that number. It then sends each human along its path with a
 * ten-second LeanTween spline. Settings that a wave does not touch carry over from the wave
 * before.
 */
using UnityEngine;

public class HumanManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so other scripts can reach this manager.
    /// </summary>
    public static HumanManager instance;
    /// <summary>
    /// Cached in Awake; every spawned human becomes its child.
    /// </summary>
    GameObject ThisObject;
    public GameObject humanPrefab;
    /// <summary>
    /// One slot per human of the current wave. HumanLayerManagment reallocates it, and the spawn
    /// methods fill every index.
    /// </summary>
    public GameObject[] human_GO;
    /// <summary>
    /// A value of 1 spawns through SpawnHumansOnPath using wayPath. Any other value goes through
    /// SpawnHumansBothWays, which needs at least 2.
    /// </summary>
    public int noOfHumansInWave;
    /// <summary>
    /// Paired index by index with humanAnimController. It needs at least two entries, because
    /// spawning alternates between indexes 0 and 1.
    /// </summary>
    public Sprite[] humanSprite;
    public RuntimeAnimatorController[] humanAnimController;
    /// <summary>
    /// Its child count is what setPositionOfHuman tests against generateHumanAfterZombieDeadCount.
    /// </summary>
    public Transform zombieContainer;
    public Transform[] human;
    /// <summary>
    /// pack_no and level_no come from DataManager in Awake and select the HumanLayerManagment
    /// branch. current_Wave is stored by GenrateHuman.
    /// </summary>
    public int pack_no,level_no,current_Wave;
    /// <summary>
    /// Must be non-zero whenever genrateHumanBool is true, because setPositionOfHuman takes the
    /// child count modulo this value.
    /// </summary>
    public int generateHumanAfterZombieDeadCount;
    /// <summary>
    /// Either LeftToRight or RightToLeft; MovementHuman does nothing for any other value.
    /// </summary>
    public string wayPath;
    /// <summary>
    /// Pack 0 and the other waves of pack 1 level 1 write false, and only that level's waves 1, 3,
    /// 5 and 7 write true, so in other packs this keeps whatever value it already had.
    /// </summary>
    public bool genrateHumanBool;

    void Awake()
    {
        instance = this;
        ThisObject = this.gameObject;

        // Read only once, so a later change of pack or level in DataManager is not seen by this
        // component.
        pack_no = DataManager.instance.current_pack;
        level_no = DataManager.instance.current_level;
    }


	// Use this for initialization
	void Start ()
    {
	  
	}
	
    /// <summary>
    /// Stores the wave and reconfigures for it. It spawns nothing itself; that waits for
    /// setPositionOfHuman.
    /// </summary>
    public void GenrateHuman(int wave_no)
   {
       current_Wave = wave_no;
       HumanLayerManagment(wave_no);
    }
    /// <summary>
    /// Walks the human from StartPosition to x = 10 at the same height. LeanTween treats the first
    /// and last spline points as control points, so the walk runs from index 1 to index 2 while
    /// indexes 0 and 3 stay at zero.
    /// </summary>
    void MoveRight(Vector3 StartPosition,Vector3 local_scale,GameObject human)
    {
        Vector3[] moveSpline = new Vector3[4];
        moveSpline[1] = StartPosition;
        moveSpline[2] = new Vector3(10, StartPosition.y, 0);
        human.transform.localScale = local_scale;
        // Ten seconds at constant speed, after which the human object is destroyed.
        LeanTween.moveSpline(human, moveSpline, 10.0f).setEase(LeanTweenType.linear).setOnComplete(  (System.Object  onComplete) =>               
         {
            Destroy(human);
         });
    }
    /// <summary>
    /// The mirror of MoveRight: the human starts at x = 10 at StartPosition's height and ends at
    /// StartPosition.
    /// </summary>
    void MoveLeft(Vector3 StartPosition, Vector3 local_scale, GameObject human)
    {
        Vector3[] moveSpline = new Vector3[4];
        moveSpline[1] = new Vector3(10, StartPosition.y, 0); 
        moveSpline[2] = StartPosition;
        human.transform.localScale = local_scale;
        
        LeanTween.moveSpline(human, moveSpline, 10.0f).setEase(LeanTweenType.linear).setOnComplete((System.Object onComplete) =>
        {
            Destroy(human);
        });

    }
    /// <summary>
    /// Does nothing while genrateHumanBool is false. Each call that passes the count test spawns a
    /// fresh set of humans into human_GO, replacing the references from any earlier call.
    /// </summary>
    public void setPositionOfHuman()
    {
        if (genrateHumanBool)
        {


            // An empty container also passes, since 0 % n is 0. With a multiple of 3, child counts
            // of 9, 6, 3 and 0 spawn humans, while 8 or 7 do not.
            if (zombieContainer.childCount % generateHumanAfterZombieDeadCount == 0)
            {
                // A single human takes the configured wayPath. Any other count uses SpawnHumansBothWays, which
                // hard-codes one path per side.
                if (noOfHumansInWave == 1)
                {

                    SpawnHumansOnPath(wayPath);
                }
                else
                {
                    SpawnHumansBothWays();
                }
                // Runs over the whole array, so every slot must have been filled by the spawn call
                // just above.
                for (var i = 0; i < human_GO.Length; i++)
                {
                    MovementHuman(human_GO[i].GetComponent<HumanBallDestroyer>().Path, human_GO[i]);
                }
            }
        }
    }
    /// <summary>
    /// Sets each human's start, scale and direction from its Path. LeftToRight starts at (-10, 2)
    /// and walks to x = 10. RightToLeft starts at (10, 0) and ends at (-10, 0). Any other Path
    /// leaves the human at its spawn point with no tween, so it is never destroyed here.
    /// </summary>
    void MovementHuman(string path,GameObject human)
    {
        switch (path)
        {
            case "LeftToRight":
                // The negative x scale mirrors the sprite for the rightward walk.
                human.GetComponent<HumanBallDestroyer>().local_scale = new Vector3(-0.7f, 0.7f, 0.7f);
                human.GetComponent<HumanBallDestroyer>().StartPosition = new Vector3(-10, 2, 0);
                MoveRight(human.GetComponent<HumanBallDestroyer>().StartPosition, human.GetComponent<HumanBallDestroyer>().local_scale, human);
                break;
            case "RightToLeft":
                            human.GetComponent<HumanBallDestroyer>().local_scale = new Vector3(0.7f, 0.7f, 0.7f);
                            human.GetComponent<HumanBallDestroyer>().StartPosition = new Vector3(-10, 0, 0);
                            MoveLeft(human.GetComponent<HumanBallDestroyer>().StartPosition, human.GetComponent<HumanBallDestroyer>().local_scale, human);
                break;


        }
    }
    /// <summary>
    /// Gives every human the same path. The first sprite index is random, and after that the index
    /// alternates: a first pick of 2 gives 2, 0, 1, 0 for successive humans.
    /// </summary>
    void SpawnHumansOnPath(string path)
    {

        // Random.seed is global, so this reseeds Unity's shared generator for every script, not
        // just this one.
        Random.seed = System.Environment.TickCount;
        var spriteIndex = Random.Range(0, humanSprite.Length);
        for (var i = 0; i < noOfHumansInWave; i++)
        {


            // Spawned at the prefab's own position and parented here. MovementHuman then moves it
            // to the real start.
            human_GO[i] = Instantiate(humanPrefab, humanPrefab.transform.position, Quaternion.identity) as GameObject;
            human_GO[i].GetComponent<SpriteRenderer>().sprite = humanSprite[spriteIndex];
            human_GO[i].GetComponent<Animator>().runtimeAnimatorController = humanAnimController[spriteIndex];
            human_GO[i].transform.SetParent(ThisObject.transform);
            human_GO[i].GetComponent<HumanBallDestroyer>().Path = path;
            if (spriteIndex == 0)
            {
                spriteIndex = 1;
            }
            else
            {
                spriteIndex = 0;
            }
        }


    }
    /// <summary>
    /// Spawns exactly as SpawnHumansOnPath does, but the first human always walks left to right and
    /// the second right to left. It therefore needs at least two slots, and any further humans keep
    /// the Path they were created with.
    /// </summary>
    void SpawnHumansBothWays()
    {
        Random.seed = System.Environment.TickCount;
        var spriteIndex = Random.Range(0, humanSprite.Length);
        
        for (var i = 0; i < noOfHumansInWave; i++)
        {
            human_GO[i] = Instantiate(humanPrefab, humanPrefab.transform.position, Quaternion.identity) as GameObject;
            human_GO[i].GetComponent<SpriteRenderer>().sprite = humanSprite[spriteIndex];
            human_GO[i].GetComponent<Animator>().runtimeAnimatorController = humanAnimController[spriteIndex];
            human_GO[i].transform.SetParent(ThisObject.transform);
            if (spriteIndex == 0)
            {
                spriteIndex = 1;
            }
            else
            {
                spriteIndex = 0;
            }
        }
        human_GO[0].GetComponent<HumanBallDestroyer>().Path = "LeftToRight";
        human_GO[1].GetComponent<HumanBallDestroyer>().Path = "RightToLeft";
        
    }
    /// <summary>
    /// Sets the human settings for one wave from pack_no, level_no and waveNo. A matching case
    /// writes noOfHumansInWave, wayPath, a new human_GO and generateHumanAfterZombieDeadCount. A
    /// wave with no case changes nothing, so the earlier settings and the earlier array remain.
    /// </summary>
    void HumanLayerManagment(int waveNo)
    {
        switch (pack_no)
        {
            case 0:
                // Pack 0 never spawns humans: the flag is cleared before the level is checked, and
                // none of its level cases change anything.
                genrateHumanBool = false;
                switch (level_no)
                {
                    case 0:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;



                    // Waves 0 to 3 share an empty body with the default, so levels 1 to 4 behave
                    // like the rest of pack 0.
                    case 1:
                        switch (waveNo)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                break;
                            default:
                                break;
                        }
                        break;


                    case 2:
                        switch (waveNo)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:

                                break;
                            default:
                                break;
                        }
                        break;

                    case 3:
                        switch (waveNo)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:

                                break;
                            default:
                                break;
                        }
                        break;

                    case 4:
                        switch (waveNo)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:

                                break;
                            default:
                                break;
                        }
                        break;

                    case 5:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    case 6:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 7:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 8:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 9:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 10:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 11:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 12:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 13:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 14:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            // Levels with humans alternate their waves here. Levels 1, 5, 9 and 13 use the odd
            // waves with a left-to-right walk, and levels 3, 7 and 11 use waves 2, 4 and 6 with a
            // right-to-left walk. Even levels change nothing.
            case 1:
                switch (level_no)
                {
                    case 0:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;



                    case 1:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                genrateHumanBool = true;
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                // Reallocating clears references to earlier humans. The array
                                // length must match noOfHumansInWave because SpawnHumansOnPath and SpawnHumansBothWays write to
                                // every index.
                                human_GO = new GameObject[noOfHumansInWave];
                                // A multiple of 3 here, against 5 from level 5 onward, so humans
                                // come after fewer zombies in this level.
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                // The waves between turn generation off again.
                                genrateHumanBool = false;
                                break;
                        }
                        break;


                    case 2:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    // Waves 3 and 5 have no case, so they keep the previous wave's settings and
                    // reuse the same human_GO array.
                    case 3:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 4:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    // The same layout as level 1 but waiting for multiples of 5. It does not write
                    // genrateHumanBool, so spawning depends on the value already set.
                    case 5:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 6:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Level 3's layout with the multiple raised to 5.
                    case 7:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 8:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Identical to level 5.
                    case 9:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 10:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // The first level in this pack with two humans, one each way, on waves 2, 4
                    // and 6.
                    case 11:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                // With two humans, SpawnHumansBothWays ignores wayPath and sends one across in
                                // each direction.
                                noOfHumansInWave = 2;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 12:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Two humans again, now on the odd waves 1, 3, 5 and 7.
                    case 13:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 2;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    // No human settings; the level keeps whatever the previous wave left.
                    case 14:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            // Pack 2 configures levels 2, 3, 5, 7, 8, 9, 11, 13 and 14; levels 0, 1, 4, 6, 10 and
            // 12 change nothing.
            case 2:
                switch (level_no)
                {
                    case 0:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;



                    case 1:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;


                    // One right-to-left human on waves 2, 4 and 6, waiting for multiples of 3.
                    case 2:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Follows level 2 with the odd waves and a left-to-right walk.
                    case 3:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 4:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    // Repeats level 2.
                    case 5:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 6:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Repeats level 3, still with a multiple of 3.
                    case 7:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Level 2's layout with the multiple raised to 5.
                    case 8:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    // Level 3's layout with the multiple raised to 5.
                    case 9:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 10:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Two humans on waves 2, 4 and 6; as with any count other than 1, wayPath is
                    // not used.
                    case 11:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 2;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 12:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Unlike level 13 of packs 1 and 3, only one human walks here.
                    case 13:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    // The only level 14 in any pack that sets humans: two of them, on even waves.
                    case 14:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 2;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                break;

            // Matches pack 1 level by level, except that level 1 here never writes
            // genrateHumanBool.
            case 3:
                switch (level_no)
                {
                    case 0:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;



                    // The same humans as pack 1 level 1, but without writing the flag, so whether
                    // they appear depends on its earlier value.
                    case 1:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;


                    case 2:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    // As in pack 1 level 3: one right-to-left human on waves 2, 4 and 6, waiting
                    // for multiples of 3.
                    case 3:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 3;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 4:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;

                    // Odd waves with a single left-to-right human, waiting for multiples of 5.
                    case 5:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;

                    case 6:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 7:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 1;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 8:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    case 9:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 1;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 10:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Two humans on even waves, as in pack 1 level 11.
                    case 11:
                        switch (waveNo)
                        {
                            case 2:
                            case 4:
                            case 6:
                                noOfHumansInWave = 2;
                                wayPath = "RightToLeft";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 12:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    // Two humans on odd waves; the LeftToRight wayPath has no effect with two.
                    case 13:
                        switch (waveNo)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                noOfHumansInWave = 2;
                                wayPath = "LeftToRight";
                                human_GO = new GameObject[noOfHumansInWave];
                                generateHumanAfterZombieDeadCount = 5;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 14:
                        switch (waveNo)
                        {
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                break;

            // Packs above 3 change nothing.
            default:
                break;
        }
    }
}
