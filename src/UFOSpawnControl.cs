/*
 * Spawns enemies and meteors through CacheControl, using the settings of the spawn trigger whose
 * band holds the player. ResetUfoSpawn gathers the objects tagged SpawnTrigger, sorts them by x,
 * and loads the matching trigger. Update then moves to a neighboring trigger whenever the player
 * leaves the band. During GameState.STAGE it runs timers that walk the trigger's spawn pattern and
 * drop meteors at a set interval. MeteorNextPosition hands out x positions from shuffled batches
 * of twelve. ResetUfoSpawn must have run before Update calls CurrentSpawnTrigger, which indexes
 * the trigger array.
 */
using UnityEngine;
using System.Linq;

public class UFOSpawnControl : MonoBehaviour
{
    private CacheControl cacheApp;
    private float spawnTimer;

    /// <summary>
    /// Position in spawnPattern of the next entry to try.
    /// </summary>
    public int spawnPatternIndex;
    public int enemyMaxTotal;
    public int enemy1Max;
    public int enemy2Max;
    public int enemy3Max;
    public int enemy7Max;
    /// <summary>
    /// Used as the number of seconds between meteor spawns; zero turns meteors off.
    /// </summary>
    public float meteorMax;
    public float spawnTime;
    /// <summary>
    /// Entries 0, 1, 2 and 3 select Enemy1, Enemy2, Enemy3 and Enemy7. Any other value spawns
    /// nothing but still uses up a step.
    /// </summary>
    public int[] spawnPattern;
    public float delayAfterPattern;
    public bool spawnRandomize;
    public float initialDelay;
    public float approachOffset;
    /// <summary>
    /// Running sum used while building meteor offsets. It ends as the largest offset of the batch.
    /// </summary>
    public float previousMeteorPosition;
    /// <summary>
    /// How many offsets have been handed out from the current batch. A value of 0 means the next
    /// call builds a new batch.
    /// </summary>
    public int meteorSection;

    /// <summary>
    /// Twelve meteor x offsets, created in Start, so MeteorNextPosition must not be called before
    /// Start.
    /// </summary>
    private float[] meteorRandomPositions;

    private GameObject[] triggerPoints;
    public int enemy1Count;
    public int enemy2Count;
    public int enemy3Count;
    public int meteorCount;
    public int enemy7Count;

    /// <summary>
    /// The player x band of the active trigger runs from that trigger's x up to the next trigger's
    /// x.
    /// </summary>
    private float spawnTriggerLow;
    private float spawnTriggerHigh;
    private SpawnTriggerControl tmpTrigger;
    private int enemyToSpawn;
    private float spawnDelayTimer;
    private float initialDelayTimer;
    /// <summary>
    /// True during the pause after a full pattern. No enemies spawn then, though meteors still do.
    /// </summary>
    private bool spawnDelayActive;
    private int spawnTriggerIndex;
    private int spawnTriggerCount;
    private GameControl gameApp;
    private float pos;
    private Transform cameraTransform;
    private float sectionPosition;
    private float meteorTimer;

    //-----------------------------------------------------------------------
    void Awake()
    {
        cacheApp = GameObject.Find("CacheHolder").GetComponent<CacheControl>();
        gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
        cameraTransform = GameObject.Find("CameraHolder").transform;
    }

    //-----------------------------------------------------------------------
    void Start()
    {
        meteorRandomPositions = new float[12];
    }

    //-----------------------------------------------------------------------
    public void ResetUfoSpawn()
    {
        spawnTimer = 0;
        initialDelayTimer = 0;
        spawnPatternIndex = 0;
        enemy1Count = 0;
        enemy2Count = 0;
        enemy3Count = 0;
        meteorCount = 0;
        enemy7Count = 0;
        spawnDelayTimer = 0;
        initialDelayTimer = 0;
        spawnDelayActive = false;
        delayAfterPattern = 0;
        enemyMaxTotal = 0;
        meteorTimer = 0;

        // Sorting by x makes neighboring indices into neighboring bands, which CurrentSpawnTrigger
        // relies on when it steps one trigger at a time.
        triggerPoints = GameObject.FindGameObjectsWithTag("SpawnTrigger");
        triggerPoints = triggerPoints.OrderBy(triggerPoint => triggerPoint.transform.position.x).ToArray();
        // A band this wide holds the player, so the call below keeps index 0 and loads the first
        // trigger.
        spawnTriggerLow = -10000;
        spawnTriggerHigh = 10000;
        spawnTriggerIndex = 0;
        spawnTriggerCount = triggerPoints.Length;
        CurrentSpawnTrigger();
    }

    //-----------------------------------------------------------------------
    void Update()
    {
        // Nothing spawns when the active trigger allows no enemies and no meteors, but the band
        // check below still runs.
        if (enemyMaxTotal > 0 || meteorMax != 0)
        {
            if (gameApp.gameState == GameState.STAGE)
            {
                initialDelayTimer += Time.deltaTime;

                // initialDelayTimer is zeroed on each trigger change, so every area waits out its
                // own initial delay first.
                if (initialDelayTimer > initialDelay)
                {
                    if (spawnDelayActive == true)
                    {
                        spawnDelayTimer += Time.deltaTime;

                        // After the pause, the pattern starts again from its first entry.
                        if (spawnDelayTimer > delayAfterPattern)
                        {
                            spawnDelayActive = false;
                            spawnPatternIndex = 0;
                        }
                    }
                    else
                    {
                        // These counts are raised here and zeroed by ResetUfoSpawn, but
                        // CurrentSpawnTrigger does not zero them.
                        if (enemy1Count + enemy2Count + enemy3Count + enemy7Count < enemyMaxTotal)
                        {
                            spawnTimer += Time.deltaTime;

                            if (spawnTimer > spawnTime)
                            {
                                // If the chosen type is at its cap, nothing spawns and spawnTimer
                                // is not reset, so the next entry is tried on the next frame.
                                // Example: pattern {0, 0, 1} with spawnTime 2 spawns Enemy1, waits
                                // just over 2 s, spawns Enemy1 again, waits, spawns Enemy2, then
                                // pauses for delayAfterPattern.
                                enemyToSpawn = spawnPattern[spawnPatternIndex];

                                if (enemyToSpawn == 0 && enemy1Count < enemy1Max)
                                {
                                    spawnTimer = 0;
                                    cacheApp.SpawnEnemy1(new Vector3(-5000, -5000, 0));
                                    enemy1Count++;
                                }
                                else if (enemyToSpawn == 1 && enemy2Count < enemy2Max)
                                {
                                    spawnTimer = 0;
                                    cacheApp.SpawnEnemy2(new Vector3(-5000, -5000, 120));
                                    enemy2Count++;
                                }
                                else if (enemyToSpawn == 2 && enemy3Count < enemy3Max)
                                {
                                    spawnTimer = 0;
                                    cacheApp.SpawnEnemy3(new Vector3(-5000, -5000, 120));
                                    enemy3Count++;
                                }
                                else if (enemyToSpawn == 3 && enemy7Count < enemy7Max)
                                {
                                    spawnTimer = 0;
                                    cacheApp.SpawnEnemy7(new Vector3(-5000, -5000, 120));
                                    enemy7Count++;
                                }

                                spawnPatternIndex++;
                                if (spawnPatternIndex >= spawnPattern.Length)
                                {
                                    spawnPatternIndex = 0;
                                    spawnDelayTimer = 0;
                                    spawnDelayActive = true;
                                }
                            }
                        }
                    }

                    if (meteorMax != 0)
                    {
                        meteorTimer += Time.deltaTime;

                        if (meteorTimer > meteorMax)
                        {
                            meteorTimer = 0;

                            // At most 20 meteors spawn per reset. The timer restarts even when
                            // this cap blocks the spawn.
                            if (meteorCount < 20)
                            {
                                cacheApp.SpawnMeteor(new Vector3(-5000, -5000, 0));
                                meteorCount++;
                            }
                        }
                    }
                }
            }
        }

        // Each call moves one trigger, so a jump across several bands is caught up over several
        // frames. Any pattern pause is cancelled.
        if (gameApp.playerTransform.position.x < spawnTriggerLow || gameApp.playerTransform.position.x > spawnTriggerHigh)
        {
            CurrentSpawnTrigger();
            spawnDelayActive = false;
        }
    }

    //-----------------------------------------------------------------------
    public void CurrentSpawnTrigger()
    {
        // The index stays between 0 and count - 1; at either end, the same trigger is reloaded.
        if (gameApp.playerTransform.position.x < spawnTriggerLow && spawnTriggerIndex > 0)
            spawnTriggerIndex--;
        else if (gameApp.playerTransform.position.x > spawnTriggerHigh && spawnTriggerIndex < spawnTriggerCount - 1)
            spawnTriggerIndex++;

        spawnTriggerLow = triggerPoints[spawnTriggerIndex].transform.position.x;

        // The last trigger's band is closed at x = 9999.
        if (spawnTriggerIndex < spawnTriggerCount - 1)
            spawnTriggerHigh = triggerPoints[spawnTriggerIndex + 1].transform.position.x;
        else
            spawnTriggerHigh = 9999;

        // Copies the trigger's settings. spawnPattern refers to the trigger's own array, not a
        // copy of it.
        tmpTrigger = triggerPoints[spawnTriggerIndex].GetComponent<SpawnTriggerControl>();
        enemyMaxTotal = tmpTrigger._EnemyMaxTotal;
        spawnPattern = tmpTrigger._SpawnPattern;
        enemy1Max = tmpTrigger._Enemy1Max;
        enemy2Max = tmpTrigger._Enemy2Max;
        enemy3Max = tmpTrigger._Enemy3Max;
        enemy7Max = tmpTrigger._Enemy7Max;
        meteorMax = tmpTrigger._MeteorMax;
        spawnTime = tmpTrigger._SpawnTime;
        delayAfterPattern = tmpTrigger._DelayAfterPattern;
        spawnRandomize = tmpTrigger._SpawnRandomize;
        approachOffset = tmpTrigger._ApproachOffset;
        initialDelay = tmpTrigger._InitialDelay;

        spawnPatternIndex = 0;
        initialDelayTimer = 0;
        // This is set above any normal spawnTime, so the first spawn fires right after the initial
        // delay.
        spawnTimer = 999;
    }

    //-----------------------------------------------------------------------
    public float MeteorNextPosition()
    {
        // Each batch is anchored at the camera x plus the player's x velocity, taken when the
        // batch is built.
        if (meteorSection == 0)
        {
            MeteorPopulatePositions();
            sectionPosition = (cameraTransform.position.x + gameApp.playerRigidbody.velocity.x);
        }
        // Trace: at 0 the batch is built, the count becomes 1 and entry 0 is returned. At 11 the
        // count becomes 12, entry 11 is returned and the count wraps to 0, so each batch yields
        // twelve positions.
        meteorSection++;

        pos = meteorRandomPositions[meteorSection - 1];
        if (meteorSection > 11)
            meteorSection = 0;

        return pos + sectionPosition;
    }

    //-----------------------------------------------------------------------
    private void MeteorPopulatePositions()
    {
        // Builds rising offsets from -75 with gaps of 6.5 to 16, so the twelve values fall between
        // -68.5 and 117. It then shuffles them so the batch comes out in random order.
        meteorSection = 0;
        previousMeteorPosition = -75;
        for (int i = 0; i < meteorRandomPositions.Length; i++)
        {
            // meteorSection equals i in this loop.
            meteorRandomPositions[meteorSection] = previousMeteorPosition + Random.Range(6.5f, 16);
            previousMeteorPosition = meteorRandomPositions[meteorSection];
            meteorSection++;
        }

        //Randomize pole
        meteorSection = 0;
        for (int i = 0; i < meteorRandomPositions.Length; i++)
        {
            float tmp = meteorRandomPositions[i];
            // The integer Range excludes the upper bound, so each slot swaps with a random slot at
            // or after it, up to 11.
            int r = Random.Range(i, meteorRandomPositions.Length);
            meteorRandomPositions[i] = meteorRandomPositions[r];
            meteorRandomPositions[r] = tmp;
        }
    }
}
