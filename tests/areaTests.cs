/*
 * Runs enemySpawnAreaController on two enemy entries with worm controllers. On the first frame the
 * one-count entry is cloned at the area's centre, and of the 40-count entry only clones inside a
 * child box remain. On the fourth frame their AudioSources turn back on and the area is destroyed.
 * An enemyDelay keeps each clone still, with its worm controller off, for between 1.7 and 3.2
 * seconds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class areaTests : scene
{
    // Two 2 by 2 colliders, at the centre and at (8, 8), so most of their box lies outside both.
    static GameObject area(params enemyAreaType[] areas)
    {
        GameObject go = new GameObject("area");
        foreach (float at in new[] { 0f, 8f })
        {
            GameObject box = new GameObject("box");
            box.transform.parent = go.transform;
            box.transform.position = new Vector3(at, at, 0);
            box.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        }
        go.AddComponent<enemySpawnAreaController>().areas = areas;
        return go;
    }

    static enemyAreaType enemies(string name, int count)
    {
        GameObject go = prefab(name);
        go.layer = LayerMask.NameToLayer("enemy");
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        go.AddComponent<AudioSource>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<speedData>();
        go.AddComponent<enemyWormController>();
        return new enemyAreaType { prefab = go, count = count };
    }

    static bool inside(GameObject go)
    {
        Vector3 p = go.transform.position;
        // Each clone's collider is 0.2 wide, so 1.1 from a box centre is the box's half width of 1
        // plus the clone's half width of 0.1.
        return new[] { 0f, 8f }.Any(at => Math.Abs(p.x - at) <= 1.1f && Math.Abs(p.y - at) <= 1.1f);
    }

    [Fact]
    public void areaKeepsTheCentreAndWhatIsInsideItsCollidersSilentThenGoes()
    {
        GameObject go = area(enemies("many", 40), enemies("lone", 1));
        run(1 / 60f);
        Assert.Equal(Vector3.zero, named("lone(Clone)").Single().transform.position);
        GameObject[] kept = named("many(Clone)");
        // At least one clone remains, and fewer than all 40.
        Assert.InRange(kept.Length, 1, 39);
        Assert.All(kept, k => Assert.True(inside(k)));

        run(2 / 60f);
        Assert.All(kept, k => Assert.False(k.GetComponent<AudioSource>().enabled));
        // The fourth frame turns the audio back on and ends the area. A destroyed Unity object
        // compares equal to null.
        run(1 / 60f);
        Assert.All(kept, k => Assert.True(k.GetComponent<AudioSource>().enabled));
        Assert.True(go == null);
    }

    [Fact]
    public void areaEnemiesStayStillForTheirDelay()
    {
        area(enemies("lone", 1));
        run(1.7f);
        GameObject lone = named("lone(Clone)").Single();
        Assert.Equal(Vector3.zero, lone.transform.position);
        Assert.False(lone.GetComponent<enemyWormController>().enabled);

        // At 3.2 s the delay is over: its component is gone and the worm has moved off the centre.
        run(1.5f);
        Assert.Null(lone.GetComponent<enemyDelay>());
        Assert.NotEqual(Vector3.zero, lone.transform.position);
    }
}
