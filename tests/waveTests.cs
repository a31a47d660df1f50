/*
 * Exercises enemyManager and enemySpawnManager with points tagged enemySpawnPoint. Waves wait out
 * firstTimeDelay and spawn their counts, and a wave marked to wait holds back the next until its
 * enemies are gone. With no waves the manager reports all dead. A spawn takes the first point
 * whose cooldown allows it, and none when every point is cooling.
 */
using UnityEngine;
using Xunit;

public class waveTests : scene
{
    static enemyManager manager(params enemyWave[] waves)
    {
        GameObject go = new GameObject("managers");
        enemyManager em = go.AddComponent<enemyManager>();
        em.firstTimeDelay = 1;
        em.spawnDelay = 0.2f;
        em.waves = waves;
        go.AddComponent<enemySpawnManager>();
        return em;
    }

    static GameObject point(float x)
    {
        GameObject go = new GameObject("point");
        go.tag = "enemySpawnPoint";
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<spawnPointController>();
        return go;
    }

    static enemyWave wave(string name, int count, bool wait)
    {
        GameObject go = prefab(name);
        go.AddComponent<enemyMouthController>();
        return new enemyWave { prefab = go, count = count, waitUntilNoEnemiesLeft = wait };
    }

    static void kill(string name)
    {
        foreach (GameObject go in named(name))
        {
            Object.Destroy(go);
        }
    }

    [Fact]
    public void wavesSpawnTheirCountsAndHoldUntilTheEnemiesAreGone()
    {
        point(0).GetComponent<spawnPointController>().cooldown = 0;
        enemyManager em = manager(wave("a", 2, false), wave("b", 1, true), wave("c", 1, false));
        // At exactly firstTimeDelay nothing has appeared yet, though the manager already reports
        // spawning.
        run(1);
        Assert.True(em.isSpawning());
        Assert.Empty(named("a(Clone)"));

        run(4);
        Assert.Equal(2, named("a(Clone)").Length);
        Assert.Single(named("b(Clone)"));
        Assert.Empty(named("c(Clone)"));
        // Wave b waits until no enemies are left, so c is held while the three enemies from a and
        // b live.
        Assert.Equal(3, em.totalEnemiesLeft);
        Assert.False(em.isSpawning());

        kill("a(Clone)");
        kill("b(Clone)");
        run(1);
        Assert.Single(named("c(Clone)"));
        Assert.False(em.isAllDead());
        kill("c(Clone)");
        run(0.1f);
        Assert.True(em.isAllDead());
    }

    [Fact]
    public void emptyWavesGoStraightToDone()
    {
        enemyManager em = manager();
        run(1.1f);
        Assert.True(em.isAllDead());
    }

    [Fact]
    public void theFirstPointThatAllowsGetsTheSpawnAndNoneAllowingGivesNone()
    {
        GameObject first = point(1);
        GameObject second = point(2);
        manager();
        run(0.1f);
        enemySpawnManager sm = enemySpawnManager.sharedInstance;
        spawnPointController sp;

        // Point 1 is offered first. After a spawn there, point 2 is offered instead. Once both
        // have spawned none allows and sp comes back null, until their default cooldowns end
        // within 1.1 s.
        Assert.True(sm.getSpawnPosition(out sp));
        Assert.Same(first, sp.gameObject);
        Assert.True(sm.spawn(prefab("a"), sp));
        Assert.Equal(1, named("a(Clone)")[0].transform.position.x);
        Assert.True(sm.getSpawnPosition(out sp));
        Assert.Same(second, sp.gameObject);
        sm.spawn(prefab("a"), sp);
        Assert.False(sm.getSpawnPosition(out sp));
        Assert.Null(sp);

        run(1.1f);
        Assert.True(sm.getSpawnPosition(out sp));
    }
}
