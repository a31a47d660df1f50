/*
 * Runs the level's enemy waves as a state machine that Update advances once per frame. After an
 * initial countdown, it spawns each wave's prefab one at a time through
 * enemySpawnManager.sharedInstance, with a jittered delay between spawns. When a wave's count is
 * reached, it either moves straight on or waits until totalEnemiesLeft drops to zero or below.
 * totalEnemiesLeft is public and is never changed in this class, which only reads it. The static
 * sharedInstance is set in Awake and cleared in OnDestroy, so other scripts can call isSpawning
 * and isAllDead.
 */
using UnityEngine;

[System.Serializable]
public class enemyWave
{
    [SerializeField]
    public GameObject prefab;
    [SerializeField]
    public int count;

    [SerializeField]
    public bool waitUntilNoEnemiesLeft;
}

public class enemyManager : MonoBehaviour
{
    public float firstTimeDelay = 5f;
    public float spawnDelay = 0.5f;
    /// <summary>
    /// Starts at 0.5 whatever spawnDelay is, and is only counted down in Spawning. It is not reset
    /// between waves, so a new wave's first spawn continues the old countdown.
    /// </summary>
    private float delayTime = 0.5f;
    [HideInInspector]
    public static enemyManager sharedInstance;

    public enemyWave[] waves;

    private int spawnedCount;
    private int waveIndex;
    private float t;

    [HideInInspector]
    public int totalEnemiesLeft;

    /// <summary>
    /// Waiting is the enum's default, so the first Update always moves to FirstTimeDelay and loads
    /// firstTimeDelay into t.
    /// </summary>
    enum EMState
    {
        Waiting,
        FirstTimeDelay,
        Spawning,
        WaitForNoEnemies,
        Done
    }

    EMState state;

    // Use this for initialization
    void Awake()
    {
        enemyManager.sharedInstance = this;
    }

    private void OnDestroy()
    {
        enemyManager.sharedInstance = null;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case EMState.Waiting:
                state = EMState.FirstTimeDelay;
                t = firstTimeDelay;
                break;

            case EMState.FirstTimeDelay:
                t -= Time.deltaTime;
                if (t <= 0)
                {
                    // An empty waves array goes straight to Done, so waves[waveIndex] is never
                    // read.
                    if (waves.Length == 0)
                    {
                        state = EMState.Done;
                        break;
                    }
                    // done with first time delay
                    state = EMState.Spawning;
                }
                break;

            case EMState.Spawning:
                delayTime -= Time.deltaTime;
                if (delayTime <= 0)
                {
                    // The next delay is 75% to 100% of spawnDelay; with the default 0.5,
                    // Random.value 0 gives 0.375 s and 1 gives 0.5 s.
                    delayTime = (spawnDelay * 0.75f) + ((Random.value * 0.25f) * spawnDelay);
                    spawnPointController spCont;
                    // If no spawn point allows a spawn or spawning fails, nothing is counted, but
                    // the delay has already been reset, so the attempt repeats after the next
                    // delay.
                    if (enemySpawnManager.sharedInstance.getSpawnPosition(out spCont))
                    {
                        if (enemySpawnManager.sharedInstance.spawn(waves[waveIndex].prefab, spCont))
                        {
                            spawnedCount++;
                            if (spawnedCount >= waves[waveIndex].count)
                            {
                                // done spawning this batch

                                if (waves[waveIndex].waitUntilNoEnemiesLeft)
                                {
                                    state = EMState.WaitForNoEnemies;
                                }
                                else
                                {
                                    advanceWave();
                                }
                            }
                        }
                    }
                }
                break;

            case EMState.WaitForNoEnemies:
                if (totalEnemiesLeft <= 0)
                {
                    advanceWave();
                }
                break;

            case EMState.Done:
                break;
        }
    }

    void advanceWave()
    {
        // With two waves, index 0 becomes 1 and spawning restarts; index 1 becomes 2, which is
        // past the end, so the state becomes Done.
        waveIndex++;
        if (waveIndex >= waves.Length)
        {
            state = EMState.Done;
        }
        else
        {
            // moving onto another wave
            spawnedCount = 0;
            state = EMState.Spawning;
        }
    }

    public bool isSpawning()
    {
        // True during the initial countdown too; false in Waiting, WaitForNoEnemies and Done.
        return state == EMState.Spawning || state == EMState.FirstTimeDelay;
    }

    public bool isAllDead()
    {
        // Requires both that every wave has finished and that the counter is exactly zero.
        return state == EMState.Done && totalEnemiesLeft == 0;
    }
}
