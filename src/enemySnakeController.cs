/*
 * Steers a snake head toward target.targetPos with impulses each physics step, switching the
 * target to the player once it is within 5 units. updateMomentum pushes along the normalised
 * direction while the speed is under sData's maximum, and brakes against the current velocity
 * above it.
 */
using UnityEngine;

public class enemySnakeController : enemyBaseController
{
    public speedData sData;
    public targetController target;

    Rigidbody2D rb;

    Vector2 input;
    Vector2 vel;

    // Use this for initialization
    void Start()
    {
        if (target == null)
        {
            target = GetComponent<targetController>();
        }
        rb = GetComponent<Rigidbody2D>();
        // Prevents the body from sleeping, so the per-step impulses keep acting even when it is
        // nearly still.
        rb.sleepMode = RigidbodySleepMode2D.NeverSleep;
        if (sData == null)
        {
            sData = GetComponent<speedData>();
        }
    }

    // Update is called once per frame
    private void FixedUpdate()
    {
        input.x = target.targetPos.x - rb.position.x;
        input.y = target.targetPos.y - rb.position.y;
        // The distance is measured before Normalize, so 5 is in world units.
        if (input.magnitude < 5)
        {
            target.changeTo(targetController.TargetType.Player, 1);
        }
        input.Normalize();

        updateMomentum();
    }

    void updateMomentum()
    {

        vel = rb.velocity;
        if (vel.magnitude > sData.getMaxVel())
        {

            // Over the speed cap, the braking impulse is a tenth of the normal force, applied
            // against the velocity; a force of 2 gives an impulse of 0.2 opposite the motion.
            float fScale = sData.getForce() * -0.1f;
            rb.AddForce(vel.normalized * fScale, ForceMode2D.Impulse);
        }
        else
        {
            rb.AddForce(input * sData.getForce(), ForceMode2D.Impulse);
        }
    }
}
