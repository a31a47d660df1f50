/*
 * Runs fireManager on a player body moving up at 1, with a Rewired stick, a three-slot HUD and
 * rage, pause and pickup controllers beside it. Bullets come only once the stick leaves the dead
 * zone, each costing a round and lighting the flash. The rate is near 10 per second; rage raises
 * it to about 40 and a held box cuts it to 3 or 4. Paused, or with the managed player destroyed,
 * nothing fires. GunActive turns the first marker back on.
 */
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class gunTests : scene
{
    readonly fireManager gun;
    readonly Light flash;
    readonly Text[] labels = new Text[3];
    readonly GameObject[] markers = new GameObject[3];
    readonly Player stick = ReInput.players.GetPlayer(0);

    public gunTests()
    {
        GameObject managers = new GameObject("managers");
        playerManager pm = managers.AddComponent<playerManager>();
        managers.AddComponent<pauseController>();
        managers.AddComponent<rageController>();
        pm.playerUI = managers.AddComponent<playerUIController>();
        for (int i = 0; i < 3; i++)
        {
            labels[i] = new GameObject("label").AddComponent<Text>();
            markers[i] = new GameObject("marker");
        }
        pm.playerUI.ammoLabels = labels;
        pm.playerUI.selectionMarkers = markers;

        pm.player = body("player", 0, 0);
        pm.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
        pm.player.AddComponent<AudioSource>();
        gun = pm.player.AddComponent<fireManager>();
        gun.pickupCont = pm.player.AddComponent<pickupController>();
        flash = new GameObject("gunLight").AddComponent<Light>();
        flash.transform.parent = pm.player.transform;
        gun.gunLight = flash;
        gun.prefabBullet = prefab("bullet");
        gun.prefabBullet.AddComponent<Rigidbody2D>();
        gun.prefabBullet.AddComponent<projectile>();
        gun.audioBullet = new[] { new AudioClip() };
        // Clearing these starts each test with a centred stick and no button down.
        stick.axes.Clear();
        stick.buttonsDown.Clear();
    }

    void aim(float x, float y)
    {
        stick.axes["ActionHorz"] = x;
        stick.axes["ActionVert"] = y;
    }

    [Fact]
    public void stickPastTheDeadZoneFiresBulletsItsWayTakingARoundEach()
    {
        gun.ammoCounts = new[] { 3, 0, 0 };
        // A stick at (0.2, 0.2) has a length near 0.28, which is still inside the dead zone.
        aim(0.2f, 0.2f);
        run(0.5f);
        Assert.Empty(named("bullet(Clone)"));
        Assert.True(markers[0].activeSelf && !markers[1].activeSelf && !markers[2].activeSelf);

        aim(0, 1);
        run(2 / 60f);
        GameObject bullet = named("bullet(Clone)").Single();
        // The speed of 21 is the bullet's 20 along the aim plus the player's own 1. The gun also
        // moved 1/60, so relative to it the bullet has gone 1 + 20/60.
        Assert.Equal(new Vector2(0, 21), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1 + 20 / 60f, bullet.transform.position.y - gun.transform.position.y, 3);
        Assert.True(flash.enabled);
        Assert.InRange(flash.intensity, 3, 4);

        run(1);
        Assert.Equal(3, named("bullet(Clone)").Length);
        Assert.Equal("0", labels[0].text);
        Assert.False(flash.enabled);
    }

    [Fact]
    public void rateRisesWithRageAndFallsWhileHolding()
    {
        // A count of -1 never runs out and is shown as ∞.
        gun.ammoCounts = new[] { -1, 0, 0 };
        aim(1, 0);
        run(1);
        Assert.InRange(named("bullet(Clone)").Length, 10, 11);
        Assert.Equal("∞", labels[0].text);

        rageController.sharedInstance.raging = true;
        // Raging adds about 40 bullets in this second. Holding a box with rage off then adds only
        // 3 or 4.
        run(1);
        Assert.InRange(named("bullet(Clone)").Length, 49, 52);

        rageController.sharedInstance.raging = false;
        gun.pickupCont.held = new GameObject("box");
        run(1);
        Assert.InRange(named("bullet(Clone)").Length, 52, 56);
    }

    [Fact]
    public void noFiringWhilePausedOrWithThePlayerGone()
    {
        gun.ammoCounts = new[] { -1, 0, 0 };
        aim(1, 0);
        pauseController.sharedInstance.isPaused = true;
        run(0.5f);
        Assert.Empty(named("bullet(Clone)"));

        // The manager's player is swapped for an object destroyed at once, while the gun stays on
        // the old body. Fire stays off even after unpausing.
        playerManager.sharedInstance.player = new GameObject("eaten");
        Object.Destroy(playerManager.sharedInstance.player);
        run(1 / 60f);
        pauseController.sharedInstance.isPaused = false;
        run(0.5f);
        Assert.Empty(named("bullet(Clone)"));
    }

    [Fact]
    public void gunActiveSelectsTheGunOnTheHud()
    {
        run(1 / 60f);
        markers[0].SetActive(false);
        stick.buttonsDown.Add("GunActive");
        run(1 / 60f);
        Assert.True(markers[0].activeSelf);
    }
}
