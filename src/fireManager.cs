/*
 * Fires the player's gun from the aim stick of Rewired player 0. Each frame it fades the muzzle
 * light, then stops if the player is dead or the game is paused. Otherwise it sends ammo counts to
 * the UI and reads the "ActionHorz" and "ActionVert" axes. While the stick is past 0.3, it
 * accumulates t by rate × deltaTime and fires one bullet each time t crosses 1, provided the
 * selected slot has ammo. Raging multiplies the rate by 4, and holding a pickup multiplies it by
 * 0.33. fireProjectile spawns the bullet fireRad along the aim, plays a random clip and restarts
 * the light flash.
 */
using UnityEngine;
using Rewired;

public class fireManager : MonoBehaviour
{
    public enum WeaponType
    {
        Gun,
        Grenade,
        Flame
    }

    private Rigidbody2D rb;

    public GameObject prefabBullet;
    public GameObject prefabMissile;
    public GameObject prefabLaser;

    public float rateBullet = 10;
    public float rateMissile = 10;
    public float fireRad = 1;
    public pickupController pickupCont;

    /// <summary>
    /// Indexed by (int)currentWeaponSelection: -1 means unlimited, 0 means empty, and a positive
    /// value drops by one per shot.
    /// </summary>
    public int[] ammoCounts = new int[playerUIController.WeaponTypeTotal];

    public Light gunLight;
    public AudioClip[] audioBullet;

    Vector3 input = Vector3.zero;
    /// <summary>
    /// t starts at 1 and returns to 1 whenever the stick is released, so the first frame with the
    /// stick pushed fires at once.
    /// </summary>
    float t = 1;

    [HideInInspector]
    private playerUIController.WeaponIconType currentWeaponSelection;

    float maxGunFlashTime = 0.1f;

    // Use this for initialization
    void Start()
    {
        asrc = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        refreshWeaponSel();
    }

    // Update is called once per frame
    void Update()
    {
        refreshGunLight();

        if (playerManager.sharedInstance.isAlive() == false)
        {
            return;
        }

        if (pauseController.sharedInstance.isPaused)
        {
            return;
        }

        refreshAmmoCount();

        player = ReInput.players.GetPlayer(0);
        if (player != null)
        {
            input.x = player.GetAxis("ActionHorz");
            input.y = player.GetAxis("ActionVert");

            if (player.GetButtonDown("GunActive"))
            {
                currentWeaponSelection = playerUIController.WeaponIconType.Gun;
                refreshWeaponSel();
            }
        }
        else
        {
            input = Vector3.zero;
        }

        if (input.magnitude > 0.3f)
        {
            input.Normalize();
            float rate = rateBullet;
            if (rageController.sharedInstance.isRaging())
            {
                rate = rate * 4;
            }
            if (pickupCont.isHolding())
            {
                rate = rate * 0.33f;
            }
            // With rate 10 at 60 fps, each frame adds about 0.167, giving a shot every 6 frames,
            // or 10 per second; raging gives 40 per second, and holding a pickup gives about 3.3.
            t += Time.deltaTime * rate;
            bool doIt = t >= 1;
            // At most one shot per frame; the modulo keeps only the fraction, so any extra whole
            // crossings are dropped.
            t = t % 1;
            // isAmmoAvailable spends ammo, and the && means it runs only when a shot is due.
            if (doIt && isAmmoAvailable())
            {
                fireProjectile(WeaponType.Gun);
            }
        }
        else
        {
            t = 1;
        }
    }

    private Rewired.Player player;
    private AudioSource asrc;

    void refreshGunLight()
    {
        gunLightFlashTime -= Time.deltaTime;
        if (gunLightFlashTime <= 0)
        {
            gunLightFlashTime = 0;
            gunLight.enabled = false;
            return;
        }

        gunLight.enabled = true;
        // Intensity falls linearly from 4 to 0 over maxGunFlashTime; with 0.05 s left of 0.1 it is
        // 2.
        gunLight.intensity = (gunLightFlashTime / maxGunFlashTime) * 4;
    }

    void flashGunLight()
    {
        gunLightFlashTime = maxGunFlashTime;
    }


    float gunLightFlashTime = 0;

    bool isAmmoAvailable()
    {
        int ix = (int)currentWeaponSelection;

        if (ammoCounts[ix] == -1)
        {
            return true; // infinite
        }
        if (ammoCounts[ix] == 0)
        {
            return false;
        }
        ammoCounts[ix]--;
        return true;
    }

    void fireProjectile(WeaponType weaponType)
    {
        // Rotates about z to the aim angle; aiming (0, 1) gives 90°.
        Quaternion q = Quaternion.AngleAxis(Mathf.Atan2(input.y, input.x) * Mathf.Rad2Deg, Vector3.forward);
        Vector3 offsetPos = Vector3.zero;
        offsetPos.x = fireRad * input.x;
        offsetPos.y = fireRad * input.y;
        Vector3 pos = transform.position + offsetPos;
        GameObject go;
        switch (weaponType)
        {
            case WeaponType.Gun:
                go = Instantiate(prefabBullet, pos, q);
                // The bullet receives the shooter's current velocity and the normalised aim
                // direction.
                go.GetComponent<projectile>().setup(rb.velocity, input);
                asrc.PlayOneShot(audioBullet[Random.Range(0, audioBullet.Length)]);
                flashGunLight();
                break;

            case WeaponType.Grenade:
                break;

            case WeaponType.Flame:
                break;
        }
    }

    void refreshWeaponSel()
    {
        int ix = (int)currentWeaponSelection;
        playerManager.sharedInstance.playerUI.refreshWeaponSelection(ix);
    }

    void refreshAmmoCount()
    {
        playerManager.sharedInstance.playerUI.refreshAmmoCounts(ref ammoCounts);
    }
}
