/*
 * Breaks an object into its child pieces. Start makes every child mesh visible and gives each
 * object with a 2D collider a cleanup component, using t 1 and remainTimeScaler. It pushes each
 * Rigidbody2D outward from this object's centre with a random impulse and spin, unparents it, and
 * destroys this object, leaving the pieces loose.
 */
using UnityEngine;

public class explodeFracture : MonoBehaviour
{

    public float forceScale = 1;
    public float torqueScale = 1;
    public float remainTimeScaler = 1;

    // Use this for initialization
    void Start()
    {

        MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mr in mrs)
        {
            mr.enabled = true;
        }

        Collider2D[] cols = GetComponentsInChildren<Collider2D>();
        foreach(Collider2D col in cols)
        {
            cleanup cu = col.gameObject.AddComponent<cleanup>();
            if (cu != null)
            {
                cu.t = 1.0f;
                cu.timeScaler = remainTimeScaler;
            }
        }

        Rigidbody2D[] rbs = GetComponentsInChildren<Rigidbody2D>();
        foreach(Rigidbody2D rb in rbs)
        {
            // A piece sitting exactly at the centre normalises to zero and gets no push.
            Vector2 vel = rb.position;
            vel.x -= transform.position.x;
            vel.y -= transform.position.y;
            vel.Normalize();
            // Each axis is scaled by its own random factor up to 0.5, so the direction wobbles and
            // the impulse length is at most 0.5 × forceScale.
            vel.x *= 0.5f * Random.value;
            vel.y *= 0.5f * Random.value;

            rb.AddForce(vel * forceScale, ForceMode2D.Impulse);
            float t = (Random.value * 50.0f) - 25;
            rb.AddTorque(t * torqueScale);
            // Unparenting before Destroy(gameObject) keeps the pieces alive, since destroying a
            // parent also destroys its children.
            rb.transform.parent = null;
        }

        Destroy(gameObject);
    }
}
