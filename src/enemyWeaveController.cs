/*
 * Moves an enemy toward the player along a weaving path. Each physics step it takes the unit
 * direction to the player, adds the perpendicular direction scaled by a sine of elapsed time times
 * gap, and normalises the sum. It then pushes with impulses through the same speed-capped
 * updateMomentum used by the other movers.
 */
using UnityEngine;

public class enemyWeaveController : enemyBaseController
{
    public float gap = 1;
    public speedData sData;

    Rigidbody2D rb;

    Vector2 input;
    Vector2 weaveInput;
    Vector2 weaveNorm;
    Vector2 vel;
    Vector3 playerPos;

    float t;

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
        playerPos = playerManager.sharedInstance.getPlayerPos();
        weaveInput.x = playerPos.x - rb.position.x;
        weaveInput.y = playerPos.y - rb.position.y;
        weaveInput.Normalize();
        // Rotates weaveInput 90° anticlockwise to get the sideways direction.
        weaveNorm.x = -weaveInput.y;
        weaveNorm.y = weaveInput.x;
        // One full sway per second. With gap 1 the sideways part peaks at the same length as the
        // forward part, so the heading swings up to 45° to each side.
        float a = Mathf.Sin(t * Mathf.PI * 2) * gap;
        input = weaveInput + (weaveNorm * a);
        input.Normalize();

        updateMomentum();

        // t is advanced after use, so the first step has no sideways offset.
        t += Time.deltaTime;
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
