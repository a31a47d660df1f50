/*
 * Tests the snake head and parts with a player at (0, 20). The head steers for its
 * targetController point and, within five seconds, takes the player's position as its target.
 * Above its top speed it slows without turning. Its part controller grows a chain of named parts
 * linked by distance joints.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class snakeTests : scene
{
    readonly GameObject player = body("player", 0, 20);

    public snakeTests()
    {
        new GameObject("managers").AddComponent<playerManager>().player = player;
    }

    static GameObject head(float x, float y)
    {
        GameObject go = body("head", 0, 0);
        go.AddComponent<speedData>();
        go.AddComponent<targetController>().targetPos = new Vector3(x, y, 0);
        go.AddComponent<enemySnakeController>();
        return go;
    }

    [Fact]
    public void snakeHeadsForItsPointThenForThePlayer()
    {
        GameObject go = head(20, 0);
        run(1);
        Assert.InRange(go.transform.position.x, 2, 6);
        // The target lies on the x axis, so y stays exactly 0 while the head closes on it.
        Assert.Equal(0, go.transform.position.y);

        run(4);
        Assert.Equal(player.transform.position, go.GetComponent<targetController>().targetPos);
        Assert.True(go.GetComponent<Rigidbody2D>().velocity.y > 0);
    }

    [Fact]
    public void snakeAboveItsMaxSpeedBrakesInsteadOfSteering()
    {
        Rigidbody2D rb = head(0, -20).GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(10, 0);
        run(1 / 60f);
        // One frame at speed 10 takes off 0.05 and adds no downward turn toward the target at (0,
        // -20).
        Assert.Equal(9.95f, rb.velocity.x, 4);
        Assert.Equal(0, rb.velocity.y);
    }

    [Fact]
    public void snakeGrowsNamedPartsUpToItsCountAndDropsTheLastJoint()
    {
        GameObject part = prefab("part");
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<DistanceJoint2D>();
        part.AddComponent<enemySnakePartController>().bodyPart = part;
        GameObject go = body("head", 0, 0);
        go.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        go.AddComponent<DistanceJoint2D>();
        enemySnakePartController headPart = go.AddComponent<enemySnakePartController>();
        headPart.bodyPart = part;
        headPart.maxBodyParts = 3;

        run(4);
        GameObject[] parts = Engine.objects.Where(o => o.name.StartsWith("snake part")).ToArray();
        Assert.Equal(new[] { "snake part 0", "snake part 1", "snake part 2" }, parts.Select(p => p.name));
        // Each joint links to the next part: the head's to part 0, part 1's to part 2, and the
        // last part keeps no joint.
        Assert.Same(parts[0].GetComponent<Rigidbody2D>(), go.GetComponent<DistanceJoint2D>().connectedBody);
        Assert.Same(parts[2].GetComponent<Rigidbody2D>(), parts[1].GetComponent<DistanceJoint2D>().connectedBody);
        Assert.Null(parts[2].GetComponent<DistanceJoint2D>());
        Assert.Equal(17, parts[2].transform.position.x, 2);
    }
}
