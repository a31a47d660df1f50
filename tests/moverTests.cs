/*
 * Steps movers one frame at a time toward a player at the origin. It records the weaver's widest
 * sideways swing and the worm's top speed.
 */
using System;
using UnityEngine;
using Xunit;

public class moverTests : scene
{
    public moverTests()
    {
        new GameObject("managers").AddComponent<playerManager>().player = body("player", 0, 0);
    }

    [Fact]
    public void weaveClosesOnThePlayerWhileSwingingSideways()
    {
        GameObject go = body("weave", 20, 0);
        go.AddComponent<speedData>();
        go.AddComponent<enemyWeaveController>();
        float side = 0;
        // In 120 frames, or 2 s, the weaver starting at x 20 must close to between 10 and 15.
        for (int i = 0; i < 120; i++)
        {
            Engine.Step(1 / 60f);
            side = Math.Max(side, Math.Abs(go.transform.position.y));
        }
        Assert.InRange(go.transform.position.x, 10, 15);
        Assert.True(side > 1);
    }

    [Fact]
    public void wormWandersWithItsSpeedCapped()
    {
        GameObject go = body("worm", 0, 0);
        go.AddComponent<speedData>();
        go.AddComponent<enemyWormController>();
        Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
        float top = 0;
        for (int i = 0; i < 180; i++)
        {
            Engine.Step(1 / 60f);
            top = Math.Max(top, rb.velocity.magnitude);
        }
        // Over 3 s the worm's speed peaks near 5.
        Assert.InRange(top, 4.5f, 5.5f);
        Assert.NotEqual(Vector3.zero, go.transform.position);
    }
}
