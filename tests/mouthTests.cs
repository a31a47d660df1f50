/*
 * Follows enemyMouthBiteController through one feeding. It draws an overlapping body in, hides it
 * at the first bite, shakes and plays sound, and destroys it once the bites use it up. It leaves a
 * body placed while it chews, then takes the next one after opening again.
 */
using UnityEngine;
using Xunit;

public class mouthTests : scene
{
    static GameObject victim(float x, float y)
    {
        GameObject go = body("victim", x, y);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    [Fact]
    public void mouthDrawsInHidesAndChewsItsVictimThenTakesTheNext()
    {
        GameObject mouth = new GameObject("mouth");
        mouth.AddComponent<BoxCollider2D>().isTrigger = true;
        mouth.AddComponent<Animator>();
        AudioSource sound = mouth.AddComponent<AudioSource>();
        shakeController shake = mouth.AddComponent<shakeController>();
        mouth.AddComponent<enemyMouthBiteController>();
        GameObject first = victim(0.8f, 0);

        run(0.3f);
        // Both colliders are 1 wide, so the victim 0.8 from the centre overlaps the trigger and is
        // drawn in.
        Assert.InRange(first.transform.position.x, 0.1f, 0.7f);

        // The first bite, 250 of its 400, at 0.6 s.
        run(0.35f);
        Assert.False(first.activeSelf);
        Assert.True(shake.trigger);
        Assert.NotEqual(Vector3.zero, mouth.transform.position);
        Assert.True(sound.isPlaying);
        GameObject second = victim(0, 0.8f);

        // Bites of 100 at 1.3 s and 2.0 s use it up.
        run(1.25f);
        Assert.False(first == null);
        Assert.False(shake.trigger);
        Assert.Equal(Vector3.zero, mouth.transform.position);
        run(0.2f);
        // The eaten victim is destroyed between 1.9 and 2.1 s. The second victim, placed during
        // chewing, was never taken.
        Assert.True(first == null);
        Assert.Null(second.GetComponent<eatenController>());

        // Open again at 2.84 s.
        run(0.9f);
        Assert.False(sound.isPlaying);
        GameObject third = victim(-0.8f, 0);
        run(0.1f);
        Assert.NotNull(third.GetComponent<eatenController>());
    }
}
