/*
 * Covers three explosion scripts. explode gives a Rigidbody a z velocity between -2.5 and -1 and a
 * spin, then removes itself, also on an object without one. explodeFracture shows, unparents and
 * throws out its child pieces and destroys itself. explodePrefabs scatters clones within its
 * radius, each with a height scale set by its distance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class explodeTests : scene
{
    [Fact]
    public void explodePushesAndSpinsItsBodyThenRemovesItself()
    {
        GameObject go = new GameObject("debris");
        Rigidbody rb = go.AddComponent<Rigidbody>();
        go.AddComponent<explode>();
        GameObject bare = new GameObject("bare");
        bare.AddComponent<explode>();

        run(1 / 60f);
        Assert.InRange(rb.velocity.z, -2.5f, -1f);
        Assert.NotEqual(Vector3.zero, rb.angularVelocity);
        Assert.Null(go.GetComponent<explode>());
        Assert.Null(bare.GetComponent<explode>());
    }

    [Fact]
    public void fracturePiecesAreShownThrownDetachedAndRemovedAfterTheirTime()
    {
        GameObject whole = new GameObject("whole");
        whole.AddComponent<explodeFracture>().remainTimeScaler = 2;
        GameObject[] pieces = new[] { -1f, 1f }.Select(x =>
        {
            GameObject piece = body("piece", x, 0);
            piece.transform.parent = whole.transform;
            piece.AddComponent<MeshRenderer>().enabled = false;
            piece.AddComponent<BoxCollider2D>();
            return piece;
        }).ToArray();

        run(1 / 60f);
        Assert.True(whole == null);
        foreach (GameObject piece in pieces)
        {
            Rigidbody2D rb = piece.GetComponent<Rigidbody2D>();
            Assert.Null(piece.transform.parent);
            Assert.True(piece.GetComponent<MeshRenderer>().enabled);
            // The pieces sit at x -1 and 1 around the whole at the origin, so a velocity with the
            // same sign as x means each is thrown away from the centre.
            Assert.True(rb.velocity.x * piece.transform.position.x > 0);
            Assert.NotEqual(0, rb.angularVelocity);
        }
        run(1.9f);
        Assert.All(pieces, p => Assert.False(p == null));
        // Removal falls between 1.92 s (115 frames: 1 + 114) and 2.12 s (12 frames more), with
        // remainTimeScaler at 2.
        run(0.2f);
        Assert.All(pieces, p => Assert.True(p == null));
    }

    [Fact]
    public void debrisLandsWithinTheRadiusWithHeightScaleOneAtTheCentreToZeroAtTheRim()
    {
        GameObject piece = prefab("piece");
        piece.AddComponent<Rigidbody>();
        piece.AddComponent<explode>();
        foreach (float radius in new[] { 2f, 0f })
        {
            GameObject burst = new GameObject("burst");
            burst.transform.position = new Vector3(radius * 10, 0, 0);
            explodePrefabs e = burst.AddComponent<explodePrefabs>();
            e.count = 20;
            e.radius = radius;
            e.prefabs = new[] { piece };
        }

        run(1 / 60f);
        GameObject[] debris = named("piece(Clone)");
        Assert.Equal(40, debris.Length);
        Assert.Empty(named("burst"));
        foreach (GameObject go in debris)
        {
            Vector3 p = go.transform.position;
            // Debris with x above 10 belongs to the radius-2 burst at x 20. The rest belongs to
            // the radius-0 burst at the origin.
            float rad = (p - new Vector3(p.x > 10 ? 20 : 0, 0, 0)).magnitude;
            float scale = go.GetComponent<explode>().heightForceScale;
            Assert.InRange(rad, 0, p.x > 10 ? 2 : 0);
            // The scale is (radius - distance) / radius, or 1 for the zero radius. For example, a
            // piece 0.5 from the centre of the radius-2 burst gets 0.75.
            Assert.Equal(p.x > 10 ? (2 - rad) / 2 : 1, scale, 3);
        }
    }
}
