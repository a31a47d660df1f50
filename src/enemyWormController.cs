/*
 * Wanders the arena. Every 0.2 to 0.8 seconds it picks a random focus point with each axis between
 * -100 and 100. Each physics step it pushes toward that point with the same speed-capped impulses
 * the other movers use.
 */
using UnityEngine;

public class enemyWormController : enemyBaseController
{
    public speedData sData;

    Rigidbody2D rb;

    Vector2 input;
    Vector2 vel;
    Vector3 focusPos;

    /// <summary>
    /// Starting at 1 delays the first random pick by about a second; until then focusPos is zero,
    /// so the worm heads for the origin.
    /// </summary>
    float t = 1;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.sleepMode = RigidbodySleepMode2D.NeverSleep;
        if (sData == null)
        {
            sData = GetComponent<speedData>();
        }
    }

    // Update is called once per frame
    private void FixedUpdate()
    {
        t -= Time.deltaTime;
        if (t <= 0)
        {
            // Random.value 0 gives 0.2 s and 1 gives 0.8 s.
            t = Random.value * 0.6f + 0.2f;
            focusPos.x = Random.value * 200 - 100;
            focusPos.y = Random.value * 200 - 100;
        }

        input.x = focusPos.x - rb.position.x;
        input.y = focusPos.y - rb.position.y;
        input.Normalize();
        updateMomentum();
    }

    void updateMomentum()
    {

        vel = rb.velocity;
        if (vel.magnitude > sData.getMaxVel())
        {

            float fScale = sData.getForce() * -0.1f;
            rb.AddForce(vel.normalized * fScale, ForceMode2D.Impulse);
        }
        else
        {
            rb.AddForce(input * sData.getForce(), ForceMode2D.Impulse);
        }
    }
}
